/*
 * Admin area name for the Faculty area's password change model, adding no members.
 */
namespace SPM.Web.Areas.Admin.Models
{
    public class ChangePasswordModel : SPM.Web.Areas.Faculty.Models.ChangePasswordModel
    {
    }
}
