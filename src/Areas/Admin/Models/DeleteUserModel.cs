/*
 * Holds a user's id and full name, with no validation rules.
 */
namespace SPM.Web.Areas.Admin.Models
{
    public class DeleteUserModel
    {
        public int id { get; set; }

        public string fullName { get; set; }
    }
}
