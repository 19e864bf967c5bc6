/*
 * Faculty area landing action that only redirects to the Milestone controller's Index. It carries
 * no role attribute of its own.
 */
using System.Web.Mvc;
using SPM.Web.Controllers;

namespace SPM.Web.Areas.Faculty.Controllers
{
    public class HomeController : BaseController
    {
        // GET: Faculty/Home
        public ActionResult Index()
        {
            return RedirectToAction("Index", "Milestone");
        }
    }
}
