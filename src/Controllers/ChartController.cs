/*
 * Chart page action that puts seven fixed numeric strings into ViewBag for the view to draw;
 * nothing is read from a data source.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace SPM.Web.Controllers
{
    public class ChartController : Controller
    {
        // GET: /Chart/

        public ActionResult Index()
        {
            ViewBag.on = "30";
            ViewBag.la = "60";
            ViewBag.ea = "10";
            ViewBag.app = "15";
            ViewBag.pen = "35";
            ViewBag.clo = "25";
            ViewBag.rej = "35";
            return View();
          
        }
    }
}
