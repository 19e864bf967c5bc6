/*
 * Base controller whose SetNotification stores a message and its type in TempData, which keeps
 * them for the next request so a view reached by redirect can still show them.
 */
using System.Web.Mvc;

namespace SPM.Web.Controllers
{
    public abstract class BaseController : Controller
    {
        protected void SetNotification(string message, NotificationEnumeration type, bool showAfterRedirect = false)
        {
            TempData["Notification"] = message;
            TempData["NotificationType"] = type;
        }
    }
}
