/*
 * Serves faculty pages for the projects they supervise: listing and searching their projects,
 * published projects and reports, changing a project's status, running and showing duplication
 * checks, filing progress reports, and reading and posting comments. Most actions call stored
 * procedures on a LINQ to SQL context owned by the controller, copy each row into a view model and
 * render a view or partial view; many sort newest id first, and searches turn null filters into
 * empty strings first. Status changes and reports are saved through the injected managers, while
 * comments are inserted on the context directly. Session keys link requests: "id" from
 * PostCommentFunction feeds PostComment and GetProjectStatusChanged, and "duplicationId" from
 * CheckDuplication feeds ShowDuplicationResult.
 */
using System;

using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using SPM.Entities;

namespace SPM.Web.Areas.Faculty.Controllers
{
    /// <summary>
    /// Every action in this controller is gated by the FacultyOnly attribute with the Faculty role,
    /// so only those users reach the permission checks further down.
    /// </summary>
    [SPM.Web.Areas.CustomAuthorize.FacultyOnly(Roles = "Faculty")]
    public class ProjectController : SPM.Web.Controllers.BaseController
    {
        private SPM.DAOs.IManager.IUserManagement userManager;
        /// <summary>
        /// The data context is created once per controller instance and shared by every action;
        /// Dispose releases it when the controller is disposed, so nothing should keep query
        /// results past the request.
        /// </summary>
        SPM.Entities.SPMDataClassDataContext ctx = new SPM.Entities.SPMDataClassDataContext();
        /// <summary>
        /// Reusable view model for the faculty's own project list; its list starts empty and is
        /// replaced by ListProjectsByEmail and SearchListProjectsByEmail before rendering.
        /// </summary>
        SPM.Web.Areas.Faculty.Models.SearchProjectByFacultyEmailModel viewModelSearchF = new SPM.Web.Areas.Faculty.Models.SearchProjectByFacultyEmailModel
        {
            list = new List<Models.SelectProjectByFacultyEmailModel>()
        };
        /// <summary>
        /// View model for the published-project pages, filled by PublishedProject and
        /// SearchProjectPublish.
        /// </summary>
        SPM.Web.Areas.Admin.Models.SearchProjectModel viewModel = new SPM.Web.Areas.Admin.Models.SearchProjectModel
        {
            list = new List<SPM.Web.Areas.Admin.Models.SelectProject>()
        };
        /// <summary>
        /// View model shared by both report listings, so the instructor reports and the student
        /// reports each overwrite its list before rendering.
        /// </summary>
        SPM.Web.Areas.Faculty.Models.SearchReportModel viewModelReport = new SPM.Web.Areas.Faculty.Models.SearchReportModel
        {
            list = new List<SPM.Web.Areas.Faculty.Models.ReportModel>()
        };

