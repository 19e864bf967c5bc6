namespace SPM.Web.Controllers
{
    public enum NotificationEnumeration
    {
        Success = 0,
        Error = 1,
        Warning = 2
    }
}
