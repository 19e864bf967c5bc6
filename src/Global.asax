<%@ Application Inherits="SPM.Web.MvcApplication" Language="C#" %>
