/*
 * Admin area name for the Student area's user detail model, adding no members.
 */
namespace SPM.Web.Areas.Admin.Models
{
    public class _UserDetailModel : SPM.Web.Areas.Student.Models.UserDetailModel
    {
    }
}
