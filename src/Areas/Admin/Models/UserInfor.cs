/*
 * User record in storage form: department, role and program are integer ids rather than the names
 * the forms carry, together with the password and a nullable birthday.
 */
using System;

namespace SPM.Web.Areas.Admin.Models
{
    public class UserInfor
    {
        public string fullName { get; set; }

        public DateTime? birthDay { get; set; }

        public string workPlace { get; set; }

        public string email { get; set; }

        public string phoneNumber { get; set; }

        public int departmentId { get; set; }

        public int roleId { get; set; }

        public int programId { get; set; }

        public string passWord { get; set; }
    }
}
