/*
 * Three Manager-only actions that each render the view of their own name with no model. Access
 * goes through the ManagerOnly attribute set on the class.
 */
using System.Web.Mvc;
using SPM.Web.Areas.CustomAuthorize;
using SPM.Web.Controllers;

namespace SPM.Web.Areas.Manager.Controllers
{
    [ManagerOnly(Roles = "Manager")]
    public class GeneralController : BaseController
    {
        // GET: Manager/General/CantDelete
        public ActionResult CantDelete()
        {
            return View();
        }

        // GET: Manager/General/CantEditStatusProject
        public ActionResult CantEditStatusProject()
        {
            return View();
        }

        // GET: Manager/General/NotFound
        public ActionResult NotFound()
        {
            return View();
        }
    }
}
