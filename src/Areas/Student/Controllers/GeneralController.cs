/*
 * Student-area controller derived from BaseController. Its two actions each render the view named
 * after the action, with no model.
 */
using System;
using System.Web;
using System.Web.Mvc;
using SPM.Web.Controllers;
using SPM.Web.Models;
using SPM.Web.Areas.Student.Models;

namespace SPM.Web.Areas.Student.Controllers
{
    public class GeneralController : BaseController
    {
         public ActionResult Index()
        {
            return View();
        }

         public ActionResult NotFound()
         {
             return View();
         }
    }
}
