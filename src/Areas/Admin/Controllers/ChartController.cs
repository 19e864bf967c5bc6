/*
 * Index passes seven fixed numeric strings to its view through ViewBag, so the chart shows the
 * same figures on every request and reads no data source.
 */
#region using

using System;
using System.Web.Mvc;

#endregion

namespace SPM.Web.Areas.Admin.Controllers
{
    public class ChartController : Controller
    {
        #region Methods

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

        #endregion Methods
    }
}