        SPM.DAOs.IManager.IProjectManagement proManagement;
        SPM.DAOs.IManager.IUserManagement userManagement;
        SPM.DAOs.IManager.IMentorManagement mentorManagement;
        SPM.DAOs.IManager.IReportManagement reportManagement;
        /// <summary>
        /// Holds the number of projects fetched for comparison in CheckDuplication; it sizes the
        /// three arrays passed to the duplication check.
        /// </summary>
        int comparedProjectCount;
        /// <summary>
        /// The parameterless constructor wires in the concrete managers; the argument order matters
        /// because the overload takes report management third and mentor management fourth.
        /// </summary>
        public ProjectController():this(new SPM.DAOs.Manager.ProjectManagement(), new SPM.DAOs.Manager.UserManagement(), new SPM.DAOs.Manager.ReportManagement(), new SPM.DAOs.Manager.MentorManagement()) {}
        /// <summary>
        /// Lets tests or a container pass other manager implementations; every action that saves or
        /// reads through a manager uses these four fields.
        /// </summary>
        public ProjectController(SPM.DAOs.IManager.IProjectManagement _proManagement, 
            SPM.DAOs.IManager.IUserManagement _userManagement,
            SPM.DAOs.IManager.IReportManagement _reportManagement,
            SPM.DAOs.IManager.IMentorManagement _mentorManagement)
        {
            proManagement = _proManagement;
            userManagement = _userManagement;
            reportManagement = _reportManagement;
            mentorManagement = _mentorManagement;
        }
        public ActionResult test()
        {
            // Renders the project list view by a path relative to the area's views rather than by
            // action name.
            return View("../ListProjectsByEmail");
        }
        public ActionResult Index2()
        {
            return View();
        }
        /// <summary>
        /// Duration 0 keeps the response out of the output cache, so each request renders afresh.
        /// </summary>
        [OutputCache(Duration = 0)]
        public ActionResult ListProjectsByPermission()
        {
            return View();
        }
        /// <summary>
        /// Lists the projects linked to the signed-in faculty's email, newest project id first, as
        /// a partial view.
        /// </summary>
        public ActionResult ListProjectsByEmail()
        {
            // Each stored procedure row is copied into the view model; OrderByDescending sorts by
            // project id, so ids 3, 7 and 5 come out as 7, 5, 3.
            List<SPM.Web.Areas.Faculty.Models.SelectProjectByFacultyEmailModel> ls = (from listProject
                                                                                         in
                                                                                         ctx.SP_GET_ALL_PROJECT_BY_FACULTY_EMAIL(User.Identity.Name)
                                                                                      select new SPM.Web.Areas.Faculty.Models.SelectProjectByFacultyEmailModel
                                                                                     {
                                                                                         pId = listProject.Project_ID,//projectId
                                                                                         projectName = listProject.PROJECT_NAME, //Project name
                                                                                         fullName = listProject.FULL_NAME,//student name
                                                                                         studentId = listProject.USER_ID,
                                                                                         statusName = listProject.STATUS_NAME,
                                                                                         code = listProject.CODE,
                                                                                         statusId = listProject.STATUS_ID,
                                                                                         email = listProject.EMAIL
                                                                                     }).OrderByDescending(m => m.pId).ToList();
            // The comment counts are passed alongside the list so the view can show them per
            // project.
            List<SP_COUNT_COMMENTResult> commentCounts = ctx.SP_COUNT_COMMENT().ToList<SP_COUNT_COMMENTResult>();
            ViewBag.listComment = commentCounts;
            // The status drop-down uses STATUS_ID as the value and STATUS_NAME as the text.
            ViewBag.listStatusBag = new SelectList(ctx.STATUS.Select(STATUS => STATUS), "STATUS_ID", "STATUS_NAME");
            viewModelSearchF.list = ls;
            // The shown list is kept in session under "list", replacing whatever list an earlier
            // action stored there.
            Session["list"] = viewModelSearchF.list;
            return PartialView(viewModelSearchF);
        }
        /// <summary>
        /// Filters the faculty's projects by project name, student name, status name and code, then
        /// returns the matching rows as a partial view.
        /// </summary>
        public ActionResult SearchListProjectsByEmail(SPM.Web.Areas.Faculty.Models.SearchProjectByFacultyEmailModel spbfe)
        {
            // A missing filter field binds as null, so each is replaced with an empty string
            // before it is passed to the stored procedure.
            if (spbfe.searchProjectName == null) spbfe.searchProjectName = "";
            if (spbfe.searchStudentName == null) spbfe.searchStudentName = "";
            if (spbfe.searchStatusname == null) spbfe.searchStatusname = "";
            if (spbfe.searchCode == null) spbfe.searchCode = "";
            // Same projection and newest-first ordering as ListProjectsByEmail, so both views
            // receive rows of the same shape.
            viewModelSearchF.list =(from listProject
                                   in
                                   ctx.SP_SEARCH_PROJECT_BY_FACULTY_EMAIL(User.Identity.Name, spbfe.searchProjectName, spbfe.searchStudentName, spbfe.searchStatusname, spbfe.searchCode)
                                    select new SPM.Web.Areas.Faculty.Models.SelectProjectByFacultyEmailModel
                                    {
                                        pId = listProject.Project_ID,//projectId
                                        projectName = listProject.PROJECT_NAME, //Project name
                                        fullName = listProject.FULL_NAME,//student name
                                        studentId = listProject.USER_ID,
                                        statusName = listProject.STATUS_NAME,
                                        code =  listProject.CODE,
                                        statusId = listProject.STATUS_ID,
                                        email = listProject.EMAIL
                                    }).OrderByDescending(m => m.pId).ToList();
            List<SP_COUNT_COMMENTResult> commentCounts = ctx.SP_COUNT_COMMENT().ToList<SP_COUNT_COMMENTResult>();
            ViewBag.listComment = commentCounts;
            ViewBag.listStatusBag = new SelectList(ctx.STATUS.Select(STATUS => STATUS), "STATUS_ID", "STATUS_NAME");
            // Session "list" is overwritten with the filtered rows, not the full list.
            Session["list"] = viewModelSearchF.list;
            // The partial receives the bare list rather than the wrapping view model.
            return PartialView("SearchListProjectsByEmail", viewModelSearchF.list);
        }
        /// <summary>
        /// Changes a project's status, then re-renders the faculty's full project list with a
        /// success flag for the view.
        /// </summary>
        [HttpGet]
        public ActionResult GetStatus(string status)
        {
            // Every failure in this block lands in the catch and sets the flag to "0": a missing
            // or non-numeric projectID, a non-numeric status, a caller without mentor rights, or
            // an error while saving.
            try
            {
                // The project id comes from the request values rather than from a bound parameter,
                // so it must be sent as projectID.
                string id = Request["projectID"];
                int proId = int.Parse(id);
                PROJECT project = proManagement.GetById(proId);
                // The permission check runs before any change is made to the fetched project, so a
                // refused request leaves its status untouched.
                if (ctx.SP_CHECK_FACULTY_HAVE_PERMISSION_MENTOR(proId, User.Identity.Name).Count() == 0) throw new UnauthorizedAccessException(); //only a mentor of the project changes its status
                project.STATUS_ID = int.Parse(status);
                proManagement.Save(project);
                // The string "1" tells the view the save went through; the catch sets "0".
                ViewBag.status = "1";

            }
            catch { 
                ViewBag.status = "0";
            }
            // The list is rebuilt from the database after the save, so the new status shows;
            // unlike ListProjectsByEmail it is left in procedure order.
            var list = (from listProject in ctx.SP_GET_ALL_PROJECT_BY_FACULTY_EMAIL(User.Identity.Name)
                        select new SPM.Web.Areas.Faculty.Models.SelectProjectByFacultyEmailModel
                        {
                            pId = listProject.Project_ID,//projectId
                            projectName = listProject.PROJECT_NAME, //Project name
                            fullName = listProject.FULL_NAME, //student name
                            studentId = listProject.USER_ID,
                            statusName = listProject.STATUS_NAME,
                            code = listProject.CODE,
                            statusId = listProject.STATUS_ID,
                            email = listProject.EMAIL
                        }).ToList();
            ViewBag.listStatusBag = new SelectList(ctx.STATUS.Select(STATUS => STATUS), "STATUS_ID", "STATUS_NAME");
            ViewBag.listComment = ctx.SP_COUNT_COMMENT().ToList<SP_COUNT_COMMENTResult>();
            // Renders the full ListProjectsByEmail view by name, wrapping the list in a new model
            // instead of the shared field.
            return View("ListProjectsByEmail", new SPM.Web.Areas.Faculty.Models.SearchProjectByFacultyEmailModel { list = list });
        }
        /// <summary>
        /// Compares a project with the others returned for its id and type, or redirects to the
        /// saved result when the project is already marked as checked.
        /// </summary>
        [HttpGet]
        public ActionResult CheckDuplication(int id)
        {

            // The id is stored before the branch so ShowDuplicationResult can find the project
            // whichever path is taken.
            Session["duplicationId"] = id;
            PROJECT project = proManagement.GetById(id);
            // A CHECKED value of 1 means a result already exists, so the comparison is skipped.
            if (project.CHECKED == 1)
                return RedirectToAction("ShowDuplicationResult");
            int proId = project.PROJECT_ID;
            // Convert.ToInt32 turns the project's type id into the int the manager's lookup takes.
            int ProjectTypeId = Convert.ToInt32(project.PROJECT_TYPE_ID);
            List<PROJECT> listPro = proManagement.GetProjectByIdAndType(proId, ProjectTypeId).ToList();
            comparedProjectCount = listPro.Count;
            // The three arrays have one slot per comparison project; with 4 projects fetched, each
            // has length 4, and all are handed to Check together with the list.
            string[] projectNames = new string[comparedProjectCount];
            string[] percents = new string[comparedProjectCount];
            PROJECT[] duplicates = new PROJECT[comparedProjectCount];
            proManagement.Check(id, projectNames, percents, project, listPro, duplicates, comparedProjectCount);

            // Each slot of duplicates is read for its id and name after Check, so every slot must
            // hold a project by then.
            var ls = (from a in duplicates
                      select new SPM.Web.Areas.Faculty.Models.DuplicateProjectModel
                      {
                          pId = a.PROJECT_ID,
                          projectName = a.PROJECT_NAME
                      }).ToList();


            // Names and percents go to the view as lists in the same order as the arrays, so index
            // i of each describes the same comparison.
            ViewBag.Content = projectNames.ToList();
            ViewBag.Percent = percents.ToList();
            ViewBag.Duplicate = duplicates;
            return View(ls);
        }
        /// <summary>
        /// Shows the stored duplication results for the project whose id CheckDuplication put in
        /// session.
        /// </summary>
        [HttpGet]
        public ActionResult ShowDuplicationResult()
        {

            // Expects CheckDuplication to have set "duplicationId" earlier in the same session.
            String s = Session["duplicationId"].ToString();
            int id = int.Parse(s);
            List<SPM.Web.Areas.Faculty.Models.DuplicationResult> ls = (from list in ctx.SP_GET_DUPLICATION_RESULT_BY_PROJECT_ID(id)
                                                                       select new SPM.Web.Areas.Faculty.Models.DuplicationResult
                                                                       {
                                                                           // The percent from the stored procedure is converted
                                                                           // to double for the view; each row pairs the checked
                                                                           // project with one other project.
                                                                           percent = Convert.ToDouble(list.PERCENT),
                                                                           Project2_ID = list.PROJECT_ID,
                                                                           Project2_Name = list.project2_name,
                                                                           Project1_ID = list.PROJECT1_ID,
                                                                           Project1_Name = list.project1_name
                                                                       }).ToList();
            return View(ls);
        }

