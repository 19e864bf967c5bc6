/*
 * Registers the Faculty area's route, so a URL of just /Faculty falls back to the Milestone
 * controller's Index action, and the id segment may be left out.
 */
using System.Web.Mvc;

namespace SPM.Web.Areas.Faculty
{
    public class FacultyAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "Faculty";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            context.MapRoute(
                "Faculty_default",
                "Faculty/{controller}/{action}/{id}",
                new { controller = "Milestone", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
