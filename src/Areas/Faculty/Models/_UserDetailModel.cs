/*
 * Faculty-area name for the student area's user detail model, adding no members.
 */
using System.Web;
using SPM.Web.Areas.Student.Models;

namespace SPM.Web.Areas.Faculty.Models
{
    public class _UserDetailModel : UserDetailModel
    {
    }
}
