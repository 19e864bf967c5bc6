/*
 * Lists the signed-in student's deadlines. The action resolves the student's user ID from the
 * login name, passes it to a stored-procedure call on a data context, and projects each returned
 * row into a MilestoneForStudent for the view.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using SPM.DAOs.IManager;
using SPM.DAOs.Manager;
using SPM.Entities;
using SPM.Web.Areas.Student.Models;
using SPM.Web.Areas.CustomAuthorize;

namespace SPM.Web.Areas.Student.Controllers
{
    [StudentOnly(Roles = "Student")]
    public class MilestoneController : Controller
    {
        private IUserManagement userManager;
        /// <summary>
        /// The parameterless constructor chains to the injecting one with a concrete
        /// UserManagement, so both constructors end with userManager set.
        /// </summary>
        public MilestoneController() : this(new UserManagement())
        {

        }
        /// <summary>
        /// The field initializer runs whichever constructor is used, so every instance owns its own
        /// data context.
        /// </summary>
        readonly SPMDataClassDataContext ctx=new SPMDataClassDataContext();
        public MilestoneController(IUserManagement _userManager)
        {
            this.userManager = _userManager;
        }
        public ActionResult Index()
        {
            // The authenticated identity name is used as the email key for the user lookup.
            int studentID = userManager.GetByEmail(User.Identity.Name).USER_ID;
            var milestones = (from m in ctx.SP_GET_DEADLINE_FOR_STUDENT_BY_STUDEN_ID(studentID)
                select new MilestoneForStudent
                           {
                               deadlineID = m.DEADLINE_ID,
                               code = m.CODE,
                               projectName = m.PROJECT_NAME,
                               status = m.STATUS_NAME,
                               endTime = m.End_Time,
                               nextMilestone = m.nextMilestone,
                               nextMilestoneDescription = m.nextMilestoneDesc,
                               projectID = m.PROJECT_ID
                           }).ToList();
            return View(milestones);
        }
    }
}
