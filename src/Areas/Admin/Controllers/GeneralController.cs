/*
 * Serves the admin area's fixed message pages, such as a not-found page or a notice that an item
 * can't be deleted. Each action returns the view named after it and passes no model.
 */
using System.Web.Mvc;
using SPM.Web.Controllers;

namespace SPM.Web.Areas.Admin.Controllers
{

    /// <summary>
    /// None of these actions reads input or state, so each page renders the same way whatever the
    /// request.
    /// </summary>
    public class GeneralController : BaseController
    {
        // GET: Admin/General
        public ActionResult Index()
        {
            return View();
        }

        // GET: Admin/General/NotFound
        public ActionResult NotFound()
        {
            return View();
        }

        // GET: Admin/General/EditProjectClosed
        public ActionResult EditProjectClosed()
        {
            return View();
        }

        // GET: Admin/General/CantDelete
        public ActionResult CantDelete()
        {
            return View();
        }

        // GET: Admin/General/CantEditStatusProject
        public ActionResult CantEditStatusProject()
        {
            return View();
        }
        
    }
}