        /// <summary>
        /// Lists all published projects, newest id first, uncached, in the admin area's model
        /// shape.
        /// </summary>
        [OutputCache(Duration = 0)]
        public ActionResult PublishedProject()
        {
            var ls = (from listProject in ctx.SP_GET_ALL_PROJECT_PUBLISH()
                      select new SPM.Web.Areas.Admin.Models.SelectProject
                      {
                          // The projection fills the admin SelectProject model, so this page and
                          // SearchProjectPublish share row types with the admin area.
                          projectId = listProject.PROJECT_ID,
                          typeProjectName = listProject.PROJECT_TYPE_NAME,//type
                          projectName = listProject.PROJECT_NAME, //Project name
                          userName = listProject.FULL_NAME,
                          userId = listProject.USER_ID,
                          userEmail = listProject.EMAIL,
                          statusname = listProject.STATUS_NAME,//status
                          code = listProject.CODE
                      }).OrderByDescending(m => m.projectId).ToList();
            List<SP_COUNT_COMMENTResult> commentCounts = ctx.SP_COUNT_COMMENT().ToList<SP_COUNT_COMMENTResult>();
            ViewBag.listComment = commentCounts;
            viewModel.list = ls;
            // Session "list" now holds published projects, replacing any faculty project list
            // stored before.
            Session["list"] = viewModel.list;
            return View(viewModel);
        }
        /// <summary>
        /// Filters published projects by project name, status and student name, returning the
        /// matching rows as a partial view.
        /// </summary>
        public ActionResult SearchProjectPublish(SPM.Web.Areas.Admin.Models.SearchProjectModel spbl)
        {
            // Null filter fields become empty strings so the stored procedure gets a string for
            // each of its three filters.
            if (spbl.searchNameProject == null) spbl.searchNameProject = "";
            if (spbl.searchStatusProject == null) spbl.searchStatusProject = "";
            if (spbl.searchStudentName == null) spbl.searchStudentName = "";
            viewModel.list = (from listProject in ctx.SP_SEARCH_PROJECT_PUBLISHED(spbl.searchNameProject, spbl.searchStatusProject, spbl.searchStudentName)
                              select new SPM.Web.Areas.Admin.Models.SelectProject
                              {
                                  projectId = listProject.PROJECT_ID,
                                  typeProjectName = listProject.PROJECT_TYPE_NAME,//type
                                  projectName = listProject.PROJECT_NAME, //Project name
                                  userName = listProject.FULL_NAME,
                                  userId = listProject.USER_ID,
                                  userEmail = listProject.EMAIL,
                                  statusname = listProject.STATUS_NAME,//status
                                  code = listProject.code
                              }).OrderByDescending(m => m.projectId).ToList();
            var commentCounts = ctx.SP_COUNT_COMMENT().ToList<SP_COUNT_COMMENTResult>();
            ViewBag.listComment = commentCounts;
            Session["list"] = viewModel.list;
            return PartialView("SearchProjectPublish", viewModel.list);
        }

