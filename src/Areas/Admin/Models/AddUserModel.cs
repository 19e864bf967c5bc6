/*
 * Form data for creating a user. Name, email, password, department, program and role names must be
 * present, while birthday, workplace and phone may be left out. Birthday is a nullable DateTime,
 * so a blank field binds to null rather than failing.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SPM.Web.Areas.Admin.Models
{
    public class AddUserModel
    {
        [Required(ErrorMessage = "Required")]
        public string fullName { get; set; }

        public DateTime? birthday { get; set; }

        public string workPlace { get; set; }

        [Required(ErrorMessage = "Required")]
        public string email { get; set; }

        public string phoneNumber { get; set; }

        [Required(ErrorMessage = "Required")]
        [DataType(DataType.Password)]
        public string password { get; set; }

        [Required(ErrorMessage = "Required")]
        public string departmentName { get; set; }

        [Required(ErrorMessage = "Required")]
        public string programName { get; set; }

        [Required(ErrorMessage = "Required")]
        public string roleName { get; set; }
    }
}
