/*
 * Root namespace name for the Student area's profile update model, adding no members.
 */
namespace SPM.Web.Models
{
    public class UpdateModel : SPM.Web.Areas.Student.Models.UpdateModel
    {
    }
}
