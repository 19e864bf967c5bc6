/*
 * Holds the four fields of a new event form, and MVC model validation fails when any of them is
 * missing.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SPM.Web.Areas.Admin.Models
{
    public class AddEventModel
    {
        [Required(ErrorMessage = "Required")]
        public string eventTypeName { get; set; }

        [Required(ErrorMessage = "Required")]
        public string eventTitle { get; set; }

        [Required(ErrorMessage = "Required")]
        public string eventContent { get; set; }

        /// <summary>
        /// The day, month-name and year format is used only when displaying, because
        /// ApplyFormatInEditMode is false; edit fields show the default format.
        /// </summary>
        [Display(Name = "Date Post")]
        [DisplayFormat(DataFormatString = "{0:dd/MMM/yyyy}", ApplyFormatInEditMode = false)]
        [Required(ErrorMessage = "Required")]
        public DateTime eventDate { get; set; }
    }
}
