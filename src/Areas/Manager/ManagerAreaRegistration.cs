/*
 * Registers the Manager area's route: a URL under Manager/ maps to controller, action and optional
 * id, and a bare Manager/ falls back to Home/Index, which forwards on to the project list.
 */
using System.Web.Mvc;

namespace SPM.Web.Areas.Manager
{
    public class ManagerAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "Manager";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            context.MapRoute(
                "Manager_default",
                "Manager/{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
