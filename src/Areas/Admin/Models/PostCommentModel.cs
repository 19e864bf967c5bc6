/*
 * Form model for posting a comment; only its text is validated.
 */
#region using

using System.ComponentModel.DataAnnotations;

#endregion

namespace SPM.Web.Areas.Admin.Models
{
    public class PostCommentModel
    {
        /// <summary>
        /// Accepts 10 to 1500 characters; the message puts the property name at {0} and the
        /// minimum, 10, at {2}.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        [StringLength(1500, ErrorMessage = "{0} must be at least {2} and longest 1500 letters", MinimumLength = 10)]
        public string commentContent { get; set; }

        /// <summary>
        /// Kept as a string here, while ListComment holds the time as a DateTime.
        /// </summary>
        public string commentTime { get; set; }

        public string email { get; set; }
    }
}
