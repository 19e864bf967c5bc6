/*
 * Holds one comment for listing; only its text is required, and email and time are not validated.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SPM.Web.Areas.Admin.Models
{
    public class ListComment
    {
        [Required(ErrorMessage = "Required")]
        public string commentContent { get; set; }

        public string email { get; set; }

        public DateTime commentTime { get; set; }
    }
}
