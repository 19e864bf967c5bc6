/*
 * Registers the Student area's route: a URL under Student/ maps to controller, action and optional
 * id, and a bare Student/ falls back to that area's Home/Index.
 */
using System.Web.Mvc;

namespace SPM.Web.Areas.Student
{
    public class StudentAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "Student";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            context.MapRoute(
                "Student_default",
                "Student/{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
