/*
 * Manager area landing action, behind ManagerOnly. It only redirects to the Project controller's
 * ListProjectsByDepartment action.
 */
using System.Web.Mvc;
using SPM.Web.Areas.CustomAuthorize;
using SPM.Web.Controllers;

namespace SPM.Web.Areas.Manager.Controllers
{
    [ManagerOnly(Roles = "Manager")]
    public class HomeController : BaseController
    {
        // GET: Manager/Home
        public ActionResult Index()
        {
            return RedirectToAction("ListProjectsByDepartment", "Project");
        }
    }
}
