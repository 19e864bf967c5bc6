/*
 * Admin area name for the Faculty area's profile update model, adding no members.
 */
namespace SPM.Web.Areas.Admin.Models
{
    public class UpdateModel : SPM.Web.Areas.Faculty.Models.UpdateModel
    {
    }
}
