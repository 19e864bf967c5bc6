/*
 * Defines the student area's form models for changing a password and editing a profile. Data
 * annotations express every rule, so MVC checks them when the form binds.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace SPM.Web.Areas.Student.Models
{
    public class ChangePasswordModel
    {
        [Required]
        [DataType(DataType.Password)]
        [Display(Name = "Current password")]
        public string OldPassword { get; set; }

        /// <summary>
        /// The {0} placeholder takes the display name and {2} takes MinimumLength. A five-character
        /// entry therefore reports "The New password must be at least 6 characters long."
        /// </summary>
        [Required]
        [StringLength(100, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 6)]
        [DataType(DataType.Password)]
        [Display(Name = "New password")]
        public string NewPassword { get; set; }

        /// <summary>
        /// There is no Required attribute here, but Compare still fails when this field is left
        /// empty and NewPassword has a value, because null does not equal the new password.
        /// </summary>
        [DataType(DataType.Password)]
        [Display(Name = "Confirm new password")]
        [System.ComponentModel.DataAnnotations.Compare("NewPassword", ErrorMessage = "The new password and confirmation password do not match.")]
        public string ConfirmPassword { get; set; }
    }

    /// <summary>
    /// Carries the same four profile fields as the manager UpdateModel, without the program and
    /// department names. The separate namespace keeps the two same-named classes apart.
    /// </summary>
    public class UpdateModel
    {
        [Required(ErrorMessage = "Full name field is required")]
        [MaxLength(50, ErrorMessage = "Cannot be longer than 50 characters")]
        [Display(Name = "Full name")]
        public string fullName { set; get; }

        /// <summary>
        /// The birthday is nullable, so a blank date binds to null. The date is edited in
        /// day/month-abbreviation/year form, for example 05/Mar/2001.
        /// </summary>
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MMM/yyyy}", ApplyFormatInEditMode = true)]
        [Display(Name = "Birthday")]
        public DateTime? birthday { set; get; }

        [Display(Name = "Work place")]
        [MaxLength(50, ErrorMessage = "Cannot be longer than 50 characters")]
        public string workPlace { set; get; }

        [Display(Name = "Phone number")]
        [MaxLength(50, ErrorMessage = "Cannot be longer than 50 characters")]
        public string phoneNumber { set; get; }
    }
}
