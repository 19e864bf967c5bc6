/*
 * Authorization filter that admits a request only when it is authenticated and a role lookup by
 * the signed-in name returns a row whose role name is exactly Admin. Every refusal, including an
 * anonymous request, renders the Admin area's Error404 view in place of the action, with no
 * redirect to log in.
 */
using SPM.Entities;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace SPM.Web.Areas.CustomAuthorize
{
    public class AdminOnlyAttribute : AuthorizeAttribute
    {
        private SPMDataClassDataContext ctx { get { return new SPMDataClassDataContext(); } } // one per request: MVC shares this attribute between requests
        protected override bool AuthorizeCore(HttpContextBase httpContext)
        {
            if (!httpContext.Request.IsAuthenticated)
            {
                return false;
            }

            SPMDataClassDataContext db = ctx;
            // ToList reads the rows before the context is disposed on the next line.
            // SingleOrDefault gives null when no row comes back, which is refused below, and
            // throws if the name has more than one row.
            var userInfo = db.SP_GET_ROLE_BY_EMAIL(httpContext.User.Identity.Name).ToList().SingleOrDefault();
            db.Dispose();
            if (userInfo != null && userInfo.ROLE_NAME == "Admin")
            {
                return true;
            }
            else
                return false;

        }

        protected override void HandleUnauthorizedRequest(AuthorizationContext filterContext)
        {
            filterContext.Result = new ViewResult
            {
                ViewName = "~/Areas/Admin/Views/Shared/Error404.cshtml"
            };
        }
    }
}
