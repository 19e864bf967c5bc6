/*
 * Serves the manager area's project pages: listing and searching a department's projects, changing
 * project status, deleting projects, commenting, running duplicate checks, showing progress
 * reports, and maintaining team membership and faculty comment permissions. Lists, comments,
 * reports and team data are read through one LINQ to SQL DataContext, ctx, which calls stored
 * procedures and projects the rows into view models. Lookups by id, status edits, deletes and
 * duplication checks go through the IProjectManagement and IUserManagement services. Several
 * features pair a GET that renders a confirmation or form with a POST that writes and then
 * redirects back to a list. Session carries ids between requests: PostCommentFunction stores the
 * id that GetData and PostComment read, and CheckDuplication stores the id that
 * ShowDuplicationResult reads, so those calls must come first.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using SPM.Entities;
using SPM.Web.Areas.Admin.Models;
using SPM.Web.Areas.Faculty.Models;
using SPM.DAOs.Manager;
using SPM.DAOs.IManager;
using SPM.Web.Areas.Manager.Models;
using SPM.Web.Areas.CustomAuthorize;
using SPM.Web.Controllers;

namespace SPM.Web.Areas.Manager.Controllers
{
    [ManagerOnly(Roles = "Manager")]
    public class ProjectController : Web.Controllers.BaseController
    {
        /// <summary>
        /// User lookup service; here it resolves the signed-in user by email for the searches and
        /// for new comments.
        /// </summary>
        private IUserManagement userManagement;
        /// <summary>
        /// Project service used for reads and writes by id (GetById, Delete, EditStatus, Save) and
        /// for the duplication lookup and check.
        /// </summary>
        private IProjectManagement proManagement;

        /// <summary>
        /// Parameterless constructor, used when the framework creates the controller itself; it
        /// wires in concrete UserManagement and ProjectManagement and forwards to the injecting
        /// constructor.
        /// </summary>
        public ProjectController()
                    : this(new UserManagement(), new ProjectManagement())
        {
        }
        /// <summary>
        /// One DataContext per controller instance, shared by every action for stored procedure
        /// calls and table queries, and released in Dispose. Inserts and deletes queued on it are
        /// written only when SubmitChanges runs.
        /// </summary>
        SPMDataClassDataContext ctx = new SPMDataClassDataContext();
        /// <summary>
        /// Model handed to the project list views; its list starts empty and is replaced by each
        /// list or search action before use.
        /// </summary>
        SearchProjectModel viewModelSearch = new SearchProjectModel { list = new System.Collections.Generic.List<SelectProject>() };
        /// <summary>
        /// Model for the report list partial, filled by ListOfReportsForManager.
        /// </summary>
        SearchReportModel viewModelReport = new SearchReportModel { list = new System.Collections.Generic.List<ReportModel>() };
        /// <summary>
        /// Number of projects compared in the current CheckDuplication call; only that action
        /// writes and reads it, and it sizes the three result arrays.
        /// </summary>
        int comparedProjectCount;
        /// <summary>
        /// Injecting constructor; it only stores the two services, while ctx and the view models
        /// come from the field initializers, which run before this body.
        /// </summary>
        public ProjectController(IUserManagement _userManagement, IProjectManagement _projectManagement)
        {
            userManagement = _userManagement;
            proManagement = _projectManagement;
        }
        #region list project published manager
        /// <summary>
        /// List project published of department
        /// </summary>
        /// <returns></returns>
        public ActionResult ListProjectsByDepartment()
        {
            ViewBag.user = User.Identity.Name;
            USER user = userManagement.GetByEmail(User.Identity.Name);

            // The procedure filters by the signed-in manager's email; rows are mapped to
            // SelectProject and sorted by descending projectId, so ids 7, 12, 9 come out as 12, 9,
            // 7.
            var list = (from listProject in ctx.SP_GET_ALL_PROJECTS_OF_MANAGER_DEPARTMENT(User.Identity.Name)
                        select new SelectProject
                        {
                            projectId = listProject.PROJECT_ID,
                            typeProjectName = listProject.PROJECT_TYPE_NAME,
                            projectName = listProject.PROJECT_NAME,
                            userId = listProject.user_student_id,
                            userName = listProject.FULL_NAME,
                            userEmail = listProject.EMAIL,
                            statusname = listProject.STATUS_NAME,
                            code = listProject.CODE
                        }).OrderByDescending(m => m.projectId).ToList();

            // Comment counts from SP_COUNT_COMMENT travel in ViewBag, not in the model, so a view
            // that needs them reads ViewBag.listComment.
            var listComment = ctx.SP_COUNT_COMMENT().ToList();
            ViewBag.listComment = listComment;
            viewModelSearch.list = list;
            // The list is kept in Session under "list"; the search and report actions overwrite
            // the same key, so it holds whichever list was loaded last.
            Session["list"] = viewModelSearch.list;
            return View(viewModelSearch);
        }
        /// <summary>
        /// Search project published of department
        /// </summary>
        /// <param name="spbl"></param>
        /// <returns></returns>
        public ActionResult SearchProjectPublishedByDepartment(SearchProjectModel spbl)
        {
            USER user = userManagement.GetByEmail(User.Identity.Name);
            // Search boxes left blank bind as null under MVC's default binding, so each filter is
            // replaced with an empty string and the procedure always receives three strings.
            if (spbl.searchNameProject == null)
                spbl.searchNameProject = "";
            if (spbl.searchStatusProject == null)
                spbl.searchStatusProject = "";
            if (spbl.searchStudentName == null)
                spbl.searchStudentName = "";

            // user.EMAIL is read here, so a signed-in name with no matching USER throws. Search
            // results keep the procedure's own order and leave userId unset, unlike the full list.
            viewModelSearch.list = (from listProject in ctx.SP_SEARCH_PROJECT_OF_MANAGER(user.EMAIL, spbl.searchNameProject, spbl.searchStatusProject, spbl.searchStudentName)
                                    select new SelectProject
                                    {
                                        projectId = listProject.PROJECT_ID,
                                        typeProjectName = listProject.PROJECT_TYPE_NAME,
                                        projectName = listProject.PROJECT_NAME,
                                        userName = listProject.FULL_NAME,
                                        userEmail = listProject.EMAIL,
                                        statusname = listProject.STATUS_NAME,
                                        code = listProject.CODE
                                    }).ToList();
            var listComment = ctx.SP_COUNT_COMMENT().ToList();
            ViewBag.listComment = listComment;
            Session["list"] = viewModelSearch.list;
            // The partial receives the bare list rather than the SearchProjectModel, so its model
            // type is the list itself.
            return PartialView("SearchProjectPublishedByDepartment", viewModelSearch.list);
        }
        #endregion

        #region list project unpublish manager
        /// <summary>
        /// List project unpubblish of manager
        /// </summary>
        /// <returns></returns>
        public ActionResult ListProjectsUnpublishedByDepartment()
        {
            // Same mapping and descending projectId order as the published list, but read from the
            // unpublished procedure.
            var list = (from listProject in ctx.SP_GET_ALL_PROJECTS_UNPUBLISHED_OF_MANAGER_DEPARTMENT(User.Identity.Name)
                        select new SelectProject
                        {
                            projectId = listProject.PROJECT_ID,
                            typeProjectName = listProject.PROJECT_TYPE_NAME,
                            projectName = listProject.PROJECT_NAME,
                            userName = listProject.FULL_NAME,
                            userId = listProject.user_student_id,
                            userEmail = listProject.EMAIL,
                            statusname = listProject.STATUS_NAME,
                            code = listProject.CODE
                        }).OrderByDescending(m => m.projectId).ToList();
            var listComment = ctx.SP_COUNT_COMMENT().ToList();
            ViewBag.listComment = listComment;
            viewModelSearch.list = list;
            Session["list"] = viewModelSearch.list;
            return View(viewModelSearch);
        }
        /// <summary>
        /// Search project unpublished of manager
        /// </summary>
        /// <param name="spbl"></param>
        /// <returns></returns>

        public ActionResult SearchProjectUnpublishedByDepartment(SearchProjectModel spbl)
        {
            USER user = userManagement.GetByEmail(User.Identity.Name);
            if (spbl.searchNameProject == null)
                spbl.searchNameProject = "";
            if (spbl.searchStatusProject == null)
                spbl.searchStatusProject = "";
            if (spbl.searchStudentName == null)
                spbl.searchStudentName = "";
            // Same null-to-empty filter handling and email lookup as the published search, against
            // the unpublished procedure.
            viewModelSearch.list = (from listProject in ctx.SP_SEARCH_PROJECT_UNPUBLISHED_OF_MANAGER(user.EMAIL, spbl.searchNameProject, spbl.searchStatusProject, spbl.searchStudentName)
                                    select new SelectProject
                                    {
                                        projectId = listProject.PROJECT_ID,
                                        typeProjectName = listProject.PROJECT_TYPE_NAME,
                                        projectName = listProject.PROJECT_NAME,
                                        userName = listProject.FULL_NAME,
                                        userEmail = listProject.EMAIL,
                                        statusname = listProject.STATUS_NAME,
                                        code = listProject.CODE
                                    }).ToList();
            var listComment = ctx.SP_COUNT_COMMENT().ToList();
            ViewBag.listComment = listComment;
            Session["list"] = viewModelSearch.list;
            return PartialView("SearchProjectUnpublishedByDepartment", viewModelSearch.list);
        }
        #endregion

        #region delete project
        /// <summary>
        /// Duration 0 keeps this page out of the output cache, so each request reads the project
        /// status again.
        /// </summary>
        [OutputCache(Duration = 0)]
        public ActionResult Delete(int? id)
        {
            // Any exception while loading the project or reading its status is caught and
            // redirects to the General controller's CantDelete page, not to this controller's
            // view.
            try
            {
                //nếu không tồn tại sẽ trả về trang Errol
                if (id == null)
                {
                    return View("ErrorNullID");
                }
                //find project theo ID
                PROJECT project = proManagement.GetById(id.Value);
                //kiem tra status co phai ko xuat ban moi cho nhap vao
                int? statusId = project.STATUS_ID;
                // Only status 1 opens the delete confirmation; any other status, such as 3, shows
                // CantDelete.
                if (statusId == 1)
                {
                    var viewModel = new SelectProject()
                    {
                        projectId = project.PROJECT_ID,
                        projectName = project.PROJECT_NAME
                    };
                    return View("Delete", viewModel);
                }
                //nguoc lai, chuyen den trang ko the xoa dc
                else
                {
                    return View("CantDelete");
                }
            }
            catch
            {
                //khi bi loi khac, chuyen den trang ko the xoa dc
                return RedirectToAction("CantDelete", "General");
            }
        }
        //ajax object
        //ajax cho ham delete
        [OutputCache(Duration = 0)]
        [HttpPost]
        public ActionResult Delete(int id)
        {
            // Any exception from the lookup or the delete shows ErrorDeleteNonProject; on success
            // the browser goes to the unpublished list.
            try
            {
                //tim project theo id
                PROJECT project = proManagement.GetById(id);
                //xoa du lieu
                proManagement.Delete(id);
                var listSearch = proManagement.GetAll();
                return RedirectToAction("ListProjectsUnpublishedByDepartment");
            }
            catch
            {
                return View("ErrorDeleteNonProject");
            }
        }
        #endregion

        #region Publish
        [OutputCache(Duration = 0)]
        public ActionResult Published(int? id)
        {
            // A null id shows ErrorNullID; other exceptions redirect to the General controller's
            // CantEditStatusProject page.
            try
            {
                //neu tim ko thay thi tra ve trang error
                if (id == null)
                {
                    return View("ErrorNullID");
                }
                PROJECT project = proManagement.GetById(id.Value);
                // Only status 3 opens the Published confirmation; other statuses show
                // CantEditStatusProject.
                int? statusId = project.STATUS_ID;
                //tra ve trang Published
                if (statusId == 3)
                {
                    var viewModel = new SelectProject()
                    {
                        projectId = project.PROJECT_ID,
                        projectName = project.PROJECT_NAME
                    };
                    return View("Published", viewModel);
                }
                else
                {
                    return View("CantEditStatusProject");
                }
            }
            catch
            {
                return RedirectToAction("CantEditStatusProject", "General");
            }
        }
        //ajax function
        //Ajax cho ham Published
        [HttpPost]
        [OutputCache(Duration = 0)]
        public ActionResult Published(int id)
        {
            try
            {
                // EditStatus sets the status to 1 and the browser returns to the unpublished list;
                // any exception shows ErrorEditNonProject.
                PROJECT project = proManagement.GetById(id);
                //UPDATE gia tri STATUS
                proManagement.EditStatus(id, 1);
                var listSearch = proManagement.GetAll();
                return RedirectToAction("ListProjectsUnpublishedByDepartment");
            }
            catch
            {
                return View("ErrorEditNonProject");
            }
        }
        #endregion

        #region Unpublished
        [OutputCache(Duration = 0)]
        public ActionResult Unpublished(int? id)
        {
            // Unlike Published and Delete, this GET checks no status: any project that loads gets
            // the Unpublished confirmation.
            try
            {
                if (id == null)
                {
                    return View("ErrorNullID");
                }
                PROJECT project = proManagement.GetById(id.Value);
                var viewModel = new SelectProject()
                {
                    projectId = project.PROJECT_ID,
                    projectName = project.PROJECT_NAME
                };
                return View("Unpublished", viewModel);
            }
            catch
            {
                return RedirectToAction("CantEditStatusProject", "General");
            }
        }

        //ajax function
        //Ajax cho ham Unpublished
        [HttpPost]
        [OutputCache(Duration = 0)]
        public ActionResult Unpublished(int id)
        {
            try
            {
                // EditStatus sets the status to 0 and the browser returns to the published list,
                // the reverse direction of Published.
                PROJECT project = proManagement.GetById(id);
                //update STATUS
                proManagement.EditStatus(id, 0);
                var listSearch = proManagement.GetAll();
                return RedirectToAction("ListProjectsByDepartment");
            }
            catch
            {
                return View("ErrorEditNonProject");
            }
        }
        #endregion

        #region detail comment
        public ActionResult GetData()
        {
            // The project id comes from Session["id"], which only PostCommentFunction sets; if it
            // has not run in this session, Session["id"] is null and ToString throws.
            int id = int.Parse(Session["id"].ToString());
            var list = ctx.SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_TEST(id);
            // AllowGet is required because MVC refuses to send JSON in reply to a GET request by
            // default.
            return Json(list, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Detail of comment
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [OutputCache(Duration = 0)]
        public ActionResult PostCommentFunction(int id)
        {
            // The id is stored in Session because GetData and PostComment take no project id and
            // read it from there.
            Session["id"] = id;
            var listcmt = new CommentViewManagerModel
            {
                listListComment = new System.Collections.Generic.List<ListComment>(),
                postCommentModel = new PostCommentModel(),
                detaisProject = new DetailsInformation()
            };
            var data = ctx.SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_TEST(id);
            // SingleOrDefault throws if the procedure returns more than one row; with no row
            // dataDetails is null and the copying below throws. DATE_UPLOAD.Value throws when the
            // upload date is null.
            var dataDetails = (from detail in ctx.SP_GET_ALL_PROJECT_FOR_COMMENT_FUNCTION_TEST(id)
                               select new DetailsInformation
                               {
                                   projectType = detail.PROJECT_TYPE_NAME,
                                   projectName = detail.PROJECT_NAME,
                                   teamName = detail.TEAM_NAME,
                                   abstractProject = detail.PROJECT_ABSTRACT,
                                   code = detail.CODE,
                                   status = detail.STATUS_NAME,
                                   uploadDate = detail.DATE_UPLOAD.Value,
                                   uploadFile = detail.UPLOAD_FILE
                               }).SingleOrDefault();
            // Each comment row is copied into a ListComment; COMMENT_TIME.Value throws
            // InvalidOperationException for a row with a null time.
            foreach (var row in data)
            {
                var comment = new ListComment();

                comment.commentContent = row.COMMENT_CONTENT;
                comment.commentTime = row.COMMENT_TIME.Value;
                comment.email = row.EMAIL;
                listcmt.listListComment.Add(comment);
            }
            // Values are copied field by field into the DetailsInformation created in the model
            // initializer, not by replacing it.
            listcmt.detaisProject.projectType = dataDetails.projectType;
            listcmt.detaisProject.projectName = dataDetails.projectName;
            listcmt.detaisProject.teamName = dataDetails.teamName;
            listcmt.detaisProject.abstractProject = dataDetails.abstractProject;
            listcmt.detaisProject.code = dataDetails.code;
            listcmt.detaisProject.status = dataDetails.status;
            listcmt.detaisProject.uploadFile = dataDetails.uploadFile;
            listcmt.detaisProject.uploadDate = dataDetails.uploadDate;

            return View("PostCommentFunction", listcmt);
        }
        /// <summary>
        /// post comment
        /// </summary>
        /// <param name="pcm"></param>
        /// <returns></returns>
        public ActionResult PostComment(PostCommentModel pcm)
        {
            // Same Session-based project id as GetData, so PostCommentFunction must have run
            // first.
            int id = int.Parse(Session["id"].ToString());
            // The else covers the whole try/catch: an invalid model sets status 0 and skips the
            // insert, while a valid one inserts and sets 1, or 0 if anything throws. In every case
            // the comment list below is rebuilt.
            if (!ModelState.IsValid) ViewBag.status = 0; else
            try
            {
                USER user = userManagement.GetByEmail(User.Identity.Name);
                COMMENT comment = new COMMENT();
                comment.PROJECT_ID = id;
                comment.USER_ID = user.USER_ID;
                comment.COMMENT_CONTENT = pcm.commentContent;
                // The time comes from the server clock via DateTime.Now, in server local time.
                comment.COMMENT_TIME = DateTime.Now;

                ctx.COMMENTs.InsertOnSubmit(comment);
                // SubmitChanges writes the COMMENT at once, so the reload below already includes
                // it.
                ctx.SubmitChanges();
                ViewBag.status = 1;
            }
            catch
            {
                ViewBag.status = 0;
            }
            var listcmt = new CommentViewManagerModel
            {
                listListComment = new System.Collections.Generic.List<ListComment>(),
                postCommentModel = new PostCommentModel(),
                detaisProject = new DetailsInformation()
            };
            // Comments and details are re-read after the insert so the returned list shows the new
            // comment.
            var data = ctx.SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_TEST(id);
            var dataDetails = (from detail in ctx.SP_GET_ALL_PROJECT_FOR_COMMENT_FUNCTION_TEST(id)
                               select new DetailsInformation
                               {
                                   projectType = detail.PROJECT_TYPE_NAME,
                                   projectName = detail.PROJECT_NAME,
                                   teamName = detail.TEAM_NAME,
                                   abstractProject = detail.PROJECT_ABSTRACT,
                                   code = detail.CODE,
                                   status = detail.STATUS_NAME,
                                   uploadFile = detail.UPLOAD_FILE,
                                   uploadDate = detail.DATE_UPLOAD.Value
                               }).SingleOrDefault();
            foreach (var row in data)
            {
                var comment = new ListComment();

                comment.commentContent = row.COMMENT_CONTENT;
                comment.commentTime = row.COMMENT_TIME.Value;
                comment.email = row.EMAIL;
                listcmt.listListComment.Add(comment);
            }
            listcmt.detaisProject.projectType = dataDetails.projectType;
            listcmt.detaisProject.projectName = dataDetails.projectName;
            listcmt.detaisProject.teamMember = dataDetails.teamMember;
            listcmt.detaisProject.abstractProject = dataDetails.abstractProject;
            listcmt.detaisProject.code = dataDetails.code;
            listcmt.detaisProject.status = dataDetails.status;
            listcmt.detaisProject.uploadFile = dataDetails.uploadFile;

            // Only the comment list goes to the ListComment partial; the project details copied
            // above are not part of what it receives.
            return PartialView("ListComment", listcmt.listListComment);
        }   
        #endregion

        #region check and show duplication
        /// <summary>
        /// find project and check duplication between other project 
        /// </summary>
        /// <param name="id">project id</param>
        /// <returns></returns>
        [HttpGet]
        public ActionResult CheckDuplication(int id)
        {
            // Stored first so that ShowDuplicationResult, reached by the redirect below or by a
            // later request, knows which project to show.
            Session["duplicationId"] = id;
            // A project whose CHECKED equals 1 is not compared again; the request redirects to
            // ShowDuplicationResult, which reads the stored results by the id saved above.
            PROJECT project = proManagement.GetById(id);
            // Check if this project was duplicated
            if (project.CHECKED == 1) return RedirectToAction("ShowDuplicationResult");
            else
            {
                int projectID = project.PROJECT_ID;
                // Convert.ToInt32 turns a null PROJECT_TYPE_ID into 0.
                int projectTypeID = Convert.ToInt32(project.PROJECT_TYPE_ID);
                // project's list that has equal id
                var comparingProjectList = proManagement.GetProjectByIdAndType(projectID, projectTypeID).ToList();
                // The count of projects returned by GetProjectByIdAndType sizes three parallel
                // arrays, so name[i], perOfDup[i] and duplicatedProjectList[i] line up by index.
                comparedProjectCount = comparingProjectList.Count();
                string[] name = new string[comparedProjectCount];
                string[] perOfDup = new string[comparedProjectCount];
                // Arrays are reference objects, so whatever Check writes into them is visible here
                // after the call.
                PROJECT[] duplicatedProjectList = new PROJECT[comparedProjectCount];

                //caculate percentages of duplications and update database
                proManagement.Check(id, name, perOfDup, project, comparingProjectList, duplicatedProjectList, comparedProjectCount);

                // The Select reads PROJECT_ID of every element, so each array slot must hold a
                // PROJECT by this point or the projection throws.
                var listDuplication = duplicatedProjectList.Select(a => new DuplicateProjectModel { pId = a.PROJECT_ID, projectName = a.PROJECT_NAME }).ToList();

                // Names, percentages and the raw project array go to the view through ViewBag,
                // next to the model list built above.
                ViewBag.Content = name.ToList();
                ViewBag.Percent = perOfDup.ToList();
                ViewBag.Duplicate = duplicatedProjectList;
                return View(listDuplication);
            }
        }

        /// <summary>
        /// show duplications list
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public ActionResult ShowDuplicationResult()
        {

            // The id comes from Session["duplicationId"], set by CheckDuplication; without it
            // ToString throws.
            int id = int.Parse(Session["duplicationId"].ToString());

            var dataDuplicationForView = (from list in ctx.SP_GET_DUPLICATION_RESULT_BY_PROJECT_ID(id)

                                          select new DuplicationResult
                                          {
                                              percent = Convert.ToDouble(list.PERCENT),
                                              Project2_ID = list.PROJECT_ID,
                                              Project2_Name = list.project2_name,
                                              Project1_ID = list.PROJECT1_ID,
                                              Project1_Name = list.project1_name
                                          }).ToList();
            return View(dataDuplicationForView);
        }
        #endregion

        #region Information Report
        public ActionResult Index()
        {
            return View();
        }
        /// <summary>
        /// List of reports via role
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public ActionResult ListOfReportsForManager(int role)
        {
            // The role is stored in Session for later requests; this action itself uses the
            // parameter directly.
            Session["roleId"] = role;
            // Reports for the given role, mapped to ReportModel and ordered by descending
            // reportID, newest id first.
            var list = (from a in ctx.SP_GET_ALL_REPORT_BY_ROLE(role)
                        select new ReportModel
                        {
                            projectName = a.PROJECT_NAME,
                            title = a.TITLE,
                            fullName = a.FULL_NAME,
                            userID = a.USER_ID,
                            progress = a.PROGRESS_DESCRIPTION,
                            time = a.TIME,
                            projectID = a.Project_ID,
                            reportID = a.REPORT_ID,
                            statusName = a.STATUS_NAME

                        }).OrderByDescending(m => m.reportID).ToList();
            viewModelReport.list = list;
            Session["list"] = viewModelReport.list;
            return PartialView(viewModelReport);
        }
        /// <summary>
        /// Detail of progress reports
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult ReportDetail(int id)
        {

            // First throws InvalidOperationException when the procedure returns no row for this
            // id.
            var reports = (from a in ctx.SP_GET_DETAIL_OF_REPORT_BY_ID(id) select a).First();

            var report = new ReportModel();
            report.contents = reports.CONTENTS;
            report.title = reports.TITLE;
            report.time = reports.TIME;
            report.reportID = reports.REPORT_ID;
            report.projectName = reports.PROJECT_NAME;
            report.projectID = reports.Project_ID;
            report.progress = reports.PROGRESS_DESCRIPTION;
            report.code = reports.CODE;
            report.teamName = reports.TEAM_NAME;
            report.projectAbstract = reports.PROJECT_ABSTRACT;
            report.statusName = reports.STATUS_NAME;
            report.projectType = reports.PROJECT_TYPE_NAME;
            report.userID = reports.USER_ID;

            //get team members by leader id
            var teamMembers = (from a in ctx.SP_GET_TEAM_MEMBER_BY_LEADER_ID(report.userID.Value) select a).First();
            // Team members are found by using the report's USER_ID as leader id: userID.Value
            // throws when it is null, and First throws when that leader has no row.
            report.teamMembers = teamMembers.Team_Member;

            return View(report);
        }

        #endregion

        #region Team Member
        /// <summary>
        /// IndexListTeamMembers
        /// </summary>
        /// <returns></returns>
        public ActionResult IndexListTeamMembers()
        {
            return View();
        }
        /// <summary>
        /// List team members
        /// </summary>
        /// <returns></returns>
        public ActionResult ListTeamMembers()
        {
            // ToList loads the rows into memory so TEAM_MEMBER can be edited before mapping: null
            // becomes "Empty", and other values lose their last two characters through dimData.
            var teams = ctx.SP_GET_ALL_TEAM_MEMBERS().ToList();
            foreach (var item in teams)
            {
                if (item.TEAM_MEMBER == null)
                    item.TEAM_MEMBER = "Empty";
                else
                item.TEAM_MEMBER = dimData(item.TEAM_MEMBER);
            }
            var teamMembers = (from team in teams
                                  select new TeamMembersManagerModel
                                  {
                                      lead = team.FULL_NAME,
                                      projectID = team.PROJECT_ID,
                                      typeproject = team.PROJECT_TYPE_NAME,
                                      projectName = team.PROJECT_NAME,
                                      statusProject = team.STATUS_NAME,
                                      teamMembers = team.TEAM_MEMBER

                                  }).ToList();

            return PartialView(teamMembers);
        }
        #endregion

        #region Chang member other team
        public ActionResult ChangeMemberOtherTeam()
        {
            // Two identical project queries, one per dropdown, limited to STATUS_ID 1 or 2.
            var listProject1 = from pro in ctx.PROJECTs where (pro.STATUS_ID == 1||pro.STATUS_ID==2) select new { pro.PROJECT_ID, pro.PROJECT_NAME };
            var listProject2 = from pro in ctx.PROJECTs where (pro.STATUS_ID == 1 ||pro.STATUS_ID == 2) select new { pro.PROJECT_ID, pro.PROJECT_NAME };

            // Both member dropdowns are built from a filter on USER_ID == -1 rather than from a
            // project; the Ajax actions at the end return members for a chosen project.
            var listMember1 = from c in ctx.USERs where c.USER_ID == -1 select c;

            var listMember2 = from c in ctx.USERs where c.USER_ID == -1 select c;
            ViewBag.listProjectBagA = new SelectList(listProject1, "PROJECT_ID", "PROJECT_NAME");
            ViewBag.listProjectBagB = new SelectList(listProject2, "PROJECT_ID", "PROJECT_NAME");
            ViewBag.listMemberBagA = new SelectList(listMember1, "USER_ID", "FULL_NAME");
            ViewBag.listmemberBagB = new SelectList(listMember2, "USER_ID", "FULL_NAME");

            var empty = new ChangeMembersManager();
            return PartialView("ChangeMemberOtherTeam");
        }
        [ValidateInput(false)]
        [HttpPost]
        public ActionResult ChangeMemberOtherTeam(ChangeMembersManager cm)
        {

            // LEADA is the USER that owns project cm.lead1 through PROJECT.USER_ID, and LEADB the
            // owner of cm.lead2; SingleOrDefault gives null when no project matches.
            var LEADA = (from a in ctx.USERs
                         from p in ctx.PROJECTs
                         where a.USER_ID == p.USER_ID && p.PROJECT_ID == int.Parse(cm.lead1)
                         select new
                         {
                             a.USER_ID,
                             a.FULL_NAME
                         }).SingleOrDefault();
            var LEADB = (from a in ctx.USERs
                         from p in ctx.PROJECTs
                         where a.USER_ID == p.USER_ID && p.PROJECT_ID == int.Parse(cm.lead2)
                         select new
                         {
                             a.USER_ID,
                             a.FULL_NAME
                         }).SingleOrDefault();


            var listProject1 = from pro in ctx.PROJECTs where (pro.STATUS_ID == 1||pro.STATUS_ID == 2) select new { pro.PROJECT_ID, pro.PROJECT_NAME };
            var listProject2 = from pro in ctx.PROJECTs where (pro.STATUS_ID == 1 ||pro.STATUS_ID == 2) select new { pro.PROJECT_ID, pro.PROJECT_NAME };


            var listMember1 = from c in ctx.USERs where c.USER_ID == -1 select c;

            var listMember2 = from c in ctx.USERs where c.USER_ID == -1 select c;


            ViewBag.listProjectBagA = new SelectList(listProject1, "PROJECT_ID", "PROJECT_NAME");
            ViewBag.listProjectBagB = new SelectList(listProject2, "PROJECT_ID", "PROJECT_NAME");
            ViewBag.listMemberBagA = new SelectList(listMember1, "USER_ID", "FULL_NAME");
            ViewBag.listmemberBagB = new SelectList(listMember2, "USER_ID", "FULL_NAME");


            // This parse, and the ones in the queries above, run outside the try, so a missing or
            // non-numeric id is not caught below.
            int idB = int.Parse(cm.lead2);
            // Counts TEAM_ROLE rows of project B, the team receiving the member.
            var count = ctx.TEAM_ROLEs.Where(members => members.PROJECT_ID == idB).Count();

            string mb1 = cm.memberChange1;
            string mb2 = cm.memberChange2;

            try
            {

                // Neither selected member may be the other project's leader: mb1 is compared with
                // B's leader and mb2 with A's. A null LEADA or LEADB throws here and lands in the
                // catch.
                if (mb1 == LEADB.USER_ID.ToString() || mb2 == LEADA.USER_ID.ToString())
                {

                    SetNotification("Leader is invalid", NotificationEnumeration.Warning, true);
                }
                else if (count > 3)
                {

                    // count > 3 blocks the move once project B has four or more TEAM_ROLE rows: 3
                    // rows pass, 4 rows are stopped.
                    SetNotification("Cannot more than 4 members in a team", NotificationEnumeration.Warning, true);
                }
                else
                {
                    // The procedure receives both project ids, both leader ids and only mb1; mb2
                    // is used only in the leader check above.
                    var cmtm = ctx.SP_CHANGE_MEMBER_TEAMS(int.Parse(cm.lead1),
                        int.Parse(cm.lead2),
                        LEADA.USER_ID,
                        LEADB.USER_ID,
                        int.Parse(mb1));

                    SetNotification("Change member is successful", NotificationEnumeration.Success, true);
                }


            }
            catch
            {
                // Any exception inside the try, whatever its cause, produces this same message.
                SetNotification("Change members is fail. Members are duplicated", NotificationEnumeration.Error, true);
            }
            // Every path ends in a permanent (301) redirect to ListTeamMembers; the notification
            // set above reports the outcome.
            return RedirectToActionPermanent("ListTeamMembers");
        }
        #endregion

        #region Permission Comment
        /// <summary>
        /// IndexListPermissionComment
        /// </summary>
        /// <returns></returns>
        public ActionResult IndexListPermissionComment()
        {
            return View();
        }
        /// <summary>
        /// List permission comment
        /// </summary>
        /// <returns></returns>
        [OutputCache(Duration = 0)]
        public ActionResult ListPermissionComment()
        {
            // Same in-memory trimming as ListTeamMembers: a null NAME_FACULTY becomes "Empty",
            // others lose their last two characters.
            var list = ctx.SP_GET_LIST_SET_COMMENT_BY_FACULTY().ToList();
            foreach (var item in list)
            {
                if (item.NAME_FACULTY == null)
                    item.NAME_FACULTY = "Empty";
                else
                    item.NAME_FACULTY = dimData(item.NAME_FACULTY);
            }

            var listPermission = (from listpermission in list
                                  select new PermissionCommentManagerModel
                                  {
                                      projectID = listpermission.PROJECT_ID,
                                      typeproject = listpermission.PROJECT_TYPE_NAME,
                                      projectName = listpermission.PROJECT_NAME,
                                      statusProject = listpermission.STATUS_NAME,
                                      nameFaculty = listpermission.NAME_FACULTY
                                  }).ToList();


            return PartialView(listPermission);
        }


        /// <summary>
        /// DeletePermission
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [OutputCache(Duration = 0)]
        public ActionResult DeletePermission(int? id)
        {
            // A null id, or an id with no PERMISSION_OF_COMMENT row, shows ErrorNullID; otherwise
            // the confirmation partial receives the project id in pid.
            if (id == null)
            {
                return View("ErrorNullID");
            }
            else
            {
                var permision = ctx.PERMISSION_OF_COMMENTs.Where(p => p.PROJECT_ID == id).FirstOrDefault();
                if (permision == null) return View("ErrorNullID");
                var sp = new SetRoleCommentManagerModel();
                sp.pid = permision.PROJECT_ID;
                return PartialView("DeletePermission", sp);
            }
        }
        /// <summary>
        /// DeletePermission
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [ValidateInput(false)]
        [HttpPost]
        public ActionResult DeletePermission(int id, string i)
        {
            try
            {
                // Every permission row of the project is queued for deletion and removed in one
                // SubmitChanges; failure only sets an error notification before the redirect.
                var permissions = ctx.PERMISSION_OF_COMMENTs.Where(p => p.PROJECT_ID == id);
                ctx.PERMISSION_OF_COMMENTs.DeleteAllOnSubmit(permissions);
                ctx.SubmitChanges();
            }
            catch
            {
                SetNotification("Delete permission is fail", NotificationEnumeration.Error, true);
            }
            return RedirectToActionPermanent("ListPermissionComment");
        }
        /// <summary>
        /// SetPermissionComment
        /// </summary>
        /// <returns></returns>
        [OutputCache(Duration = 0)]
        public ActionResult SetPermissionComment()
        {
            // Approved projects feed a single-select list and faculties a multi-select list.
            var listProject = ctx.SP_GET_ALL_PROJECT_APPROVED();
            ViewBag.listProjectApprovedBag = new SelectList(listProject, "PROJECT_ID", "PROJECT_NAME");
            var listFaculty = ctx.SP_GET_ALL_FACULTY_TO_COMMENT();
            ViewBag.listFacultyBag = new MultiSelectList(listFaculty, "USER_ID", "FULL_NAME");
            var query = new SetRoleCommentManagerModel();
            return PartialView(query);
        }
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult SetPermissionComment(SetRoleCommentManagerModel src)
        {
            // The dropdowns are rebuilt before the ModelState check because an invalid post
            // re-renders the form with View(src); passing SelectedItemId keeps the chosen
            // faculties selected.
            var listProject = ctx.SP_GET_ALL_PROJECT_APPROVED();
            ViewBag.listProjectApprovedBag = new SelectList(listProject, "PROJECT_ID", "PROJECT_NAME");
            var listFaculty = ctx.SP_GET_ALL_FACULTY_TO_COMMENT();
            ViewBag.listFacultyBag = new MultiSelectList(listFaculty, "USER_ID", "FULL_NAME", src.SelectedItemId);
            var selecteditem = src.SelectedItemId;
            if (!ModelState.IsValid)
            {

                return View(src);
            }
            else
            {
                try
                {
                    // src.projectName holds a project id here, since it is compared with
                    // PROJECT_ID and stored in it.
                    int permissionCount = ctx.PERMISSION_OF_COMMENTs.Where(c => c.PROJECT_ID == src.projectName).Count();

                    // At most three faculties per project, counting rows already stored: 2
                    // existing + 2 selected = 4 > 3 warns and inserts nothing, while 1 + 2 = 3
                    // passes.
                    if ((permissionCount + selecteditem.Count()) > 3)
                    {
                        ViewBag.warning = "The number of faculties cannot more than three";
                        SetNotification("The number of faculties cannot more than three", NotificationEnumeration.Warning, true);
                    }
                    else
                    {
                        // Each permission is committed by its own SubmitChanges, so if a later
                        // insert throws, earlier ones stay saved while the failure notification is
                        // shown. A null SelectedItemId makes Count() throw into the same catch.
                        for (int count = 0; count < selecteditem.Count(); count++)
                        {
                            PERMISSION_OF_COMMENT permission = new PERMISSION_OF_COMMENT();
                            permission.PROJECT_ID = src.projectName;
                            permission.FACULTY_ID = selecteditem.ElementAt(count);

                            ctx.PERMISSION_OF_COMMENTs.InsertOnSubmit(permission);
                            ctx.SubmitChanges();
                            SetNotification("Set permission is successful", NotificationEnumeration.Success, true);
                        }
                    }
                }
                catch
                {
                    SetNotification("Set permission is failed", NotificationEnumeration.Error, true);
                }
                return RedirectToActionPermanent("ListPermissionComment");
            }
        }

        #endregion

        #region LeadAndMember
        [OutputCache(Duration = 0)]
        public ActionResult SetLeadAndMember()
        {
            // Only projects with STATUS_ID 1 are offered; the member list uses the same USER_ID ==
            // -1 filter as ChangeMemberOtherTeam.
            var pendingProjects = from pro in ctx.PROJECTs where pro.STATUS_ID == 1 select new { pro.PROJECT_ID, pro.PROJECT_NAME };
            ViewBag.listProjectPendingBag = new SelectList(pendingProjects, "PROJECT_ID", "PROJECT_NAME");
            var listStudent = from u in ctx.USERs where u.USER_ID == -1 select u;
            ViewBag.listMemberBag = new MultiSelectList(listStudent, "USER_ID", "FULL_NAME");
            var query = new SetLeadAndMemberManager();
            return PartialView("SetLeadAndMember");
        }
        [ValidateInput(false)]
        [HttpPost]
        public ActionResult SetLeadAndMember(SetLeadAndMemberManager leadMember)
        {
            // The project is read first to supply LEAD_ID; SingleOrDefault gives null for an
            // unknown pId, and the loop then throws inside the try, giving the failure
            // notification.
            var project = ctx.PROJECTs.Where(proj => proj.PROJECT_ID == leadMember.pId).SingleOrDefault();
            var pendingProjects = from pro in ctx.PROJECTs where pro.STATUS_ID == 1 select new { pro.PROJECT_ID, pro.PROJECT_NAME };
            ViewBag.listProjectPendingBag = new SelectList(pendingProjects, "PROJECT_ID", "PROJECT_NAME");
            var listStudent = from u in ctx.USERs where u.USER_ID == -1 select u;
            ViewBag.listMemberBag = new MultiSelectList(listStudent, "USER_ID", "FULL_NAME", leadMember.SelectedItemId);
            var selecteditem = leadMember.SelectedItemId;
            if (!ModelState.IsValid)
            {
                return View(leadMember);
            }
            else
            {
                try
                {
                    int count_member_in_team = ctx.TEAM_ROLEs.Where(tr => tr.PROJECT_ID == leadMember.pId).Count();

                    // At most four members per project: 3 existing + 2 selected = 5 warns and
                    // inserts nothing, while 2 + 2 = 4 passes.
                    if ((count_member_in_team + selecteditem.Count()) > 4)
                    {
                        SetNotification("The number of members cannot more than four", NotificationEnumeration.Warning, true);
                    }
                    else
                    {
                        for (int count = 0; count < selecteditem.Count(); count++)
                        {
                            TEAM_ROLE tr = new TEAM_ROLE();
                            tr.PROJECT_ID = leadMember.pId;
                            // The lead is the project's USER_ID; GetValueOrDefault stores 0 when
                            // it is null.
                            tr.LEAD_ID = project.USER_ID.GetValueOrDefault();
                            tr.MEMBER_ID = selecteditem.ElementAt(count);

                            // Each TEAM_ROLE is committed separately, so rows saved before a
                            // failing insert remain.
                            ctx.TEAM_ROLEs.InsertOnSubmit(tr);
                            ctx.SubmitChanges();
                            SetNotification("Set members is successful", NotificationEnumeration.Success, true);
                        }
                    }
                }
                catch
                {

                    SetNotification("Set members is failed", NotificationEnumeration.Error, true);
                }
                return RedirectToActionPermanent("ListTeamMembers");
            }
        }

        #endregion

        #region Change leader
        public ActionResult ChangeLeader(int id)
        {
            // SingleOrDefault returns null when the project has no leader row, and reading
            // FULL_NAME then throws; nothing here catches it.
            var leader = ctx.SP_GET_LEADER_OF_PROJECT(id).SingleOrDefault();
            ViewBag.leaderBag = leader.FULL_NAME;
            var team = ctx.SP_GET_MEMBER_BY_PROJECT_ID(id);
            ViewBag.getMembersByProjectIdBag = new SelectList(team, "USER_ID", "FULL_NAME");
            var query = new ChangeLeaderManager();
            return PartialView("ChangeLeader");
        }
        [ValidateInput(false)]
        [HttpPost]
        public ActionResult ChangeLeader(ChangeLeaderManager cl,int id)
        {
            var project = proManagement.GetById(id);
            // The leader is read before PROJECT.USER_ID changes, so leader.USER_ID below still
            // holds the previous leader.
            var leader = ctx.SP_GET_LEADER_OF_PROJECT(id).SingleOrDefault();
            ViewBag.leaderBag = leader.FULL_NAME;
            var team = ctx.SP_GET_MEMBER_BY_PROJECT_ID(id);
            ViewBag.getMembersByProjectIdBag = new SelectList(team, "USER_ID", "FULL_NAME");

            if (!ModelState.IsValid)
            {
                return View(cl);
            }
            else
            {
                // The new leader cl.mId is saved on the project through proManagement, then two
                // procedures update TEAM_ROLE: the first with the new leader, the second with the
                // previous leader's id.
                project.USER_ID = cl.mId;
                proManagement.Save(project);

                var resultCTR = ctx.SP_UPDATE_TEAM_ROLE_BY_PROJECT_ID(id, cl.mId);
                var resultCMLTR = ctx.SP_UPDATE_TEAM_ROLE_BY_PROJECT_ID_CHANGE_MEMBER(leader.USER_ID, id);
                return RedirectToActionPermanent("ListTeamMembers");
            }
        }
        /// <summary>
        /// Being public, MVC can reach this as an action. The tr argument is not read; it commits
        /// every change pending on ctx.
        /// </summary>
        public void Save(TEAM_ROLE tr)
        {
            ctx.SubmitChanges();
        }


        #endregion

        #region deleteMember
        [OutputCache(Duration = 0)]
        public ActionResult DeleteMembers(int? id)
        {

            // When no TEAM_ROLE row matches id, ErrorNullID is shown; otherwise the confirmation
            // partial gets the project id in the id field, where DeletePermission uses pid.
            var member = ctx.TEAM_ROLEs.Where(p => p.PROJECT_ID == id).FirstOrDefault();
            if (member == null) return View("ErrorNullID");
            var sp = new SetRoleCommentManagerModel();
            sp.id = member.PROJECT_ID;
            return PartialView("DeleteMembers", sp);

        }
        /// <summary>
        /// DeleteMembers
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult DeleteMembers(int id)
        {
            try
            {
                // Every TEAM_ROLE row of the project is removed in one SubmitChanges; failure only
                // sets an error notification before the redirect.
                var members = ctx.TEAM_ROLEs.Where(p => p.PROJECT_ID == id);
                ctx.TEAM_ROLEs.DeleteAllOnSubmit(members);
                ctx.SubmitChanges();
            }
            catch
            {
                SetNotification("Delete members is fail", NotificationEnumeration.Error, true);
            }
            return RedirectToActionPermanent("ListTeamMembers");
        }


        #endregion

        #region Create string when concat
        /// <summary>
        /// Drops the last two characters: "Ann, Bo, " has length 9, lastIndex 8, and Substring(0,
        /// 7) gives "Ann, Bo". A two-character string returns "", and a shorter one makes Substring
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public string dimData(string s)
        {
            string trimmed = s;
            int lastIndex = s.Length - 1;
            trimmed = trimmed.Substring(0, lastIndex - 1);
            return trimmed;
        }
        #endregion

        #region Ajax
        /// <summary>
        /// Each Ajax endpoint returns a SelectList serialized as JSON, an array of items whose
        /// Value comes from the id column and Text from the name column.
        /// </summary>
        public JsonResult GetMembersByProjectID(int id)
        {
            var result = ctx.SP_GET_MEMBER_BY_PROJECT_ID(id);
            return Json(new SelectList(result, "USER_ID", "FULL_NAME"), JsonRequestBehavior.AllowGet);
        }
        public JsonResult GetProjectsNotProjectA(int id)
        {
            var result = ctx.SP_GET_ALL_PROJECT_NOT_PROJECTA(id);
            return Json(new SelectList(result, "PROJECT_ID", "PROJECT_NAME"), JsonRequestBehavior.AllowGet);
        }
        public JsonResult GetStudentsIsNotLead(int sm)
        {
            var result = ctx.SP_GET_ALL_STUDENT_NOT_LEAD(sm);
            return Json(new SelectList(result, "USER_ID", "FULL_NAME"), JsonRequestBehavior.AllowGet);
        }

        public JsonResult GetLeaderOwnThisProject(int projectId)
        {
            // Unlike its neighbours, this returns the procedure's rows as they are, not a
            // SelectList.
            var result = ctx.SP_GET_LEADER_OF_PROJECT(projectId);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult GetFacultyNotExistFromProject(int sm)
        {
            var result = ctx.SP_GET_FULLNAME_NOT_EXIST_SET_COMMENT(sm);
            return Json(new SelectList(result, "USER_ID", "FULL_NAME"), JsonRequestBehavior.AllowGet);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // ctx is disposed only on the disposing path; the base controller is disposed either
            // way.
            if (disposing) ctx.Dispose();
            base.Dispose(disposing);
        }
    }
}
