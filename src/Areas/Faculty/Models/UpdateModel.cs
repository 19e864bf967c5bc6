/*
 * Form model for editing a faculty user's profile. Only full name, program and department are
 * required, and the free-text fields are capped at 50 characters.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace SPM.Web.Areas.Faculty.Models
{
    public class UpdateModel
    {
        [MaxLength(50, ErrorMessage = "Cannot be longer than 50 characters")]
        [Display(Name = "Full name")]
        [Required(ErrorMessage = "Full name field is required")]
        public string fullName { get; set; }

        /// <summary>
        /// Nullable so the birthday may be left blank. It uses the dd/MMM/yyyy format in edit
        /// fields as well as on display.
        /// </summary>
        [Display(Name = "Birthday")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MMM/yyyy}", ApplyFormatInEditMode = true)]
        public Nullable<DateTime> birthday { get; set; }

        [Display(Name = "Work place")]
        [MaxLength(50, ErrorMessage = "Cannot be longer than 50 characters")]
        public string workPlace { get; set; }

        [Display(Name = "Phone number")]
        [MaxLength(50, ErrorMessage = "Cannot be longer than 50 characters")]
        public string phoneNumber { get; set; }

        [Required(ErrorMessage = "Required")]
        public string programName { get; set; }

        [Required(ErrorMessage = "Required")]
        public string departmentName { get; set; }
    }
}
