using System;

namespace SPM.Web.Areas.Admin.Models
{
    /// <summary>
    /// Shape of a user row for display, with department, role and program given by name and
    /// birthday nullable, matching the optional birthday of AddUserModel.
    /// </summary>
    public class SelectUserModel
    {
        public int uId { get; set; }

        public string fullName { get; set; }

        public DateTime? birthday { get; set; }

        public string workPlace { get; set; }

        public string email { get; set; }

        public string phoneNumber { get; set; }

        public string departmentName { get; set; }

        public string roleName { get; set; }

        public string programName { get; set; }
    }
}
