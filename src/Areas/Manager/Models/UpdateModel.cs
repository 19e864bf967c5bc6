/*
 * Holds the manager area's profile-edit form. Its data annotations drive MVC validation messages
 * and labels during model binding. It repeats the student UpdateModel's fields and adds required
 * program and department names.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace SPM.Web.Areas.Manager.Models
{
    public class UpdateModel
    {
        [Required(ErrorMessage = "Full name field is required")]
        [MaxLength(50, ErrorMessage = "Cannot be longer than 50 characters")]
        [Display(Name = "Full name")]
        public string fullName { set; get; }

        /// <summary>
        /// The birthday is nullable, so an empty date field binds to null and passes validation. In
        /// edit mode a date shows as, for example, 05/Mar/2001.
        /// </summary>
        [Display(Name = "Birthday")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MMM/yyyy}", ApplyFormatInEditMode = true)]
        public DateTime? birthday { set; get; }

        [Display(Name = "Work place")]
        [MaxLength(50, ErrorMessage = "Cannot be longer than 50 characters")]
        public string workPlace { set; get; }

        [MaxLength(50, ErrorMessage = "Cannot be longer than 50 characters")]
        [Display(Name = "Phone number")]
        public string phoneNumber { set; get; }

        /// <summary>
        /// Program and department names must be present but have no length limit here.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public string programName { set; get; }

        [Required(ErrorMessage = "Required")]
        public string departmentName { set; get; }
    }
    /// <summary>
    /// Adds no members, so the student UserDetailModel can be used under the manager namespace
    /// unchanged.
    /// </summary>
    public class _UserDetailModel : SPM.Web.Areas.Student.Models.UserDetailModel
    {

    }
}
