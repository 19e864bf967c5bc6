/*
 * Log-in form data: a required email and a required password, the latter marked as a password
 * field for rendering.
 */
using System.ComponentModel.DataAnnotations;

namespace SPM.Web.Models
{
    public class LogInModel
    {
        [Required(ErrorMessage = "Required")]
        public string email { get; set; }

        [Required(ErrorMessage = "Required")]
        [DataType(DataType.Password)]
        public string pass { get; set; }
    }
}
