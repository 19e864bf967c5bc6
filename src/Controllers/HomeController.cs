/*
 * Sends anonymous users to login, signed-in users whose message is Admin or Manager to that area's
 * home index, and everyone else to the default view.
 */
using System.Web.Mvc;

namespace SPM.Web.Controllers
{
    public enum NotificationEnumeration
    {
        Success = 0,
        Error = 1,
        Warning = 2
    }

    public class HomeController : Controller
    {
        //
        // GET: /Home/

        public ActionResult Index(string message)
        {
            if (!Request.IsAuthenticated)
            {
                return RedirectToAction("LogIn", "User");
            }
            // The comparison is exact and case-sensitive, so "admin" or a null message falls
            // through to the default view.
            if (message == "Admin")
            {
                return RedirectToAction("Index", "Home", new { area = "Admin" });
            }
            if (message == "Manager")
            {
                return RedirectToAction("Index", "Home", new { area = "Manager" });
            }
            return View();
        }
    }
}
