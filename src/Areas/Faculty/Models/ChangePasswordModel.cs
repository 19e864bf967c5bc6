/*
 * Change-password form model validated by data annotations. The current and new passwords are
 * required, and the new one must be 6 to 100 characters. The confirmation must equal NewPassword.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace SPM.Web.Areas.Faculty.Models
{
    public class ChangePasswordModel
    {
        [Required]
        [DataType(DataType.Password)]
        [Display(Name = "Current password")]
        public string OldPassword { get; set; }

        [Required]
        [StringLength(100, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 6)]
        [DataType(DataType.Password)]
        [Display(Name = "New password")]
        public string NewPassword { get; set; }

        /// <summary>
        /// Not marked Required. An empty confirmation still fails the Compare check whenever
        /// NewPassword has a value.
        /// </summary>
        [System.Web.Mvc.Compare("NewPassword", ErrorMessage = "The new password and confirmation password do not match.")]
        [DataType(DataType.Password)]
        [Display(Name = "Confirm new password")]
        public string ConfirmPassword { get; set; }
    }
}
