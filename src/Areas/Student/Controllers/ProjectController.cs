/*
 * Serves the student area's project pages: creating and editing a project together with its team
 * members and objectives, listing and searching the student's own projects, published projects and
 * progress reports, uploading a project file, and filing or viewing a report. Every action
 * resolves the signed-in student with userManager.GetByEmail(User.Identity.Name), and actions that
 * touch one project compare that user's USER_ID with the project's owner before acting. Reads and
 * multi-row writes go straight through the shared LINQ to SQL context ctx, while single PROJECT
 * and REPORT rows are added or saved through the injected managers. The list and search actions
 * each store their latest result list under the same Session["list"] key, so whichever ran last
 * overwrites it.
 */
namespace SPM.Web.Areas.Student.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Web.Mvc;
    using SPM.Entities;
    using SPM.DAOs.Manager;
    using SPM.DAOs.IManager;
    using SPM.Web.Areas.Student.Models;
    using System.Web;
    using SPM.Web.Areas.Faculty.Models;
    using System.IO;
    using SPM.Web.Areas.CustomAuthorize;
    using SPM.Web.Controllers;
    using System.Data;

    /// <summary>
    /// Only requests that pass the StudentOnly filter for the Student role reach any action;
    /// controllers are built per request, so every field below, including ctx and the view models,
    /// lives for one request only.
    /// </summary>
    [StudentOnly(Roles = "Student")]
    public class ProjectController : BaseController
    {
        #region Declare
        IUserManagement userManager;
        IProjectManagement proManager;
        IReportManagement reportManagement;
        /// <summary>
        /// One data context per controller instance; queries and SubmitChanges calls across an
        /// action share its change tracking, so rows queued with InsertOnSubmit or DeleteOnSubmit
        /// are written together at the next SubmitChanges.
        /// </summary>
        SPMDataClassDataContext ctx = new SPMDataClassDataContext();
        IEnumerable<PROJECT> project;
        /// <summary>
        /// Wrapper model for the student's own project list; ListMyProjects and
        /// SearchListMyProjects replace its list before rendering.
        /// </summary>
        SearchProjectModel viewModelSearch = new SearchProjectModel()
        {
            list = new List<SelectProjectModel>()
        };
        /// <summary>
        /// Wrapper model reused from the Admin area for the published-project pages.
        /// </summary>
        SPM.Web.Areas.Admin.Models.SearchProjectModel viewModel = new SPM.Web.Areas.Admin.Models.SearchProjectModel()
        {
            list = new List<SPM.Web.Areas.Admin.Models.SelectProject>()
        };
        List<SelectProjectModel> listProject;
        /// <summary>
        /// Wrapper model reused from the Faculty area for the report list pages.
        /// </summary>
        SPM.Web.Areas.Faculty.Models.SearchReportModel viewModelReport = new SPM.Web.Areas.Faculty.Models.SearchReportModel()
        {
            list = new List<SPM.Web.Areas.Faculty.Models.ReportModel>()
        };
        #endregion

        #region Constructor
        /// <summary>
        /// Chains to the injecting constructor with the concrete manager classes, so the framework
        /// can build the controller without arguments.
        /// </summary>
        public ProjectController()
            : this(new UserManagement(), new ProjectManagement(), new ReportManagement()) { }
        /// <summary>
        /// Lets callers supply other manager implementations; the three managers are stored as
        /// given and used by every action.
        /// </summary>
        public ProjectController(IUserManagement _userManager, IProjectManagement _projectManager, IReportManagement _reportManagement)
        {
            this.userManager = _userManager;
            this.proManager = _projectManager;
            this.reportManagement = _reportManagement;
        }

        #endregion

        #region CreateNewProject
        /// <summary>
        /// Using for show create form
        /// </summary>
        [OutputCache(Duration = 0)]
        public ActionResult Create()
        {
            // Dropdown sources for project type and deadline code; the value field is the id and
            // the text field is the name or code.
            ViewBag.listType = new SelectList(ctx.PROJECT_TYPEs.Select(type => type), "PROJECT_TYPE_ID", "PROJECT_TYPE_NAME");
            ViewBag.listCode = new SelectList(ctx.DEADLINEs.Select(deadline => deadline), "DEADLINE_ID", "CODE");

            return View();
        }

        /// <summary>
        /// Using for create new project
        /// </summary>
        /// <param name="pro">Trans informations to save</param>
        /// <returns>Redirect to list project page</returns>
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Create(AddProjectStudentModel pro)
        {
            try
            {
                ViewBag.listType = new SelectList(ctx.PROJECT_TYPEs.Select(type => type), "PROJECT_TYPE_ID", "PROJECT_TYPE_NAME");
                ViewBag.listCode = new SelectList(ctx.DEADLINEs.Select(deadline => deadline), "DEADLINE_ID", "CODE");

                var user = userManager.GetByEmail(User.Identity.Name);
                var code = ctx.DEADLINEs.Where(deadline => deadline.DEADLINE_ID == pro.deadId).Select(deadline => deadline.CODE).SingleOrDefault();
                StringBuilder memberList = new StringBuilder();

                if (!ModelState.IsValid)
                {
                    // On validation failure nothing has been written yet, because the team insert
                    // comes after this check.
                    return PartialView("Create", pro);
                }

                TEAM _team = new TEAM()
                {
                    TEAM_NAME = pro.teamName
                };
                // The team is submitted on its own first so LINQ to SQL fills in the generated
                // TEAM_ID, which the member rows and the project need.
                ctx.TEAMs.InsertOnSubmit(_team);
                ctx.SubmitChanges();

                // Each email becomes one TEAM_MEMBER row; GetByEmail must find a user for every
                // address or the member line throws and the catch reports failure, leaving the
                // already submitted team row in place.
                foreach (var item in pro.memberEmail)
                {
                    var u = userManager.GetByEmail(item);
                    TEAM_MEMBER teamMember = new TEAM_MEMBER()
                    {
                        USER_ID = u.USER_ID,
                        JOINED_DATE = DateTime.Now,
                        TEAM_ID = _team.TEAM_ID
                    };
                    ctx.TEAM_MEMBERs.InsertOnSubmit(teamMember);
                    // TEAM_NAME is built from member full names, each followed by ". "; for
                    // members An and Binh it becomes "An. Binh. ".
                    memberList.Append(u.FULL_NAME).Append(". ");
                }
                ctx.SubmitChanges();

                // The new project starts with fixed status and published values, is owned by the
                // signed-in user, and takes the deadline's CODE looked up above; int.Parse throws
                // on a non-numeric projectType, which lands in the catch.
                PROJECT _project = new PROJECT()
                {
                    PROJECT_NAME = pro.projectName,
                    PROJECT_ABSTRACT = pro.projectAbstract,
                    TEAM_NAME = memberList.ToString(),
                    PROJECT_TYPE_ID = int.Parse(pro.projectType),
                    DEADLINE_ID = pro.deadId,
                    CODE = code,
                    STATUS_ID = 1,
                    USER_ID = user.USER_ID,
                    PUBLISHED_STATUS = 0,
                    DATE_UPLOAD = DateTime.Now,
                    TEAM_ID = _team.TEAM_ID
                };
                proManager.Add(_project);

                SetNotification("Create project is successful", NotificationEnumeration.Success);
            }
            catch
            {
                SetNotification("Create project is failed", NotificationEnumeration.Error);
            }

            // Success and failure both end here, with the outcome carried only by the
            // notification.
            return RedirectToAction("ListMyProjects", "Project");
        }

        #endregion

        #region EditProject
        /// <summary>
        /// Using for show update form
        /// </summary>
        /// <param name="id">Get projectId for update this project</param>
        /// <returns>Show form</returns>
        [OutputCache(Duration = 0)]
        public ActionResult Edit(int? id)
        {
            // A missing id, an unknown project and an exception while building the model all lead
            // to the same NotFound page; a project owned by someone else gets the Error404 view
            // instead.
            if (id == null)
            {
                return RedirectToAction("NotFound", "General", new { area = "Student" });
            }

            var user = userManager.GetByEmail(User.Identity.Name);
            var proById = proManager.GetById(id.Value);
            if (proById == null)
            {
                return RedirectToAction("NotFound", "General", new { area = "Student" });
            }

            if (user.USER_ID != proById.USER_ID.Value)
            {
                return View("Error404");
            }

            try
            {
                PROJECT project = proManager.GetById(id.Value);

                // The dropdowns use the listTypeBag and listCodeBag keys here, not the keys used
                // by Create.
                ViewBag.listTypeBag = new SelectList(ctx.PROJECT_TYPEs.Select(type => type), "PROJECT_TYPE_ID", "PROJECT_TYPE_NAME");
                ViewBag.listCodeBag = new SelectList(ctx.DEADLINEs.Select(dl => dl), "DEADLINE_ID", "CODE");

                EditProjectStudentModel projectModel = new EditProjectStudentModel();
                projectModel.pId = project.PROJECT_ID;
                projectModel.deadId = project.DEADLINE_ID.Value;
                projectModel.projectName = project.PROJECT_NAME;
                projectModel.projectAbstract = project.PROJECT_ABSTRACT;
                projectModel.projectType = project.PROJECT_TYPE_ID.ToString();
                
                List<string> listEmailMember = new List<string>();
                if (ViewBag.del != null)
                {
                    ViewBag.del = "Nonclick";
                }
                else
                {
                    ViewBag.del = "Doclick";
                }
                // Current team members are turned back into email addresses so the form shows the
                // same input it accepts on post.
                List<TEAM_MEMBER> listMember = ctx.TEAM_MEMBERs.Where(tm => tm.TEAM_ID == project.TEAM_ID).ToList();
                foreach (var item in listMember)
                {
                    string email = userManager.GetById(item.USER_ID.Value).EMAIL;
                    listEmailMember.Add(email);
                }
                projectModel.memberEmail = listEmailMember.ToArray();
                // Every objective is listed and flagged IsSelected = 1 when linked to this
                // project; with objectives 1, 2 and 3 and a link only to 2, just objective 2 is
                // flagged.
                var objectiveIds = ctx.OBJECTIVEs.Select(p => p.OBJECTIVE_ID).ToList();
                var projectObjectiveIds = ctx.PROJECT_OBJECTIVEs.Where(p => p.PROJECT_ID == id).Select(p => p.OBJECTIVE_ID).ToList();
                List<SelectObjectiveModel> listSelectedObj = new List<SelectObjectiveModel>();
                for (int i = 0; i < objectiveIds.Count; i++)
                {
                    // Reloads each objective by id, one query per objective, to copy its contents
                    // and type; a null OBJECTIVE_TYPE becomes 0.
                    OBJECTIVE objective = ctx.OBJECTIVEs.FirstOrDefault(p => p.OBJECTIVE_ID == objectiveIds[i]);
                    SelectObjectiveModel objectiveModel = new SelectObjectiveModel()
                    {
                        objectiveId = objective.OBJECTIVE_ID,
                        content = objective.CONTENTS,
                        type = objective.OBJECTIVE_TYPE.GetValueOrDefault()
                    };
                    if (projectObjectiveIds.Contains(objectiveIds[i]))
                    {
                        objectiveModel.IsSelected = 1;
                    }
                    listSelectedObj.Add(objectiveModel);
                }
                projectModel.listobj = listSelectedObj;
                return View(projectModel);
            }
            catch
            {
                return RedirectToAction("NotFound", "General", new { area = "Student" });
            }
        }

        /// <summary>
        /// Using for update current project
        /// </summary>
        /// <returns>Redirect to list project page</returns>
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Edit(EditProjectStudentModel projectModel)
        {
            // Dropdowns are filled before validation so the form can be re-rendered with them when
            // ModelState is invalid.
            ViewBag.listTypeBag = new SelectList(ctx.PROJECT_TYPEs.Select(type => type), "PROJECT_TYPE_ID", "PROJECT_TYPE_NAME");
            ViewBag.listCodeBag = new SelectList(ctx.DEADLINEs.Select(dl => dl), "DEADLINE_ID", "CODE");

            try
            {
                string code = ctx.DEADLINEs.Where(deadline => deadline.DEADLINE_ID == projectModel.deadId).Select(deadline => deadline.CODE).SingleOrDefault();

                if (!ModelState.IsValid)
                {
                    return View(projectModel);
                }

                // Ownership is checked again on post, since pId comes from the form and not from
                // the route.
                PROJECT project = proManager.GetById(projectModel.pId);
                if (project.USER_ID != userManager.GetByEmail(User.Identity.Name).USER_ID)
                {
                    return View("Error404");
                }

                if (ViewBag.teamMemberExist == 0)
                {
                    foreach(var item in projectModel.memberEmail){
                        var u = userManager.GetByEmail(item);
                        TEAM_MEMBER member = new TEAM_MEMBER();
                        member.USER_ID = u.USER_ID;
                        member.JOINED_DATE = DateTime.Now;
                        member.TEAM_ID = project.TEAM_ID;
                        ctx.TEAM_MEMBERs.InsertOnSubmit(member);
                    }
                }
                else
                {
                    // Existing members are deleted one by one, each followed by SubmitChanges, and
                    // then the posted emails are inserted as the new member set with JOINED_DATE
                    // reset to now.
                    List<TEAM_MEMBER> listMember = ctx.TEAM_MEMBERs.Where(tm => tm.TEAM_ID == project.TEAM_ID).ToList();
                    for (int i = 0; i < listMember.Count; i++){
                        ctx.TEAM_MEMBERs.DeleteOnSubmit(listMember[i]);
                        ctx.SubmitChanges();
                    }
                    foreach (var item in projectModel.memberEmail)
                    {
                        var u = userManager.GetByEmail(item);
                        TEAM_MEMBER member = new TEAM_MEMBER();
                        member.USER_ID = u.USER_ID;
                        member.JOINED_DATE = DateTime.Now;
                        member.TEAM_ID = project.TEAM_ID;
                        ctx.TEAM_MEMBERs.InsertOnSubmit(member);
                    }
                }
                // Member changes are saved here, before any objective work, so a later early
                // return or exception leaves them in place.
                ctx.SubmitChanges();

                var projectObjectiveIds = ctx.PROJECT_OBJECTIVEs.Where(p => p.PROJECT_ID == projectModel.pId).Select(p => p.OBJECTIVE_ID).ToList();
                // Adds a link for each posted objective id not yet linked to the project, with
                // TYPE_ID 1.
                foreach (var item in projectModel.objective)
                {
                    
                    if (!projectObjectiveIds.Contains(item))
                    {
                        PROJECT_OBJECTIVE newObj = new PROJECT_OBJECTIVE()
                        {
                            PROJECT_ID = projectModel.pId,
                            OBJECTIVE_ID = item,
                            TYPE_ID = 1
                        };
                        ctx.PROJECT_OBJECTIVEs.InsertOnSubmit(newObj);
                        ctx.SubmitChanges();
                    }
                }
                // Objectives whose OBJECTIVE_TYPE is 0 and that have no link to this project yet
                // are linked as well; Except runs against the links as they stand after the
                // previous loop.
                var missingDefaultObjectiveIds = ctx.OBJECTIVEs.Where(p => p.OBJECTIVE_TYPE == 0).Select(p => p.OBJECTIVE_ID).Except(ctx.PROJECT_OBJECTIVEs.Where(p => p.PROJECT_ID == projectModel.pId).Select(p => p.OBJECTIVE_ID)).ToList();
                foreach (var item in missingDefaultObjectiveIds)
                {
                    PROJECT_OBJECTIVE newObj = new PROJECT_OBJECTIVE()
                    {
                        PROJECT_ID = projectModel.pId,
                        OBJECTIVE_ID = item,
                        TYPE_ID = 1
                    };
                    ctx.PROJECT_OBJECTIVEs.InsertOnSubmit(newObj);
                    ctx.SubmitChanges();
                }
                // Links present now but absent from the posted ids are removed; Except runs in
                // memory after ToList, so posted ids are compared as plain values.
                var removedObjectiveIds = ctx.PROJECT_OBJECTIVEs.Where(p => p.PROJECT_ID == projectModel.pId).Select(p => p.OBJECTIVE_ID).ToList().Except(projectModel.objective).ToList();
                foreach (var item in removedObjectiveIds)
                {
                    var projectObjective = ctx.PROJECT_OBJECTIVEs.FirstOrDefault(p => p.OBJECTIVE_ID == item && p.PROJECT_ID == projectModel.pId);
                    // A link with at least one NEEDEDFILE row stops the whole post with a model
                    // error and re-renders the form; removals made earlier in this loop and every
                    // prior step stay saved, and the project fields below are not updated.
                    if (ctx.NEEDEDFILEs.Where(p => p.PROJECT_OBJECTIVE_ID == projectObjective.PROJECT_OBJECTIVE_ID).FirstOrDefault() != null)
                    {
                        ModelState.AddModelError("objective", "An objective that has files cannot be removed");
                        return PartialView("Edit", projectModel);
                    }
                    ctx.PROJECT_OBJECTIVEs.DeleteOnSubmit(projectObjective);
                    ctx.SubmitChanges();
                }
                // Copies the edited fields onto the entity loaded through proManager, with CODE
                // taken from the posted deadline, and saves it through the manager.
                project.PROJECT_ID = projectModel.pId;
                project.PROJECT_NAME = projectModel.projectName;
                project.DEADLINE_ID = projectModel.deadId;
                project.CODE = code;
                project.PROJECT_ABSTRACT = projectModel.projectAbstract;
                project.PROJECT_TYPE_ID = int.Parse(projectModel.projectType);

                proManager.Save(project);

                // The row is read again through ctx so that TEAM_NAME can be refreshed from the
                // stored procedure for the project's team and written with ctx's SubmitChanges.
                var _project = ctx.PROJECTs.Where(p => p.PROJECT_ID == projectModel.pId).FirstOrDefault();
                _project.TEAM_NAME = ctx.SP_GET_MEMBER_NAME_OF_TEAM(_project.TEAM_ID);
                ctx.SubmitChanges();

                SetNotification("Edit project is successful", NotificationEnumeration.Success);
            }
            catch
            {
                SetNotification("Edit project is failed", NotificationEnumeration.Error);
            }

            return RedirectToAction("ListMyProjects", "Project");
        }

        #endregion

        #region Functions
        /// <summary>
        /// Show all current project of logged student
        /// </summary>
        /// <returns>Project list view</returns>
        public ActionResult ListMyProjects()
        {
            var user = userManager.GetByEmail(User.Identity.Name);

            // The stored procedure returns the student's projects, which are mapped to list items
            // and sorted by projectId, highest first; a null PUBLISHED_STATUS becomes 0.
            List<SelectProjectModel> viewModelSearch = ctx.SP_GET_PROJECT_BY_USER_ID_STUDENT(user.USER_ID)
                        .Select(inforPro => new SelectProjectModel()
                        {
                            projectId = inforPro.PROJECT_ID,
                            statusName = inforPro.STATUS_NAME,
                            projectType = inforPro.PROJECT_TYPE_NAME,
                            projectName = inforPro.PROJECT_NAME,
                            projectAbstract = inforPro.PROJECT_ABSTRACT,
                            uploadFile = inforPro.UPLOAD_FILE,
                            mentorId = inforPro.mentorId,
                            mentorName = inforPro.mentorName,
                            code = inforPro.CODE,
                            publishdedStatus = inforPro.PUBLISHED_STATUS.GetValueOrDefault()
                        }).OrderByDescending(m => m.projectId).ToList();

            // Comment counts for all projects are passed through ViewBag for the view to match
            // against the listed projects.
            var listComment = ctx.SP_COUNT_COMMENT().ToList();
            ViewBag.listComment = listComment;

            this.viewModelSearch.list = viewModelSearch;
            // The list is kept in session under the shared "list" key for later requests.
            Session["list"] = this.viewModelSearch.list;

            return View(this.viewModelSearch);
        }

        /// <summary>
        /// Show all project of logged student by parameter
        /// </summary>
        /// <param name="spmd">Parameter for search (projectName, statusName, mentorName)</param>
        public ActionResult SearchListMyProjects(SearchProjectModel spmd)
        {
            var user = userManager.GetByEmail(User.Identity.Name);
            // Null search fields become empty strings before reaching the stored procedure, so an
            // omitted filter is passed as "".
            if (spmd.searchProjectName == null) spmd.searchProjectName = "";
            if (spmd.searchProjectStatus == null) spmd.searchProjectStatus = "";
            if (spmd.searchMentor == null) spmd.searchMentor = "";
            
            viewModelSearch.list = ctx.SP_SEARCH_MY_PROJECT_OF_STU(user.USER_ID, spmd.searchProjectName, spmd.searchProjectStatus, spmd.searchMentor)
                                    .Select(inforPro => new SelectProjectModel()
                                    {
                                        projectId = inforPro.PROJECT_ID,
                                        statusName = inforPro.STATUS_NAME,
                                        projectType = inforPro.PROJECT_TYPE_NAME,
                                        projectName = inforPro.PROJECT_NAME,
                                        projectAbstract = inforPro.PROJECT_ABSTRACT,
                                        uploadFile = inforPro.UPLOAD_FILE,
                                        mentorId = inforPro.mentorId,
                                        mentorName = inforPro.mentorName,
                                        code = inforPro.CODE,
                                        publishdedStatus = inforPro.PUBLISHED_STATUS.GetValueOrDefault()
                                    }).OrderByDescending(m => m.projectId).ToList();

            var listComment = ctx.SP_COUNT_COMMENT().ToList();
            ViewBag.listComment = listComment;

            Session["list"] = this.viewModelSearch.list;

            // Returns the list alone in a partial view, not the wrapper model used by
            // ListMyProjects.
            return PartialView("SearchListMyProjects", viewModelSearch.list);
        }

        /// <summary>
        /// Use for dispaly information of the choossen project and post comment for teacher (action by student)
        /// </summary>
        /// <param name="id">Project id to show detail of project</param>
        [OutputCache(Duration = 0)]
        public ActionResult PostCommentFunction(int id)
        {
            var user = userManager.GetByEmail(User.Identity.Name);
            var pro = proManager.GetById(id);
            // Only the project's owner may view it; anyone else gets the Error404 view.
            if (user.USER_ID != pro.USER_ID.Value)
            {
                return View("Error404");
            }
            else
            {
                CommentViewModelForStudent viewModel = new CommentViewModelForStudent()
                {
                    listListComment = new List<SPM.Web.Areas.Admin.Models.ListComment>(),
                    detaisProject = new SPM.Web.Areas.Admin.Models.DetailsInformation()
                };
                var listComment = ctx.SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_TEST(id);
                // The detail procedure is expected to return at most one row; SingleOrDefault
                // throws if it returns more.
                var detailspro = ctx.SP_GET_ALL_PROJECT_FOR_COMMENT_FUNCTION_TEST(id)
                      .Select(ki => new SPM.Web.Areas.Admin.Models.DetailsInformation()
                      {
                          projectType = ki.PROJECT_TYPE_NAME,
                          projectName = ki.PROJECT_NAME,
                          teamName = ki.TEAM_NAME,
                          abstractProject = ki.PROJECT_ABSTRACT,
                          code = ki.CODE,
                          status = ki.STATUS_NAME,
                          uploadDate = ki.DATE_UPLOAD.Value,
                          uploadFile = ki.UPLOAD_FILE
                      })
                      .SingleOrDefault();

                // Comment rows are copied into the view model in the order the procedure returns
                // them.
                foreach (var item in listComment)
                {
                    SPM.Web.Areas.Admin.Models.ListComment comment = new SPM.Web.Areas.Admin.Models.ListComment();
                    comment.commentContent = item.COMMENT_CONTENT;
                    comment.commentTime = item.COMMENT_TIME.Value;
                    comment.email = item.EMAIL;
                    viewModel.listListComment.Add(comment);
                }

                // Detail fields are copied one by one into the model's own DetailsInformation
                // instance.
                viewModel.detaisProject.projectType = detailspro.projectType;
                viewModel.detaisProject.projectName = detailspro.projectName;
                viewModel.detaisProject.teamName = detailspro.teamName;
                viewModel.detaisProject.abstractProject = detailspro.abstractProject;
                viewModel.detaisProject.code = detailspro.code;
                viewModel.detaisProject.status = detailspro.status;
                viewModel.detaisProject.uploadFile = detailspro.uploadFile;
                viewModel.detaisProject.uploadDate = detailspro.uploadDate;

                return View("PostCommentFunction", viewModel);
            }
        }

        /// <summary>
        /// Use for dispaly information of the choossen project and post comment for teacher (action by student)
        /// </summary>
        /// <param name="file">File to upload from student</param>
        /// <param name="id">Project id to show detail of project</param>
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult PostCommentFunction(HttpPostedFileBase file, int id)
        {
            var pro = proManager.GetById(id);
            if (userManager.GetByEmail(User.Identity.Name).USER_ID != pro.USER_ID.Value)
            {
                return View("Error404");
            }
            #region Upload File
            // A missing file only sets an error notification; the page is still rebuilt and shown
            // below.
            if (file == null)
            {
                SetNotification("Please chose file to upload", NotificationEnumeration.Error);
            }
            else
            {
                // The stored name is prefixed with the whole seconds elapsed since a fixed UTC
                // reference instant, in brackets; after 100 seconds an upload of report.pdf is
                // stored as [100]report.pdf.
                TimeSpan t = DateTime.UtcNow - new DateTime(2013, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
                int secondsSinceEpoch = (int)t.TotalSeconds;
                // Path.GetFileName keeps only the file name part of what the browser sent,
                // dropping any directory part.
                string fileName = "[" + secondsSinceEpoch + "]" + Path.GetFileName(file.FileName);
                string[] arr = { "%", "#", "@", "/", "&" };
                // A name containing any of the five listed characters is refused with a
                // notification and nothing is saved.
                if (arr.Any(fileName.Contains)) SetNotification("File Name do not allow special characters.", NotificationEnumeration.Error);
                else
                {
                    try
                    {
                        var path = Path.Combine(Server.MapPath("~/Upload_File/"), fileName);
                        var nameFile = fileName;
                        string oldFileName = pro.UPLOAD_FILE;
                        // The project's previous file, if one is recorded and still on disk, is
                        // deleted before the new file is written, so the project keeps one stored
                        // file.
                        if (oldFileName != null)
                        {
                            string oldFilePath = Path.Combine(Server.MapPath("~/Upload_File/"), oldFileName);
                            if (System.IO.File.Exists(oldFilePath))
                            {
                                System.IO.File.Delete(oldFilePath);
                            }
                        }
                        file.SaveAs(path);

                        // The project then records the new file name and upload time; an exception
                        // anywhere in this block only sets the "Check file again" notification.
                        pro.UPLOAD_FILE = nameFile;
                        pro.DATE_UPLOAD = DateTime.Now;
                        proManager.Save(pro);

                        SetNotification("Upload successful", NotificationEnumeration.Success);
                    }
                    catch
                    {
                        SetNotification("Check file again", NotificationEnumeration.Error);
                    }
                }
            }
            #endregion

            // After any upload outcome the page is rebuilt exactly as the GET action does, so it
            // shows the stored file name as it stands now.
            CommentViewModelForStudent viewModel = new CommentViewModelForStudent()
            {
                listListComment = new List<SPM.Web.Areas.Admin.Models.ListComment>(),
                detaisProject = new SPM.Web.Areas.Admin.Models.DetailsInformation()
            };
            var listComment = ctx.SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_TEST(id);
            var detailspro = ctx.SP_GET_ALL_PROJECT_FOR_COMMENT_FUNCTION_TEST(id)
                  .Select(ki => new SPM.Web.Areas.Admin.Models.DetailsInformation()
                  {
                      projectType = ki.PROJECT_TYPE_NAME,
                      projectName = ki.PROJECT_NAME,
                      teamName = ki.TEAM_NAME,
                      abstractProject = ki.PROJECT_ABSTRACT,
                      code = ki.CODE,
                      status = ki.STATUS_NAME,
                      uploadFile = ki.UPLOAD_FILE,
                      uploadDate = ki.DATE_UPLOAD.Value
                  })
                  .SingleOrDefault();

            foreach (var item in listComment)
            {
                SPM.Web.Areas.Admin.Models.ListComment comment = new SPM.Web.Areas.Admin.Models.ListComment();
                comment.commentContent = item.COMMENT_CONTENT;
                comment.commentTime = item.COMMENT_TIME.Value;
                comment.email = item.EMAIL;
                viewModel.listListComment.Add(comment);
            }

            viewModel.detaisProject.projectType = detailspro.projectType;
            viewModel.detaisProject.projectName = detailspro.projectName;
            viewModel.detaisProject.teamName = detailspro.teamName;
            viewModel.detaisProject.abstractProject = detailspro.abstractProject;
            viewModel.detaisProject.code = detailspro.code;
            viewModel.detaisProject.status = detailspro.status;
            viewModel.detaisProject.uploadFile = detailspro.uploadFile;
            viewModel.detaisProject.uploadDate = detailspro.uploadDate;

            return View("PostCommentFunction", viewModel);
        }

        /// <summary>
        /// Show all published projects
        /// </summary>
        /// <returns>Published project list view</returns>
        public ActionResult PublishedProject()
        {
            // Lists every published project from the stored procedure, sorted by projectId with
            // the highest first; this page is not limited to the student's own projects.
            List<SPM.Web.Areas.Admin.Models.SelectProject> viewModel = ctx.SP_GET_ALL_PROJECT_PUBLISH()
                            .Select(listProject => new SPM.Web.Areas.Admin.Models.SelectProject()
                            {
                                projectId = listProject.PROJECT_ID,
                                typeProjectName = listProject.PROJECT_TYPE_NAME,
                                projectName = listProject.PROJECT_NAME,
                                userId = listProject.USER_ID,
                                userName = listProject.FULL_NAME,
                                userEmail = listProject.EMAIL,
                                statusname = listProject.STATUS_NAME,
                                code = listProject.CODE
                            }).OrderByDescending(m => m.projectId).ToList();
            var listComment = ctx.SP_COUNT_COMMENT().ToList();
            ViewBag.listComment = listComment;

            this.viewModel.list = viewModel;

            Session["list"] = this.viewModel.list;

            return View(this.viewModel);

        }

        /// <summary>
        /// Show all current project publish by parameter
        /// </summary>
        /// <param name="spbl">Parameter for search (projectName, studenName, statusName)</param>
        /// <returns>Partial view of the found projects</returns>
        public ActionResult SearchProjectPublish(SPM.Web.Areas.Admin.Models.SearchProjectModel spbl)
        {
            // Null filters become empty strings, as in the other search actions.
            if (spbl.searchNameProject == null) spbl.searchNameProject = "";
            if (spbl.searchStatusProject == null) spbl.searchStatusProject = "";
            if (spbl.searchStudentName == null) spbl.searchStudentName = "";

            viewModel.list = ctx.SP_SEARCH_PROJECT_PUBLISHED(spbl.searchNameProject, spbl.searchStatusProject, spbl.searchStudentName)
                             .Select(listProject => new SPM.Web.Areas.Admin.Models.SelectProject()
                             {
                                 projectId = listProject.PROJECT_ID,
                                 typeProjectName = listProject.PROJECT_TYPE_NAME,
                                 projectName = listProject.PROJECT_NAME,
                                 userName = listProject.FULL_NAME,
                                 userId = listProject.USER_ID,
                                 userEmail = listProject.EMAIL,
                                 statusname = listProject.STATUS_NAME,
                                 code = listProject.code
                             }).OrderByDescending(m => m.projectId).ToList();
            var listComment = ctx.SP_COUNT_COMMENT().ToList();
            ViewBag.listComment = listComment;

            Session["list"] = this.viewModel.list;

            return PartialView("SearchProjectPublish", viewModel.list);
        }

        /// <summary>
        /// Show all current reports
        /// </summary>
        /// <returns>Report list view</returns>
        public ActionResult ListOfReports()
        {
            // Reports are fetched for the signed-in user's email and sorted by reportID with the
            // highest first.
            var list = ctx.SP_GET_ALL_REPORT_BY_EMAIL(User.Identity.Name)
            .Select(report => new SPM.Web.Areas.Faculty.Models.ReportModel()
            {
                projectName = report.PROJECT_NAME,
                title = report.TITLE,
                fullName = report.FULL_NAME,
                progress = report.PROGRESS_DESCRIPTION,
                time = report.TIME,
                projectID = report.Project_ID,
                reportID = report.REPORT_ID,
                statusName = report.STATUS_NAME,
                email = report.EMAIL
            }).OrderByDescending(m => m.reportID).ToList();
            var listComment = ctx.SP_COUNT_COMMENT().ToList();
            ViewBag.listComment = listComment;

            viewModelReport.list = list;

            Session["list"] = this.viewModelReport.list;

            return View(viewModelReport);
        }

        /// <summary>
        /// Show all report by parameter
        /// </summary>
        /// <param name="srm">Parameter for search (projectName, progress, statusName)</param>
        /// <returns>Partial view of the found reports</returns>
        public ActionResult SearchListOfReports(SearchReportModel srm)
        {
            // The email passed to the search procedure comes from the user record found by the
            // sign-in name.
            var user = userManager.GetByEmail(User.Identity.Name);

            if (srm.searchProjectName == null) srm.searchProjectName = "";
            if (srm.searchStatus == null) srm.searchStatus = "";
            if (srm.searchProgress == null) srm.searchProgress = "";

            viewModelReport.list = ctx.SP_SEARCH_REPORT_OF_STU(user.EMAIL, srm.searchProjectName, srm.searchStatus, srm.searchProgress)
                                 .Select(report => new SPM.Web.Areas.Faculty.Models.ReportModel()
                                 {
                                     projectName = report.PROJECT_NAME,
                                     title = report.TITLE,
                                     fullName = report.FULL_NAME,
                                     progress = report.PROGRESS_DESCRIPTION,
                                     time = report.TIME,
                                     projectID = report.Project_ID,
                                     reportID = report.REPORT_ID,
                                     statusName = report.STATUS_NAME,
                                     email = report.EMAIL
                                 }).OrderByDescending(m => m.reportID).ToList();
            var listComment = ctx.SP_COUNT_COMMENT().ToList();
            ViewBag.listComment = listComment;

            Session["list"] = this.viewModelReport.list;

            return PartialView("SearchListOfReports", viewModelReport.list);
        }

        /// <summary>
        /// Use for student send report for teacher
        /// </summary>
        [HttpGet]
        public ActionResult ReportProjectProgress()
        {
            // The project dropdown holds only the projects the procedure returns for the signed-in
            // student's email.
            var ListProject = from pro in ctx.SP_GET_ALL_PROJECT_BY_STUDENT_EMAIL(User.Identity.Name)
                              select pro;
            ViewBag.ListProject = new SelectList(ListProject, "PROJECT_ID", "PROJECT_NAME");
            ViewBag.ListProgress = new SelectList(ctx.SP_GET_ALL_PROGRESS(), "PROGRESS_ID", "PROGRESS_DESCRIPTION");
            return View();
        }

        /// <summary>
        /// Use for student send report for teacher
        /// </summary>
        /// <param name="report">Trans information of report</param>
        [HttpPost]
        public ActionResult ReportProjectProgress(SPM.Web.Areas.Faculty.Models.ReportModel report)
        {
            var user = userManager.GetByEmail(User.Identity.Name);
            // The posted projectID must be among the student's own projects; otherwise the
            // Error404 view is shown and no report is stored.
            if (!ctx.SP_GET_ALL_PROJECT_BY_STUDENT_EMAIL(User.Identity.Name).Any(p => p.PROJECT_ID == report.projectID))
            {
                return View("Error404");
            }
            REPORT rp = new REPORT();
            rp.USER_ID = user.USER_ID;
            rp.PROJECT_ID = report.projectID;
            rp.TITLE = report.title;
            rp.CONTENTS = report.contents;
            // TIME keeps only the date, with the time of day set to midnight.
            rp.TIME = DateTime.Now.Date;
            rp.PROGRESS_ID = report.progressID;
            reportManagement.Add(rp);
            // After saving through reportManagement the browser is sent to the report list.
            return RedirectToAction("ListOfReports");
        }

        public ActionResult ReportDetail(int id)
        {
            // Any row from the permission procedure grants access; an empty result shows
            // NonPermissionForReport.
            var permissions = ctx.SP_CHECK_PERMISSION_FOR_REPORT(User.Identity.Name, id).ToList();
            
            if (permissions.Count == 0) return View("NonPermissionForReport");
            else
            {
                // First throws if the detail procedure returns no row for this id.
                var reportDetail = ctx.SP_GET_DETAIL_OF_REPORT_BY_ID(id).First();

                ReportModel repDetail = new ReportModel();

                repDetail.contents = reportDetail.CONTENTS;
                repDetail.title = reportDetail.TITLE;
                repDetail.time = reportDetail.TIME;
                repDetail.reportID = reportDetail.REPORT_ID;
                repDetail.projectName = reportDetail.PROJECT_NAME;
                repDetail.projectID = reportDetail.Project_ID;
                repDetail.progress = reportDetail.PROGRESS_DESCRIPTION;
                repDetail.code = reportDetail.CODE;
                repDetail.teamName = reportDetail.TEAM_NAME;
                repDetail.projectAbstract = reportDetail.PROJECT_ABSTRACT;
                repDetail.statusName = reportDetail.STATUS_NAME;
                repDetail.projectType = reportDetail.PROJECT_TYPE_NAME;
                repDetail.userID = reportDetail.USER_ID;

                // Team members come from the first row the procedure returns for the report's
                // USER_ID; userID.Value throws if that id is null.
                var tMember = ctx.SP_GET_TEAM_MEMBER_BY_LEADER_ID(repDetail.userID.Value).First();
                repDetail.teamMembers = tMember.Team_Member;

                return View(repDetail);
            }
        }

        #endregion
    }
}