        //methods for instructor
        public ActionResult ListOfReports()
        {
            List<SPM.Web.Areas.Faculty.Models.ReportModel> ls = (from a in ctx.SP_GET_ALL_REPORT_BY_EMAIL(User.Identity.Name)
                                                                 select new SPM.Web.Areas.Faculty.Models.ReportModel
                                                                 {
                                                                     projectName = a.PROJECT_NAME,
                                                                     title = a.TITLE,
                                                                     fullName = a.FULL_NAME,
                                                                     progress = a.PROGRESS_DESCRIPTION,
                                                                     time = a.TIME,
                                                                     projectID = a.Project_ID,
                                                                     reportID = a.REPORT_ID,
                                                                     statusName = a.STATUS_NAME,
                                                                     email = a.EMAIL
                                                                 }).OrderByDescending(m => m.reportID).ToList<SPM.Web.Areas.Faculty.Models.ReportModel>();
            viewModelReport.list = ls;
            // Instructor reports are stored under session key "list", while the student report
            // pages use "list2".
            Session["list"] = viewModelReport.list;
            return View(viewModelReport);
        }

        /// <summary>
        /// Filters the faculty's reports by project name, status and progress, and returns the
        /// matches as a partial view.
        /// </summary>
        public ActionResult SearchListOfReports(SPM.Web.Areas.Faculty.Models.SearchReportModel srm)
        {
            // Null filters are replaced with empty strings before they reach the search procedure.
            if (srm.searchProjectName == null) srm.searchProjectName = "";
            if (srm.searchStatus == null) srm.searchStatus = "";
            if (srm.searchProgress == null) srm.searchProgress = "";
            // Same fields and newest-first ordering as ListOfReports, so both views get rows of
            // the same shape.
            viewModelReport.list = (from a in ctx.SP_SEARCH_REPORT_OF_FACULTY(User.Identity.Name, srm.searchProjectName, srm.searchStatus, srm.searchProgress)
                                                                 select new SPM.Web.Areas.Faculty.Models.ReportModel
                                                                 {
                                                                     projectName = a.PROJECT_NAME,
                                                                     title = a.TITLE,
                                                                     fullName = a.FULL_NAME,
                                                                     progress = a.PROGRESS_DESCRIPTION,
                                                                     time = a.TIME,
                                                                     projectID = a.Project_ID,
                                                                     reportID = a.REPORT_ID,
                                                                     statusName = a.STATUS_NAME,
                                                                     email = a.EMAIL
                                                                 }).OrderByDescending(m => m.reportID).ToList<SPM.Web.Areas.Faculty.Models.ReportModel>();
            Session["list"] = viewModelReport.list;
            return PartialView("SearchListOfReports", viewModelReport.list);
        }
        /// <summary>
        /// Lists reports that students sent on the faculty's projects, newest report id first.
        /// </summary>
        public ActionResult ListOfReportsFromStudents()
        {
            // This projection leaves email unset, while the search counterpart fills it.
            List<SPM.Web.Areas.Faculty.Models.ReportModel> ls = (from a in ctx.SP_GET_ALL_REPORT_OF_STUDENT_BY_FACULTY_EMAIL(User.Identity.Name)
                        select new SPM.Web.Areas.Faculty.Models.ReportModel
                        {
                            projectName = a.PROJECT_NAME,
                            title = a.TITLE,
                            fullName = a.FULL_NAME,
                            progress = a.PROGRESS_DESCRIPTION,
                            time = a.TIME,
                            projectID = a.Project_ID,
                            reportID = a.REPORT_ID,
                            statusName = a.STATUS_NAME
                        }).OrderByDescending(m => m.reportID).ToList<SPM.Web.Areas.Faculty.Models.ReportModel>();
            viewModelReport.list = ls;
            // Student reports use session key "list2", so they do not replace the instructor
            // report list under "list".
            Session["list2"] = viewModelReport.list;
            return View(viewModelReport);
            
        }
        /// <summary>
        /// Filters student reports by project name, team lead and progress, returning a partial
        /// view.
        /// </summary>
        public ActionResult SearchReportsFromStudents(SPM.Web.Areas.Faculty.Models.SearchReportModel srm)
        {
            if (srm.searchProjectName == null) srm.searchProjectName = "";
            if (srm.searchTeamlead == null) srm.searchTeamlead = "";
            if (srm.searchProgress == null) srm.searchProgress = "";
            // The team lead filter is passed where the instructor search passes status, matching
            // this procedure's parameters.
            viewModelReport.list = (from a in ctx.SP_SEARCH_REPORT_FACULTY_FROM_STU(User.Identity.Name, srm.searchProjectName, srm.searchTeamlead, srm.searchProgress)
                                                                 select new SPM.Web.Areas.Faculty.Models.ReportModel
                                                                 {
                                                                     projectName = a.PROJECT_NAME,
                                                                     title = a.TITLE,
                                                                     fullName = a.FULL_NAME,
                                                                     progress = a.PROGRESS_DESCRIPTION,
                                                                     time = a.TIME,
                                                                     projectID = a.Project_ID,
                                                                     reportID = a.REPORT_ID,
                                                                     statusName = a.STATUS_NAME,
                                                                     email = a.EMAIL
                                                                 }).OrderByDescending(m => m.reportID).ToList<SPM.Web.Areas.Faculty.Models.ReportModel>();
            Session["list2"] = viewModelReport.list;
            return PartialView("SearchReportsFromStudents", viewModelReport.list);
        }
        /// <summary>
        /// Builds the report form with drop-downs of the faculty's reportable projects and of all
        /// progress stages.
        /// </summary>
        [HttpGet]
        public ActionResult ReportInstructionProgress()
        {
            IEnumerable<SP_GET_ALL_PROJECT_BY_FACULTY_EMAIL_FOR_REPORTResult> ListProject = from pro in ctx.SP_GET_ALL_PROJECT_BY_FACULTY_EMAIL_FOR_REPORT(User.Identity.Name) select pro;
            // The project drop-down posts PROJECT_ID and shows PROJECT_NAME; the progress one
            // posts PROGRESS_ID and shows PROGRESS_DESCRIPTION.
            ViewBag.ListProject = new SelectList(ListProject, "PROJECT_ID", "PROJECT_NAME");
            ViewBag.ListProgress = new SelectList(ctx.SP_GET_ALL_PROGRESS().ToList(), "PROGRESS_ID", "PROGRESS_DESCRIPTION");
            return View();
        }
        /// <summary>
        /// Saves a progress report written by the faculty member on one of their projects, then
        /// returns to their report list.
        /// </summary>
        [HttpPost]
        public ActionResult ReportInstructionProgress(SPM.Web.Areas.Faculty.Models.ReportModel report)
        {
            // The author is looked up by the signed-in email so the report carries their user id.
            USER user = userManagement.GetByEmail(User.Identity.Name);
            // The posted project id is checked against the same procedure that filled the form's
            // drop-down.
            if (!ctx.SP_GET_ALL_PROJECT_BY_FACULTY_EMAIL_FOR_REPORT(User.Identity.Name).Any(p => p.PROJECT_ID == report.projectID))
                return View("Error404"); //only on a project of the form's list
            REPORT instructorReport = new REPORT();

            instructorReport.USER_ID = user.USER_ID;
            instructorReport.PROJECT_ID = report.projectID;
            instructorReport.TITLE = report.title;
            instructorReport.CONTENTS = report.contents;
            // Only the date is kept; a report filed in the afternoon is stored with midnight of
            // that day.
            instructorReport.TIME = DateTime.Now.Date;
            instructorReport.PROGRESS_ID = report.progressID;

            // The report is saved through the report manager, and the redirect keeps a browser
            // refresh from posting it again.
            reportManagement.Add(instructorReport);

            return RedirectToAction("ListOfReports");
        }
        //report detail for mentor, user that have permission
        public ActionResult ReportDetail(int id)
        {
            //get user permission for project of this report
            List<SP_CHECK_PERMISSION_FOR_REPORTResult> permissions = ctx.SP_CHECK_PERMISSION_FOR_REPORT(User.Identity.Name, id).ToList();
            //checking user has permission to view this report information
            if (permissions.Count == 0)
                return View("NonPermissionForReport");
            // First expects the report to exist; an empty result throws instead of returning null.
            SP_GET_DETAIL_OF_REPORT_BY_IDResult reportDetail = ctx.SP_GET_DETAIL_OF_REPORT_BY_ID(id).First<SP_GET_DETAIL_OF_REPORT_BY_IDResult>(); //selecting report information
            SPM.Web.Areas.Faculty.Models.ReportModel ls = new SPM.Web.Areas.Faculty.Models.ReportModel();
            
            ls.contents = reportDetail.CONTENTS;
            ls.title = reportDetail.TITLE;
            ls.time = reportDetail.TIME;
            ls.reportID = reportDetail.REPORT_ID;
            ls.projectName = reportDetail.PROJECT_NAME;
            ls.projectID = reportDetail.Project_ID;
            ls.progress = reportDetail.PROGRESS_DESCRIPTION;
            ls.code = reportDetail.CODE;
            ls.teamName = reportDetail.TEAM_NAME;
            ls.projectAbstract = reportDetail.PROJECT_ABSTRACT;
            ls.statusName = reportDetail.STATUS_NAME;
            ls.projectType = reportDetail.PROJECT_TYPE_NAME;
            ls.userID = reportDetail.USER_ID;
            try
            {
                // The team members are looked up by the report author's user id; any failure, such
                // as a null id or no rows, is caught below.
                SP_GET_TEAM_MEMBER_BY_LEADER_IDResult teamMembersResult = ctx.SP_GET_TEAM_MEMBER_BY_LEADER_ID(ls.userID.Value).First<SP_GET_TEAM_MEMBER_BY_LEADER_IDResult>();//select team member name of project
                ls.teamMembers = teamMembersResult.Team_Member;
            }
            catch
            {
                // The view gets -1 as a marker that no team members were found, and teamMembers
                // stays unset.
                ViewBag.listMember = -1;
            }
            
            return View(ls);
        }

