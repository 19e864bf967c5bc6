/*
 * Form data for editing event eventId, with all four other fields required. The date arrives as a
 * string, unlike the DateTime in SelectEventModel, so the code that consumes it must parse it.
 */
using System.ComponentModel.DataAnnotations;

namespace SPM.Web.Areas.Admin.Models
{
    public class EditEventModel
    {
        public int eventId { get; set; }

        [Required(ErrorMessage = "Required")]
        public string eventTypeName { get; set; }

        [Required(ErrorMessage = "Required")]
        public string eventTitle { get; set; }

        [Required(ErrorMessage = "Required")]
        public string eventContent { get; set; }

        [Required(ErrorMessage = "Required")]
        public string eventDate { get; set; }
    }
}
