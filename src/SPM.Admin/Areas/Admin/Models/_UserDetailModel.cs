using System.Web;
using SPM.Web.Areas.Student.Models;

namespace SPM.Web.Areas.Admin.Models
{
    public class _UserDetailModel : UserDetailModel
    {
    }
}