        //for update status of project in report page
        public JsonResult GetProjectStatusChanged(int statusId)
        {
            // Session "id" must have been set by opening PostCommentFunction earlier in the same
            // session.
            int id = int.Parse(Session["id"].ToString());
            if (ctx.SP_CHECK_FACULTY_HAVE_PERMISSION_MENTOR(id, User.Identity.Name).Count() == 0) //only a mentor of the project changes its status
                return Json("", JsonRequestBehavior.AllowGet);
            PROJECT project = proManagement.GetById(id);
            project.STATUS_ID = statusId;
            proManagement.Save(project);
            // The response is the same empty JSON string whether or not the status was saved.
            return Json("", JsonRequestBehavior.AllowGet);
        }

        //methods for faculty who is instructor and mentor of project
        [OutputCache(Duration = 0)]
        public ActionResult PostCommentFunction(int id)
        {
            // The project id is kept in session for PostComment and GetProjectStatusChanged, which
            // take no project id of their own.
            Session["id"] = id;
            //check faculy have permission as mentor
            var listPermission1 = (ctx.SP_CHECK_FACULTY_HAVE_PERMISSION_MENTOR(id, User.Identity.Name));
            int countPermission1 = listPermission1.Count();
            // checkMentor is 1 only when the mentor check returns exactly one row.
            if (countPermission1 == 1)
                ViewBag.checkMentor = 1;
            else ViewBag.checkMentor = 0;

            //check faculty have permission as instructor or mentor
            var listPermission2 = (ctx.SP_CHECK_FACULTY_HAVE_PERMISSION_COMMENT(id, User.Identity.Name));
            var listPermission3 = (ctx.SP_CHECK_FACULTY_HAVE_PERMISSION_MENTOR(id, User.Identity.Name));
            // The comment and mentor checks are summed: an instructor who is not a mentor gives 1
            // + 0 = 1, one who is both gives 1 + 1 = 2, and 1 or 2 sets ViewBag.hoang to 1; 0 or 3
            // and above set it to 0.
            int countPemission = listPermission2.Count() + listPermission3.Count();
            if (countPemission == 1 || countPemission == 2)
                ViewBag.hoang = 1;
            else ViewBag.hoang = 0;

            SPM.Web.Areas.Faculty.Models.CommentViewModelFaculty viewModel = new SPM.Web.Areas.Faculty.Models.CommentViewModelFaculty
            {
                listListComment = new List<SPM.Web.Areas.Faculty.Models.ListCommentFaculty>(),
                postCommentModel = new SPM.Web.Areas.Faculty.Models.PostCommentFacultyModel(),
                detaisProject = new SPM.Web.Areas.Faculty.Models.DetailsInformationFaculty()
            };

            var ls = ctx.SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_AND_FACULTY_EMAIL_TEST(id, User.Identity.Name);
            var lsStatus = ctx.SP_GET_ALL_STATUS();
            ViewBag.listProjectStatusBag = new SelectList(lsStatus, "STATUS_ID", "STATUS_NAME");
            // SingleOrDefault expects at most one detail row for the project and throws if there
            // are more; the cast on DATE_UPLOAD needs a non-null upload date.
            var detailInformation = (from ki in ctx.SP_GET_ALL_PROJECT_FOR_COMMENT_FUNCTION_TEST(id)
                                     select new SPM.Web.Areas.Faculty.Models.DetailsInformationFaculty
                                     {
                                         projectType = ki.PROJECT_TYPE_NAME,
                                         projectName = ki.PROJECT_NAME,
                                         teamName = ki.TEAM_NAME,
                                         abstractProject = ki.PROJECT_ABSTRACT,
                                         code = ki.CODE,
                                         status = ki.STATUS_NAME,
                                         statusId = ki.STATUS_ID,
                                         uploadDate = (DateTime)ki.DATE_UPLOAD,
                                         uploadFile = ki.UPLOAD_FILE
                                     }).SingleOrDefault();

            // Each comment row is copied into the view model; the cast on COMMENT_TIME needs a
            // time on every row.
            foreach (var item in ls)
            {
                SPM.Web.Areas.Faculty.Models.ListCommentFaculty model = new SPM.Web.Areas.Faculty.Models.ListCommentFaculty();
                model.commentContent = item.COMMENT_CONTENT;
                model.commentTime = (DateTime)item.COMMENT_TIME;
                model.email = item.EMAIL;
                viewModel.listListComment.Add(model);

            }
            // The detail fields are copied one by one into the model the view model already holds,
            // instead of swapping in the projected object.
            viewModel.detaisProject.projectType = detailInformation.projectType;
            viewModel.detaisProject.projectName = detailInformation.projectName;
            viewModel.detaisProject.teamName = detailInformation.teamName;
            viewModel.detaisProject.teamMember = detailInformation.teamMember;
            viewModel.detaisProject.abstractProject = detailInformation.abstractProject;
            viewModel.detaisProject.code = detailInformation.code;
            viewModel.detaisProject.uploadDate = detailInformation.uploadDate;
            viewModel.detaisProject.status = detailInformation.status;
            viewModel.detaisProject.statusId = detailInformation.statusId;
            viewModel.detaisProject.uploadFile = detailInformation.uploadFile;
            
            return View("PostCommentFunction", viewModel);
        }
        /// <summary>
        /// Posts a comment on the project in session "id" when the user passes the same
        /// instructor-or-mentor check, then returns the refreshed comment list as a partial view.
        /// </summary>
        public ActionResult PostComment(SPM.Web.Areas.Faculty.Models.PostCommentFacultyModel pcm)
        {
            int id = int.Parse(Session["id"].ToString());
            //check faculty have permission as instructor or mentor
            var listPermission2 = (ctx.SP_CHECK_FACULTY_HAVE_PERMISSION_COMMENT(id, User.Identity.Name));
            var listPermission3 = (ctx.SP_CHECK_FACULTY_HAVE_PERMISSION_MENTOR(id, User.Identity.Name));
            int countPermission = listPermission2.Count() + listPermission3.Count();
            // Same rule as PostCommentFunction: a combined permission count of 1 or 2 allows
            // commenting.
            if (countPermission == 1 || countPermission == 2)
                ViewBag.hoang = 1;
            else ViewBag.hoang = 0;
            // The else binds to the try block, so the insert only runs when the model is valid and
            // ViewBag.hoang is not 0; otherwise status is 0 and nothing is written.
            if (!ModelState.IsValid || ViewBag.hoang == 0) ViewBag.status = 0; else
            try
            {
                USER u = userManagement.GetByEmail(User.Identity.Name);
                SPM.Entities.COMMENT c = new COMMENT();
                c.PROJECT_ID = id;
                c.USER_ID = u.USER_ID;
                c.COMMENT_CONTENT = pcm.commentContent;
                // The comment keeps the full current time, unlike reports, which store only the
                // date.
                c.COMMENT_TIME = DateTime.Now;
                ctx.COMMENTs.InsertOnSubmit(c);
                // SubmitChanges writes the new comment before the list is read again below, so the
                // reply includes it.
                ctx.SubmitChanges();
                ViewBag.status = 1;

            }
            catch
            {
                // Any failure while finding the user or saving sets status 0 so the partial can
                // report it.
                ViewBag.status = 0;
            }

            SPM.Web.Areas.Faculty.Models.CommentViewModelFaculty viewModel = new SPM.Web.Areas.Faculty.Models.CommentViewModelFaculty
            {
                listListComment = new List<SPM.Web.Areas.Faculty.Models.ListCommentFaculty>(),
                postCommentModel = new SPM.Web.Areas.Faculty.Models.PostCommentFacultyModel(),
                detaisProject = new SPM.Web.Areas.Faculty.Models.DetailsInformationFaculty()
            };

            // The comments are fetched after the insert so the returned list already holds the new
            // one.
            var ls = ctx.SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_AND_FACULTY_EMAIL_TEST(id, User.Identity.Name);
            var detailInformation = (from ki in ctx.SP_GET_ALL_PROJECT_FOR_COMMENT_FUNCTION_TEST(id)
                                     select new SPM.Web.Areas.Faculty.Models.DetailsInformationFaculty
                                     {
                                         projectType = ki.PROJECT_TYPE_NAME,
                                         projectName = ki.PROJECT_NAME,
                                         teamName = ki.TEAM_NAME,
                                         abstractProject = ki.PROJECT_ABSTRACT,
                                         code = ki.CODE,
                                         status = ki.STATUS_NAME,
                                         uploadFile = ki.UPLOAD_FILE
                                     }).SingleOrDefault();
            foreach (var item in ls)
            {
                SPM.Web.Areas.Faculty.Models.ListCommentFaculty model = new SPM.Web.Areas.Faculty.Models.ListCommentFaculty();
                model.commentContent = item.COMMENT_CONTENT;
                model.commentTime = (DateTime)item.COMMENT_TIME;
                model.email = item.EMAIL;
                viewModel.listListComment.Add(model);
            }
            viewModel.detaisProject.projectType = detailInformation.projectType;
            viewModel.detaisProject.projectName = detailInformation.projectName;
            viewModel.detaisProject.teamName = detailInformation.teamName;
            viewModel.detaisProject.teamMember = detailInformation.teamMember;
            viewModel.detaisProject.abstractProject = detailInformation.abstractProject;
            viewModel.detaisProject.code = detailInformation.code;
            viewModel.detaisProject.status = detailInformation.status;
            viewModel.detaisProject.uploadFile = detailInformation.uploadFile;
            
            var lsStatus = ctx.SP_GET_ALL_STATUS();
            ViewBag.listProjectStatusBag = new SelectList(lsStatus, "STATUS_ID", "STATUS_NAME");

            // Only the comment list is returned, rendered by the ListComment partial.
            return PartialView("ListComment", viewModel.listListComment);
        }
        //method for faculty to comment on project
        public ActionResult ListProjectForComment()
        {
            var ls = (from listProject in ctx.SP_GET_PROJECT_FOR_COMMENT(User.Identity.Name)
                      select new SPM.Web.Areas.Admin.Models.SelectProject
                      {
                          projectId = listProject.PROJECT_ID,
                          typeProjectName = listProject.PROJECT_TYPE_NAME,//type
                          projectName = listProject.PROJECT_NAME, //Project name
                          userId = listProject.USER_ID,
                          userName = listProject.FULL_NAME,
                          statusname = listProject.STATUS_NAME,//status
                          code = listProject.CODE
                      }).ToList();
            List<SP_COUNT_COMMENTResult> commentCounts = ctx.SP_COUNT_COMMENT().ToList<SP_COUNT_COMMENTResult>();
            ViewBag.listComment = commentCounts;
            return View(ls);
        }

        /// <summary>
        /// The shared data context is disposed only on an explicit dispose, before the base class
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) ctx.Dispose();
            base.Dispose(disposing);
        }
    }
}
