/*
 * Restricts MVC actions to signed-in users whose stored role, looked up by their login name, is
 * Student. Anyone else gets the student area's 404 error view instead of a login redirect.
 */
using SPM.Entities;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;

namespace SPM.Web.Areas.CustomAuthorize
{
    public class StudentOnlyAttribute : AuthorizeAttribute
    {
        private SPMDataClassDataContext ctx { get { return new SPMDataClassDataContext(); } } // one per request: MVC shares this attribute between requests
         protected override bool AuthorizeCore(HttpContextBase httpContext)
         {
             if (!httpContext.Request.IsAuthenticated)
                 return false;
             // SingleOrDefault throws if the procedure returns more than one row for the name.
             // Zero rows give null, which is refused.
             SP_GET_ROLE_BY_EMAILResult result = ctx.SP_GET_ROLE_BY_EMAIL(httpContext.User.Identity.Name).ToList().SingleOrDefault();
             if (result != null && result.ROLE_NAME == "Student")
             {
                 return true;
             }
             return false;
         }


         protected override void HandleUnauthorizedRequest(AuthorizationContext filterContext)
         {
             filterContext.Result = new ViewResult { ViewName = "~/Areas/Student/Views/Shared/Error404.cshtml" };
         }
    }
}
