/*
 * Forgot-password form data: one required email, so an empty post fails with the Required message.
 */
using System.ComponentModel.DataAnnotations;

namespace SPM.Web.Models
{
    public class ForgotPasswordModel
    {
        [Required(ErrorMessage = "Required")]
        public string Email { get; set; }
    }
}
