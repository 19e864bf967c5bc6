/*
 * Form data for editing user uId. Unlike AddUserModel it carries no email or password, and it
 * takes birthday as a required string rather than a nullable date. Workplace and phone may be left
 * empty.
 */
using System.ComponentModel.DataAnnotations;

namespace SPM.Web.Areas.Admin.Models
{
    public class EditUserModel
    {
        public int uId { get; set; }

        [Required(ErrorMessage = "Required")]
        public string fullName { get; set; }

        [Required(ErrorMessage = "Required")]
        public string birthday { get; set; }

        public string workPlace { get; set; }

        public string phoneNumber { get; set; }

        [Required(ErrorMessage = "Required")]
        public string departmentName { get; set; }

        [Required(ErrorMessage = "Required")]
        public string roleName { get; set; }

        [Required(ErrorMessage = "Required")]
        public string programName { get; set; }
    }
}
