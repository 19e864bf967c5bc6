/*
 * Landing action of the Admin area. It sits behind AdminOnly, which checks the role stored for the
 * signed-in email, and it only redirects to the User controller's Index2 action.
 */
using System.Web.Mvc;
using SPM.Web.Areas.CustomAuthorize;
using SPM.Web.Controllers;

namespace SPM.Web.Areas.Admin.Controllers
{
    [AdminOnly(Roles = "Admin")]
    public class HomeController : BaseController
    {
        // GET: Admin/Home
        public ActionResult Index()
        {
            return RedirectToAction("Index2", "User");
        }
    }
}
