/*
 * Handles the Student area's landing actions: the index sends the user to the Milestone
 * controller, logging out clears the forms-authentication sign-in and returns to the site's root
 * home page, and test renders its default view.
 */
using System;
using System.Web;
using System.Web.Mvc;
using SPM.DAOs.IManager;
using SPM.DAOs.Manager;
using SPM.Entities;
using SPM.Web.Areas.CustomAuthorize;
using SPM.Web.Models;
using SPM.Web.Controllers;
using System.Web.Security;

namespace SPM.Web.Areas.Student.Controllers
{
    [StudentOnly(Roles = "Student")]
    
    public class HomeController : BaseController
    {
        
        private IUserManagement userManager;
        private IProjectManagement proManager;

        /// <summary>
        /// Created with each controller instance, before either constructor body runs.
        /// </summary>
        SPMDataClassDataContext ctx = new SPMDataClassDataContext();
        // A parameterless constructor that always refers to
        // the parameterized constructor and passes
        // the UserManagement and ProjectManagement as defaults.
        public HomeController()
            : this(new UserManagement(), new ProjectManagement())
        {
        }

        /// <summary>
        /// Stores the supplied managers as given, with no null check.
        /// </summary>
        public HomeController(IUserManagement _userManager, IProjectManagement _projectManager)
        {
            userManager = _userManager;
            proManager = _projectManager;

        }

        //
        // GET: /Student/

        public ActionResult Index()
        {
            return RedirectToAction("Index", "Milestone");
        }


        public ActionResult LogOut()
        {
            FormsAuthentication.SignOut();
            // The empty area value leaves the Student area, so this targets the root Home
            // controller rather than this one.
            return RedirectToAction("Index", "Home",new {message = "", area = "" });
        }

        public ActionResult test()
        {
            return View();
        }
    }
}
