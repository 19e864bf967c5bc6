/*
 * Display data for a user's profile, with role, department and program held as strings. Birthday
 * is not nullable, so an unset value reads as DateTime.MinValue.
 */
using System;
using System.Web;

namespace SPM.Web.Areas.Student.Models
{
    public class UserDetailModel
    {
        public int userId { get; set; }
        public string fullName { get; set; }
        public DateTime birthday{ get; set; }
        public string workPlace{ get; set; }
        public string email{ get; set; }
        public string phoneNumber { get; set; }
        public string role { get; set; }
        public string dept { get; set; }
        public string program { get; set; }
    }
}
