/*
 * Shows the signed-in faculty member's project deadlines. The member's user ID is found from the
 * identity name through the user manager. A stored procedure returns deadline rows for that ID,
 * and each row is mapped to a view model for the Index view. The data context lives as long as the
 * controller and is disposed with it.
 */
using SPM.DAOs.IManager;
using SPM.DAOs.Manager;
using SPM.Entities;
using SPM.Web.Areas.Faculty.Models;
using SPM.Web.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using SPM.Web.Areas.Student.Controllers;
using System.Web;
using System.Web.Mvc;

namespace SPM.Web.Areas.Faculty.Controllers
{
    public class MilestoneController : Controller
    {
        private IUserManagement userManager;
        /// <summary>
        /// Chains to the injecting constructor with a default user manager.
        /// </summary>
        public MilestoneController() :this(new UserManagement()) 
        {
        }
       SPMDataClassDataContext ctx = new SPMDataClassDataContext();
        public MilestoneController(IUserManagement _userManager)
        {
            this.userManager = _userManager;
        }

        public ActionResult Index()
        {
            int userId = userManager.GetByEmail(User.Identity.Name).USER_ID;


            // ToList runs the query now, while the context is still open.
            List<MilestoneForFaculty> milestones = ctx.SP_GET_DEADLINE_FOR_FACULTY_BY_FACULTY_ID(userId)
                .Select(m => new MilestoneForFaculty()
                {
                    code = m.CODE,
                    deadlineID = m.DEADLINE_ID,
                    endTime = m.End_Time,
                    nextMilestone = m.nextMilestone,
                    nextMilestoneDescription = m.nextMilestoneDesc,
                    projectID = m.PROJECT_ID,
                    projectName = m.PROJECT_NAME,
                    status = m.STATUS_NAME

                }).ToList();
            return View(milestones);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) ctx.Dispose();
            base.Dispose(disposing);
        }
    }
}
