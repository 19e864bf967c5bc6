/*
 * Admin-area MVC controller for managing student project teams, leaders, faculty comment
 * permissions, project status, duplication checks and progress reports. Most actions read or write
 * through the LINQ to SQL context ctx, by stored procedures or table queries, while project
 * lookup, save, delete, status change and duplication checking go through the injected
 * IProjectManagement. Dropdowns are built as SelectList objects, put in ViewBag for form actions
 * or returned as JSON for lookups by id. Session carries values between requests: the project id
 * for posting comments, the project id for duplication results, the report role and the last list
 * shown. Several write actions report their outcome through SetNotification and then redirect to a
 * list action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using SPM.Entities;
using SPM.DAOs.IManager;
using SPM.Web.Controllers;
using SPM.Web.Areas.Admin.Models;
using SPM.DAOs.Manager;
using SPM.Web.Areas.Faculty.Models;

namespace SPM.Web.Areas.Admin.Controllers
{
    /// <summary>
    /// The attribute sits on the class, so it applies to every action below rather than being
    /// declared per action.
    /// </summary>
    [SPM.Web.Areas.CustomAuthorize.AdminOnly(Roles = "Admin")]
    public class ProjectController : BaseController
    {
        /// <summary>
        /// Used only to resolve the signed-in user when a comment is posted.
        /// </summary>
        private IUserManagement userManagement;
        /// <summary>
        /// Handles project lookup, save, delete, status change and the duplication check; all other
        /// data goes through ctx directly.
        /// </summary>
        private IProjectManagement proManagement;
        /// <summary>
        /// Parameterless constructor for MVC's default controller activation; it chains to the
        /// two-argument constructor with the concrete managers.
        /// </summary>
        public ProjectController()
            : this(new UserManagement(), new ProjectManagement())
        {
        }
        /// <summary>
        /// One data context per controller instance, shared by every action call on that instance
        /// and released in Dispose.
        /// </summary>
        SPMDataClassDataContext ctx = new SPMDataClassDataContext();
        /// <summary>
        /// Holds the project list for the publish and unpublish pages; each index or search action
        /// replaces list before using it.
        /// </summary>
        SearchProjectModel viewModel = new SearchProjectModel()
        {
            list = new List<SelectProject>()
        };

        /// <summary>
        /// Starting value only: CheckDuplication overwrites it with the real number of candidate
        /// projects before sizing its arrays.
        /// </summary>
        private int comparedProjectCount = 10;
        /// <summary>
        /// Report list holder filled by ListOfReportsForManager.
        /// </summary>
        SearchReportModel viewModelReport = new SearchReportModel()
        {
            list = new List<ReportModel>()
        };
        /// <summary>
        /// Stores the two managers; the parameterless constructor passes concrete ones.
        /// </summary>
        public ProjectController(IUserManagement _userManagement, IProjectManagement _projectManagement)
        {
            this.userManagement = _userManagement;
            this.proManagement = _projectManagement;
        }

        #region List teams and change members of Manager Role


        /// <summary>
        /// Nothing is loaded here; ListTeamMembers builds the team rows separately.
        /// </summary>
        public ActionResult IndexListTeamMembers()
        {
            return View();
        }


        public ActionResult ListTeamMembers()
        {
            // Each procedure row carries one project with its lead and a TEAM_MEMBER text.
            List<SP_GET_ALL_TEAM_MEMBERSResult> teams = ctx.SP_GET_ALL_TEAM_MEMBERS().ToList();
            foreach (var i in teams)
            {
                // The null check must come first because dimData reads Length and would throw on
                // null; null becomes the placeholder Empty, other text loses its last two
                // characters.
                if (i.TEAM_MEMBER == null)
                    i.TEAM_MEMBER = "Empty";
                else
                    i.TEAM_MEMBER = dimData(i.TEAM_MEMBER);
            }

            // Maps each row one-to-one to a TeamMembersModel, with the row's FULL_NAME as the
            // lead.
            var teamMembers = teams.Select(team => new TeamMembersModel()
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
        /// <summary>
        /// Functions Change Members of team ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public JsonResult GetMembersByProjectID(int id)
        {
            // Returns the project's members as value/text pairs (USER_ID, FULL_NAME); AllowGet is
            // needed because MVC's Json result refuses GET requests without it.
            var users = ctx.SP_GET_MEMBER_BY_PROJECT_ID(id);
            return Json(new SelectList(users, "USER_ID", "FULL_NAME"), JsonRequestBehavior.AllowGet);
        }
        public JsonResult GetProjectsNotProjectA(int id)
        {
            // Same JSON value/text shape, listing the projects the procedure returns for the given
            // project id.
            var projects = ctx.SP_GET_ALL_PROJECT_NOT_PROJECTA(id);
            return Json(new SelectList(projects, "PROJECT_ID", "PROJECT_NAME"), JsonRequestBehavior.AllowGet);
        }
        public ActionResult ChangeMemberOtherTeam()
        {

            // Both project lists hold only projects whose STATUS_ID is 1 or 2; the two queries are
            // identical, so the A and B dropdowns start with the same choices.
            var listProject1 = from pro in ctx.PROJECTs
                               where pro.STATUS_ID == 1 || pro.STATUS_ID == 2
                               select new { PROJECT_ID = pro.PROJECT_ID, PROJECT_NAME = pro.PROJECT_NAME };
            ViewBag.listProjectBagA = new SelectList(listProject1, "PROJECT_ID", "PROJECT_NAME");
            var listProject2 = from pro in ctx.PROJECTs
                               where pro.STATUS_ID == 1 || pro.STATUS_ID == 2
                               select new { PROJECT_ID = pro.PROJECT_ID, PROJECT_NAME = pro.PROJECT_NAME };
            ViewBag.listProjectBagB = new SelectList(listProject2, "PROJECT_ID", "PROJECT_NAME");
            // Member lists are seeded from users whose USER_ID is -1, so they start with only such
            // rows.
            var listmemberProjectA = from c in ctx.USERs
                                     where c.USER_ID == -1
                                     select c;
            ViewBag.listMemberBagA = new SelectList(listmemberProjectA, "USER_ID", "FULL_NAME");
            var listmemberProjectB = from c in ctx.USERs
                                     where c.USER_ID == -1
                                     select c;
            ViewBag.listmemberBagB = new SelectList(listmemberProjectB, "USER_ID", "FULL_NAME");
            ChangeMembers cm = new ChangeMembers();
            return PartialView("ChangeMemberOtherTeam");
        }

        /// <summary>
        /// Moves one member from team A to team B; lead1 and lead2 carry project ids as strings,
        /// memberChange1 and memberChange2 the user ids picked on each side.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult ChangeMemberOtherTeam(ChangeMembers cm)
        {

            // The leader of each project is the user whose USER_ID equals the project's USER_ID;
            // SingleOrDefault gives null when nothing matches.
            var memberLeadA = (from u in ctx.USERs
                               from p in ctx.PROJECTs
                               where u.USER_ID == p.USER_ID && p.PROJECT_ID == int.Parse(cm.lead1)
                               select new { USER_ID = u.USER_ID, FULL_NAME = u.FULL_NAME }).SingleOrDefault();
            var memberLeadB = (from u in ctx.USERs
                               from p in ctx.PROJECTs
                               where u.USER_ID == p.USER_ID && p.PROJECT_ID == int.Parse(cm.lead2)
                               select new { USER_ID = u.USER_ID, FULL_NAME = u.FULL_NAME }).SingleOrDefault();

            // Dropdown data is rebuilt exactly as in the GET action.
            var listProject1 = from pro in ctx.PROJECTs
                               where pro.STATUS_ID == 1 || pro.STATUS_ID == 2
                               select new { PROJECT_ID = pro.PROJECT_ID, PROJECT_NAME = pro.PROJECT_NAME };
            ViewBag.listProjectBagA = new SelectList(listProject1, "PROJECT_ID", "PROJECT_NAME");
            var listProject2 = from pro in ctx.PROJECTs
                               where pro.STATUS_ID == 1 || pro.STATUS_ID == 2
                               select new { PROJECT_ID = pro.PROJECT_ID, PROJECT_NAME = pro.PROJECT_NAME };
            ViewBag.listProjectBagB = new SelectList(listProject2, "PROJECT_ID", "PROJECT_NAME");
            var listmemberProjectA = from c in ctx.USERs
                                     where c.USER_ID == -1
                                     select c;
            ViewBag.listMemberBagA = new SelectList(listmemberProjectA, "USER_ID", "FULL_NAME");
            var listmemberProjectB = from c in ctx.USERs
                                     where c.USER_ID == -1
                                     select c;
            ViewBag.listmemberBagB = new SelectList(listmemberProjectB, "USER_ID", "FULL_NAME");
            // Parsed outside the try, so a non-numeric lead2 throws out of the action instead of
            // producing a notification.
            int idB = int.Parse(cm.lead2);
            // Counts team B's TEAM_ROLE rows before any change is made.
            int countMembersB = ctx.TEAM_ROLEs.Where(members => members.PROJECT_ID == idB).Count();
            string memberChangeA = cm.memberChange1;
            string memberChangeB = cm.memberChange2;
            try
            {
                // Refuses the move when either picked member is the other team's leader; a null
                // leader lookup throws here and is reported by the catch below.
                if (memberChangeA == memberLeadB.USER_ID.ToString() || memberChangeB == memberLeadA.USER_ID.ToString())
                {
                    SetNotification("Leader is invalid", NotificationEnumeration.Warning);
                }
                else
                {
                    // Team B is checked against a limit of four: with 3 existing rows the move
                    // goes ahead, with 4 it is refused.
                    if (countMembersB > 3)
                    {
                        SetNotification("Cannot more than 4 members in a team", NotificationEnumeration.Warning);
                    }
                    else
                    {
                        // Only memberChangeA goes to the procedure, along with both project ids
                        // and both leader ids; memberChangeB is used only in the leader test
                        // above.
                        int change = ctx.SP_CHANGE_MEMBER_TEAMS(int.Parse(cm.lead1), int.Parse(cm.lead2), memberLeadA.USER_ID, memberLeadB.USER_ID, int.Parse(memberChangeA));
                        SetNotification("Change member is successful", NotificationEnumeration.Success);
                    }
                }
            }
            catch
            {
                // Every exception, from a null leader to a database error, ends here with this
                // same message.
                SetNotification("Change members is fail. Members are duplicated", NotificationEnumeration.Error);
            }
            // Permanent (301) redirect back to the team list whatever the outcome.
            var result = RedirectToActionPermanent("ListTeamMembers");

            return result;
        }

        #endregion

        #region Change leaders
        /// <summary>
        /// func Change Lead
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult ChangeLeader(int id)
        {
            // SingleOrDefault returns null when the procedure yields no row, and reading FULL_NAME
            // then throws; more than one row throws at SingleOrDefault itself.
            SP_GET_LEADER_OF_PROJECTResult leader = ctx.SP_GET_LEADER_OF_PROJECT(id).SingleOrDefault();
            ViewBag.leaderBag = leader.FULL_NAME;
            var getMembersByProjectId =
            ctx.SP_GET_MEMBER_BY_PROJECT_ID(id);
            ViewBag.getMembersByProjectIdBag = new SelectList(getMembersByProjectId, "USER_ID", "FULL_NAME");
            ChangeLeader cl = new ChangeLeader();
            return PartialView("ChangeLeader");
        }
        [ValidateInput(false)]
        [HttpPost]
        public ActionResult ChangeLeader(ChangeLeader cl, int id)
        {
            // Project and current leader are read before anything is saved, so leader.USER_ID
            // still holds the outgoing leader when the second procedure runs.
            PROJECT project = proManagement.GetById(id);
            SP_GET_LEADER_OF_PROJECTResult leader = ctx.SP_GET_LEADER_OF_PROJECT(id).SingleOrDefault();
            ViewBag.leaderBag = leader.FULL_NAME;
            var getMembersByProjectId =
            ctx.SP_GET_MEMBER_BY_PROJECT_ID(id);
            ViewBag.getMembersByProjectIdBag = new SelectList(getMembersByProjectId, "USER_ID", "FULL_NAME");
            // On invalid input the form is shown again with its dropdowns already in ViewBag.
            if (!ModelState.IsValid)
            {
                return View(cl);
            }
            else
            {
                // The chosen member becomes the project's USER_ID; then the first procedure gets
                // the project id and new leader id, the second the outgoing leader id and project
                // id, in that argument order.
                project.USER_ID = cl.mId;
                proManagement.Save(project);
                var memberRole = ctx.SP_UPDATE_TEAM_ROLE_BY_PROJECT_ID(id, cl.mId);
                var memberRole2 = ctx.SP_UPDATE_TEAM_ROLE_BY_PROJECT_ID_CHANGE_MEMBER(leader.USER_ID, id);


                return RedirectToActionPermanent("ListTeamMembers");
            }
        }

        #endregion

        /// <summary>
        /// Save TEAM_ROLE function
        /// </summary>
        /// <param name="tr"></param>
        public void Save(TEAM_ROLE tr)
        {
            // Commits every change currently pending on ctx.
            ctx.SubmitChanges();
        }

        #region Delete team members

        /// <summary>
        /// //DELETE FUNCTION
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [OutputCache(Duration = 0)]
        public ActionResult DeleteMembers(int? id)
        {
            // Any one TEAM_ROLE row of the project is enough; when none matches, the ErrorNullID
            // view is shown.
            var model = ctx.TEAM_ROLEs.Where(p => p.PROJECT_ID == id).FirstOrDefault();
            if (model == null) return View("ErrorNullID");
            SetRoleCommentModel src = new SetRoleCommentModel();
            // Only the project id is carried to the confirmation view.
            src.id = model.PROJECT_ID;
            return PartialView("DeleteMembers", src);
        }

        [HttpPost]
        public ActionResult DeleteMembers(int id)
        {
            try
            {
                // Deletes every TEAM_ROLE row of the project in one SubmitChanges; the PROJECT row
                // itself is untouched.
                var members = ctx.TEAM_ROLEs.Where(p => p.PROJECT_ID == id);
                ctx.TEAM_ROLEs.DeleteAllOnSubmit(members);
                ctx.SubmitChanges();
            }
            catch
            {
                SetNotification("Delete members is fail", NotificationEnumeration.Error);
            }
            // Returns the index view as a partial whether or not the delete worked.
            return PartialView("IndexListTeamMembers");
        }

        #endregion

        #region Set leader and members

        public JsonResult GetStudentsIsNotLead(int sm)
        {
            // Students the procedure returns for sm, as JSON value/text pairs.
            var user = ctx.SP_GET_ALL_STUDENT_NOT_LEAD(sm);


            return Json(new SelectList(user, "USER_ID", "FULL_NAME"), JsonRequestBehavior.AllowGet);
        }
        // Get info leader
        public JsonResult GetLeaderOwnThisProject(int projectId)
        {
            // Serializes the raw procedure rows rather than a SelectList.
            var pro = ctx.SP_GET_LEADER_OF_PROJECT(projectId);
            return Json(pro, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// SetLeadAndMember function
        /// </summary>
        /// <returns></returns>
        [OutputCache(Duration = 0)]
        public ActionResult SetLeadAndMember()
        {
            // Only projects with STATUS_ID 1 are offered here.
            var listProject = from pro in ctx.PROJECTs
                              where pro.STATUS_ID == 1
                              select new { PROJECT_ID = pro.PROJECT_ID, PROJECT_NAME = pro.PROJECT_NAME };
            ViewBag.listProjectPendingBag = new SelectList(listProject, "PROJECT_ID", "PROJECT_NAME");
            var listmemberPro = from u in ctx.USERs
                                where u.USER_ID == -1
                                select u;
            ViewBag.listMemberBag = new MultiSelectList(listmemberPro, "USER_ID", "FULL_NAME");
            SetLeadAndMember leadMember = new SetLeadAndMember();
            return PartialView("SetLeadAndMember");
        }

        [ValidateInput(false)]
        [HttpPost]
        public ActionResult SetLeadAndMember(SetLeadAndMember leadMember)
        {
            // find project
            var pro1 = ctx.PROJECTs.Where(proj => proj.PROJECT_ID == leadMember.pId).SingleOrDefault();

            var listProject = from pro in ctx.PROJECTs
                              where pro.STATUS_ID == 1
                              select new { PROJECT_ID = pro.PROJECT_ID, PROJECT_NAME = pro.PROJECT_NAME };
            ViewBag.listProjectPendingBag = new SelectList(listProject, "PROJECT_ID", "PROJECT_NAME");
            var listmemberPro = from u in ctx.USERs
                                where u.USER_ID == -1
                                select u;
            // Passing SelectedItemId keeps the posted choices marked when the view is shown again.
            ViewBag.listMemberBag = new MultiSelectList(listmemberPro, "USER_ID", "FULL_NAME", leadMember.SelectedItemId);
            var ids = leadMember.SelectedItemId;

            if (ModelState.IsValid)
            {
                try
                {
                    //count member currently
                    var countMember = ctx.TEAM_ROLEs.Where(tr => tr.PROJECT_ID == leadMember.pId).Count();
                    // A team may reach four TEAM_ROLE rows at most: 2 existing plus 2 selected is
                    // accepted, 2 plus 3 is refused. A null selection makes Count throw, which the
                    // catch reports as a failure.
                    if (countMember + ids.Count() > 4)
                    {
                        SetNotification("The number of members cannot more than four", NotificationEnumeration.Warning);
                    }
                    else
                    {
                        // Each member is inserted and committed on its own, so when one insert
                        // fails the rows committed before it stay in the database.
                        for (int i = 0; i < (ids.Count()); i++)
                        {
                            TEAM_ROLE tr = new TEAM_ROLE();
                            tr.PROJECT_ID = leadMember.pId;
                            // GetValueOrDefault turns a project with no USER_ID into lead id 0.
                            tr.LEAD_ID = pro1.USER_ID.GetValueOrDefault();
                            tr.MEMBER_ID = ids.ElementAt(i);
                            ctx.TEAM_ROLEs.InsertOnSubmit(tr);
                            ctx.SubmitChanges();
                            // Set on every pass; with an empty selection the loop never runs and
                            // no notification is set.
                            SetNotification("Set members is successful", NotificationEnumeration.Success);
                        }
                    }
                }
                catch
                {
                    SetNotification("Set members is failed", NotificationEnumeration.Error);
                }
                // Redirects after both success and failure; only invalid model state shows the
                // form again.
                return RedirectToActionPermanent("ListTeamMembers");
            }
            else
            {
                return View(leadMember);
            }
        }
        #endregion

        #region Comment controller
        public JsonResult GetFacultyNotExistFromProject(int sm)
        {
            // Faculty the procedure returns for project sm, as JSON value/text pairs.
            var user = ctx.SP_GET_FULLNAME_NOT_EXIST_SET_COMMENT(sm);
            return Json(new SelectList(user, "USER_ID", "FULL_NAME"), JsonRequestBehavior.AllowGet);
        }

        [OutputCache(Duration = 0)]
        public ActionResult DeletePermission(int? id)
        {
            // A missing id goes straight to ErrorNullID, as does a project with no permission row.
            if (!id.HasValue)
            {
                return View("ErrorNullID");
            }
            var model = ctx.PERMISSION_OF_COMMENTs.Where(p => p.PROJECT_ID == id).FirstOrDefault();
            if (model == null) return View("ErrorNullID");
            SetRoleCommentModel src = new SetRoleCommentModel();
            src.pid = model.PROJECT_ID;
            return PartialView("DeletePermission", src);
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult DeletePermission(int id, string i)
        {
            try
            {
                // Removes every comment permission of the project in one SubmitChanges.
                var permissions = ctx.PERMISSION_OF_COMMENTs.Where(p => p.PROJECT_ID == id);
                ctx.PERMISSION_OF_COMMENTs.DeleteAllOnSubmit(permissions);
                ctx.SubmitChanges();
            }
            catch
            {
                SetNotification("Delete permission is fail", NotificationEnumeration.Error);
            }
            return PartialView("IndexListPermissionComment");
        }

        [OutputCache(Duration = 0)]
        public ActionResult SetPermissionComment()
        {

            // Both lists come from procedures; the faculty list is multi-select.
            var listProject = ctx.SP_GET_ALL_PROJECT_APPROVED();
            ViewBag.listProjectApprovedBag = new SelectList(listProject, "PROJECT_ID", "PROJECT_NAME");
            var listmemberPro = ctx.SP_GET_ALL_FACULTY_TO_COMMENT();
            ViewBag.listFacultyBag = new MultiSelectList(listmemberPro, "USER_ID", "FULL_NAME");
            SetRoleCommentModel src = new SetRoleCommentModel();
            return PartialView(src);
        }

        [ValidateInput(false)]
        [HttpPost]
        public ActionResult SetPermissionComment(SetRoleCommentModel src)
        {
            var listProject = ctx.SP_GET_ALL_PROJECT_APPROVED();
            ViewBag.listProjectApprovedBag = new SelectList(listProject, "PROJECT_ID", "PROJECT_NAME");
            var listmemberPro = ctx.SP_GET_ALL_FACULTY_TO_COMMENT();
            ViewBag.listFacultyBag = new MultiSelectList(listmemberPro, "USER_ID", "FULL_NAME", src.SelectedItemId);
            var ids = src.SelectedItemId;
            if (!ModelState.IsValid)
            {
                return View(src);
            }
            else
            {
                try
                {
                    // src.projectName holds the project id, since it is compared with PROJECT_ID.
                    // At most three faculty per project: 1 existing plus 2 selected passes, 2 plus
                    // 2 is refused.
                    var countFaculty = ctx.PERMISSION_OF_COMMENTs.Where(c => c.PROJECT_ID == src.projectName).Count();
                    if (countFaculty + ids.Count() > 3)
                    {
                        // The warning is put in ViewBag as well as in the notification.
                        ViewBag.warning = "The number of faculties cannot more than three";
                        SetNotification("The number of faculties cannot more than three", NotificationEnumeration.Warning);
                    }
                    else
                    {
                        // Committed one row at a time as in SetLeadAndMember; a failing insert
                        // stops the loop and earlier rows stay.
                        for (int i = 0; i < (ids.Count()); i++)
                        {
                            PERMISSION_OF_COMMENT p = new PERMISSION_OF_COMMENT();
                            p.PROJECT_ID = src.projectName;
                            p.FACULTY_ID = ids.ElementAt(i);
                            ctx.PERMISSION_OF_COMMENTs.InsertOnSubmit(p);
                            ctx.SubmitChanges();
                            SetNotification("Set permission is successful", NotificationEnumeration.Success);
                        }
                    }
                }
                catch
                {
                    SetNotification("Set permission is failed", NotificationEnumeration.Error);
                }
                return RedirectToActionPermanent("ListPermissionComment");
            }
        }


        [OutputCache(Duration = 0)]
        public ActionResult PostCommentFunction(int id)
        {
            // The project id is kept in Session because PostComment receives only the comment form
            // and reads the id from there, so this action must run first in the session.
            Session["id"] = id;

            CommentViewModel model = new CommentViewModel()
            {
                listListComment = new List<ListComment>(),
                postCommentModel = new PostCommentModel(),
                detaisProject = new DetailsInformation()
            };

            // Comments of the project; every row's COMMENT_TIME must have a value, since .Value is
            // read below.
            var posts = ctx.SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_TEST(id);
            // SingleOrDefault allows at most one detail row; DATE_UPLOAD must be non-null, and if
            // no row comes back the field copies below throw.
            var projects = ctx.SP_GET_ALL_PROJECT_FOR_COMMENT_FUNCTION_TEST(id)
                            .Select(p => new DetailsInformation()
                            {
                                projectType = p.PROJECT_TYPE_NAME,
                                projectName = p.PROJECT_NAME,
                                teamName = p.TEAM_NAME,
                                abstractProject = p.PROJECT_ABSTRACT,
                                code = p.CODE,
                                status = p.STATUS_NAME,
                                uploadDate = p.DATE_UPLOAD.Value,
                                uploadFile = p.UPLOAD_FILE
                            }).SingleOrDefault();
            foreach (var post in posts)
            {
                ListComment listComment = new ListComment();
                listComment.commentContent = post.COMMENT_CONTENT;
                listComment.commentTime = post.COMMENT_TIME.Value;
                listComment.email = post.EMAIL;
                model.listListComment.Add(listComment);
            }
            // Copies the fetched details field by field into the model's own DetailsInformation.
            model.detaisProject.projectType = projects.projectType;
            model.detaisProject.projectName = projects.projectName;
            model.detaisProject.teamName = projects.teamName;
            model.detaisProject.abstractProject = projects.abstractProject;
            model.detaisProject.code = projects.code;
            model.detaisProject.status = projects.status;
            model.detaisProject.uploadFile = projects.uploadFile;
            model.detaisProject.uploadDate = projects.uploadDate;
            return View("PostCommentFunction", model);
        }

        public ActionResult PostComment(PostCommentModel pcm)
        {
            // Reads the id stored by PostCommentFunction; if it was never stored, calling ToString
            // on the null entry throws.
            var id = int.Parse(Session["id"].ToString());
            // Invalid input sets status 0 and skips the insert; the else branch is the whole try
            // block.
            if (!ModelState.IsValid) ViewBag.status = 0; else
            try
            {
                // The signed-in name is looked up as an email to find the author's USER_ID.
                var user = userManagement.GetByEmail(User.Identity.Name);
                COMMENT comment = new COMMENT();
                comment.PROJECT_ID = id;
                comment.USER_ID = user.USER_ID;
                comment.COMMENT_CONTENT = pcm.commentContent;
                // The comment is stamped with the server's local time.
                comment.COMMENT_TIME = DateTime.Now;
                ctx.COMMENTs.InsertOnSubmit(comment);
                ctx.SubmitChanges();
                ViewBag.status = 1;
            }
            catch
            {
                ViewBag.status = 0;
            }
            // The model is rebuilt as in PostCommentFunction, but only the refreshed comment list
            // is rendered, through the ListComment partial, so the new comment shows in what is
            // returned.
            CommentViewModel model = new CommentViewModel()
            {
                listListComment = new List<ListComment>(),
                postCommentModel = new PostCommentModel(),
                detaisProject = new DetailsInformation()
            };

            var posts = ctx.SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_TEST(id);
            var projects = ctx.SP_GET_ALL_PROJECT_FOR_COMMENT_FUNCTION_TEST(id)
                            .Select(p => new DetailsInformation()
                            {
                                projectType = p.PROJECT_TYPE_NAME,
                                projectName = p.PROJECT_NAME,
                                teamName = p.TEAM_NAME,
                                abstractProject = p.PROJECT_ABSTRACT,
                                code = p.CODE,
                                status = p.STATUS_NAME,
                                uploadFile = p.UPLOAD_FILE,
                                uploadDate = p.DATE_UPLOAD.Value
                            }).SingleOrDefault();
            foreach (var post in posts)
            {
                ListComment listComment = new ListComment();
                listComment.commentContent = post.COMMENT_CONTENT;
                listComment.commentTime = post.COMMENT_TIME.Value;
                listComment.email = post.EMAIL;
                model.listListComment.Add(listComment);
            }
            model.detaisProject.projectType = projects.projectType;
            model.detaisProject.projectName = projects.projectName;
            model.detaisProject.teamMember = projects.teamMember;
            model.detaisProject.abstractProject = projects.abstractProject;
            model.detaisProject.code = projects.code;
            model.detaisProject.status = projects.status;
            model.detaisProject.uploadFile = projects.uploadFile;
            return PartialView("ListComment", model.listListComment);
        }
        #endregion

        #region Moderator of IM 
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// IndexPublish function
        /// </summary>
        /// <returns></returns>
        public ActionResult IndexPublish()
        {
            // Projects from the publish procedure, highest project id first.
            var list = ctx.SP_GET_ALL_PROJECT_PUBLISH()
                  .Select(listProject => new SelectProject()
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
            // Comment counts go to ViewBag beside the project list.
            var comment = ctx.SP_COUNT_COMMENT().ToList();
            ViewBag.listComment = comment;
            viewModel.list = list;
            // Session["list"] is shared: the search actions and ListOfReportsForManager overwrite
            // it, the latter with report rows, so its element type depends on the last action run.
            Session["list"] = viewModel.list;
            return View(viewModel);
        }

        public ActionResult SearchProjectPublish(SearchProjectModel spbl)
        {
            // Null search fields become empty strings so the procedure always receives three
            // non-null arguments.
            if (spbl.searchNameProject == null)
                spbl.searchNameProject = "";
            if (spbl.searchStatusProject == null)
                spbl.searchStatusProject = "";
            if (spbl.searchStudentName == null)
                spbl.searchStudentName = "";
            // Search results replace viewModel.list and are rendered as a partial, ordered as in
            // the index.
            viewModel.list = ctx.SP_SEARCH_PROJECT_PUBLISHED(spbl.searchNameProject, spbl.searchStatusProject, spbl.searchStudentName)
                  .Select(listProject => new SelectProject()
                  {
                      projectId = listProject.PROJECT_ID,
                      typeProjectName = listProject.PROJECT_TYPE_NAME,
                      projectName = listProject.PROJECT_NAME,
                      userName = listProject.FULL_NAME,
                      userEmail = listProject.EMAIL,
                      userId = listProject.USER_ID,
                      statusname = listProject.STATUS_NAME,
                      code = listProject.code
                  }).OrderByDescending(m => m.projectId).ToList();
            var comment = ctx.SP_COUNT_COMMENT().ToList();
            ViewBag.listComment = comment;
            Session["list"] = viewModel.list;
            return PartialView("SearchProjectPublish", viewModel.list);
        }

  
        /// <summary>
        /// IndexUnPublish function
        /// </summary>
        /// <returns></returns>
        public ActionResult IndexUnPublish()
        {
            // Same mapping and ordering as IndexPublish, taken from the unpublish procedure.
            var list = ctx.SP_GET_ALL_PROJECT_UNPUBLISH()
                  .Select(listProject => new SelectProject()
                  {
                      projectId = listProject.PROJECT_ID,
                      typeProjectName = listProject.PROJECT_TYPE_NAME,
                      projectName = listProject.PROJECT_NAME,
                      userName = listProject.FULL_NAME,
                      userId = listProject.USER_ID,
                      userEmail = listProject.EMAIL,
                      statusname = listProject.STATUS_NAME,
                      code = listProject.CODE,
                  }).OrderByDescending(m => m.projectId).ToList();
            var comment = ctx.SP_COUNT_COMMENT().ToList();
            ViewBag.listComment = comment;
            viewModel.list = list;
            Session["list"] = viewModel.list;
            return View(viewModel);
        }

        public ActionResult SearchProjectUnPublish(SearchProjectModel spbl)
        {
            if (spbl.searchNameProject == null)
                spbl.searchNameProject = "";
            if (spbl.searchStatusProject == null)
                spbl.searchStatusProject = "";
            if (spbl.searchStudentName == null)
                spbl.searchStudentName = "";
            // Same null-to-empty handling and mapping as SearchProjectPublish, against the
            // unpublished-project search procedure.
            viewModel.list = ctx.SP_SEARCH_UNPULISHEDPROJECT(spbl.searchNameProject, spbl.searchStatusProject, spbl.searchStudentName)
                  .Select(listProject => new SelectProject()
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
            var comment = ctx.SP_COUNT_COMMENT().ToList();
            ViewBag.listComment = comment;
            Session["list"] = viewModel.list;
            return PartialView("SearchProjectUnPublish", viewModel.list);
        }

        //Delete
        [OutputCache(Duration = 0)]
        public ActionResult Delete(int? id)
        {
            try
            {
                // A missing id shows ErrorNullID.
                if (!id.HasValue)
                {
                    return View("ErrorNullID");
                }
                PROJECT proj = proManagement.GetById(id.Value);
                // STATUS_ID.Value throws when the status is null; that and any lookup error end in
                // the catch, which redirects to General's CantDelete.
                int statusId = proj.STATUS_ID.Value;
                // Deletion is offered only for status 1 or 4; a status 3 project, for example,
                // gets the CantDelete view.
                if (statusId == 1 || statusId == 4)
                {
                    SelectProject select = new SelectProject();
                    select.projectId = proj.PROJECT_ID;
                    select.projectName = proj.PROJECT_NAME;
                    return View("Delete", select);
                }
                else
                    return View("CantDelete");
            }
            catch
            {
                return RedirectToAction("CantDelete", "General");
            }
        }



        [HttpPost]
        [OutputCache(Duration = 0)]
        public ActionResult Delete(int id)
        {
            try
            {
                PROJECT proj = proManagement.GetById(id);
                // Deletes through the manager and returns to the unpublished list; any exception
                // shows ErrorDeleteNonProject.
                proManagement.Delete(id);
                var project = proManagement.GetAll();
                return RedirectToAction("IndexUnPublish");
            }
            catch
            {
                return View("ErrorDeleteNonProject");
            }
        }

        //Published

        [OutputCache(Duration = 0)]
        public ActionResult Published(int? id)
        {
            try
            {
                if (!id.HasValue)
                {
                    return View("ErrorNullID");
                }
                PROJECT proj = proManagement.GetById(id.Value);
                // Nullable ToString gives an empty string for a null status, which falls to the
                // default branch; only status 3 reaches the confirmation view.
                string status = proj.STATUS_ID.ToString();
                switch (status)
                {
                    case "3":
                        SelectProject select = new SelectProject();
                        select.projectId = proj.PROJECT_ID;
                        select.projectName = proj.PROJECT_NAME;
                        return View("Published", select);
                    default:
                        return View("CantEditStatusProject");
                }
            }
            catch
            {
                return RedirectToAction("CantEditStatusProject", "General");
            }

        }



        [HttpPost]
        [OutputCache(Duration = 0)]
        public ActionResult Published(int id)
        {
            try
            {
                PROJECT proj = proManagement.GetById(id);
                // Sets status 1 through the manager and returns to the unpublished list; any
                // exception shows ErrorEditNonProject.
                proManagement.EditStatus(id, 1);
                var project = proManagement.GetAll();
                return RedirectToAction("IndexUnPublish");
            }
            catch
            {
                return View("ErrorEditNonProject");
            }
        }

        //Unpublished
        [OutputCache(Duration = 0)]
        public ActionResult Unpublished(int? id)
        {
            try
            {
                if (!id.HasValue)
                {
                    return View("ErrorNullID");
                }
                // Unlike Published, no status is checked here: any project that loads gets the
                // confirmation view.
                PROJECT proj = proManagement.GetById(id.Value);
                SelectProject select = new SelectProject();
                select.projectId = proj.PROJECT_ID;
                select.projectName = proj.PROJECT_NAME;
                return View("Unpublished", select);
            }
            catch
            {
                return RedirectToAction("CantEditStatusProject", "General");
            }
        }
        [OutputCache(Duration = 0)]
        [HttpPost]
        public ActionResult Unpublished(int id)
        {
            try
            {
                PROJECT proj = proManagement.GetById(id);
                // Sets status 0 through the manager and returns to the published list.
                proManagement.EditStatus(id, 0);
                var project = proManagement.GetAll();
                return RedirectToAction("IndexPublish");
            }
            catch
            {
                return View("ErrorEditNonProject");
            }
        }

        //CheckDuplication
        [HttpGet]
        public ActionResult CheckDuplication(int id)
        {
            // Stored first so ShowDuplicationResult, reached by redirect or directly, knows which
            // project to load.
            Session["duplicationId"] = id;

            PROJECT proj = proManagement.GetById(id);
            // When CHECKED is 1 the action redirects to the stored-result page instead of running
            // Check again.
            if (proj.CHECKED == 1)
                return RedirectToAction("ShowDuplicationResult");
            else
            {
                int pID = proj.PROJECT_ID;
                // Convert.ToInt32 turns a null PROJECT_TYPE_ID into 0.
                int typeID = Convert.ToInt32(proj.PROJECT_TYPE_ID);
                List<PROJECT> projectToCheck = proManagement.GetProjectByIdAndType(pID, typeID).ToList();
                // Arrays are sized to the candidate count: 4 candidates give three arrays of 4
                // slots, one slot per candidate, which Check fills.
                comparedProjectCount = projectToCheck.Count();
                string[] projectNames = new string[comparedProjectCount];
                string[] percentArray = new string[comparedProjectCount];
                PROJECT[] databaseResult = new PROJECT[comparedProjectCount];
                proManagement.Check(id, projectNames, percentArray, proj, projectToCheck, databaseResult, comparedProjectCount);

                // Each PROJECT in databaseResult becomes a DuplicateProjectModel with its id and
                // name.
                List<DuplicateProjectModel> model = databaseResult
                       .Select(a =>
                           new DuplicateProjectModel()
                           {
                               pId = a.PROJECT_ID,
                               projectName = a.PROJECT_NAME

                           }).ToList();

                // Names and percents go to ViewBag as lists in the same slot order as the model.
                ViewBag.Content = projectNames.ToList();
                ViewBag.Percent = percentArray.ToList();
                ViewBag.Duplicate = databaseResult;
                return View(model);
            }

        }




        //ShowDuplicationResult
        [HttpGet]
        public ActionResult ShowDuplicationResult()
        {
            // Needs Session["duplicationId"] set by CheckDuplication; PERCENT is converted to
            // double for the model.
            int id = int.Parse(Session["duplicationId"].ToString());
            var duplicationResults = ctx.SP_GET_DUPLICATION_RESULT_BY_PROJECT_ID(id);
            List<DuplicationResult> model = duplicationResults.Select
                (result => new DuplicationResult()
                {
                    percent = Convert.ToDouble(result.PERCENT),
                    Project2_ID = result.PROJECT_ID,
                    Project2_Name = result.project2_name,
                    Project1_ID = result.PROJECT1_ID,
                    Project1_Name = result.project1_name
                }).ToList();
            return View(model);

        }

        #endregion


        #region List Set Comment

        public ActionResult IndexListPermissionComment()
        {
            return View();
        }
        /// <summary>
        /// Returns s without its last two characters: a 10-character string keeps its first 8.
        /// Input needs at least two characters, or Substring receives a negative length and throws.
        /// </summary>
        public string dimData(string s)
        {
            string p = s;
            int length = (s.Length - 1);
            p = p.Substring(0, length - 1);
            return p;
        }
        [OutputCache(Duration = 0)]
        public ActionResult ListPermissionComment()
        {
            // Same treatment as ListTeamMembers: null faculty text becomes Empty, other text loses
            // its last two characters.
            List<SP_GET_LIST_SET_COMMENT_BY_FACULTYResult> listPermission = ctx.SP_GET_LIST_SET_COMMENT_BY_FACULTY().ToList();
            foreach (var i in listPermission)
            {
                if (i.NAME_FACULTY == null)
                    i.NAME_FACULTY = "Empty";
                else
                    i.NAME_FACULTY = dimData(i.NAME_FACULTY);
            }
            var list = listPermission.Select(listpermission => new PermissionCommentModel()
            {
                projectID = listpermission.PROJECT_ID,
                typeproject = listpermission.PROJECT_TYPE_NAME,
                projectName = listpermission.PROJECT_NAME,
                statusProject = listpermission.STATUS_NAME,
                nameFaculty = listpermission.NAME_FACULTY
            }).ToList();
            return PartialView(list);
        }
        #endregion

        #region Report view of manager 
        public ActionResult ListOfReportsForManager(int role)
        {

            // The role is kept in Session["roleId"] and picks which reports the procedure returns;
            // newest report id comes first.
            Session["roleId"] = role;
            List<ReportModel> list = ctx.SP_GET_ALL_REPORT_BY_ROLE(role)
           .Select(a => new ReportModel()
           {
               projectName = a.PROJECT_NAME,
               title = a.TITLE,
               fullName = a.FULL_NAME,
               progress = a.PROGRESS_DESCRIPTION,
               time = a.TIME,
               projectID = a.Project_ID,
               reportID = a.REPORT_ID,
               statusName = a.STATUS_NAME,
           }).OrderByDescending(m => m.reportID).ToList();
            viewModelReport.list = list;
            Session["list"] = viewModelReport.list;
            return PartialView(viewModelReport);
        }

        public ActionResult ReportDetail(int id)
        {
            // First throws when the report id has no detail row.
            var report = ctx.SP_GET_DETAIL_OF_REPORT_BY_ID(id).First();
            var model = new ReportModel
            {
                contents = report.CONTENTS,
                title = report.TITLE,
                time = report.TIME,
                reportID = report.REPORT_ID,
                projectName = report.PROJECT_NAME,
                projectID = report.Project_ID,
                progress = report.PROGRESS_DESCRIPTION,
                code = report.CODE,
                teamName = report.TEAM_NAME,
                projectAbstract = report.PROJECT_ABSTRACT,
                statusName = report.STATUS_NAME,
                projectType = report.PROJECT_TYPE_NAME,
                userID = report.USER_ID,
            };
            // Members are found by the report's USER_ID, which must be non-null; the text is
            // Team_Member followed directly by FULL_NAME, with nothing between them.
            var members = ctx.SP_GET_TEAM_MEMBER_BY_LEADER_ID(model.userID.Value).First();
            model.teamMembers = members.Team_Member + members.FULL_NAME;
            return View(model);
        }

        public ActionResult ReportDetailFaculty(int reportID, int projectID)
        {
            var report = ctx.SP_GET_DETAIL_OF_REPORT_BY_ID(reportID).First();
            var model = new ReportModel
            {
                contents = report.CONTENTS,
                title = report.TITLE,
                time = report.TIME,
                reportID = report.REPORT_ID,
                projectName = report.PROJECT_NAME,
                projectID = report.Project_ID,
                progress = report.PROGRESS_DESCRIPTION,
                code = report.CODE,
                teamName = report.TEAM_NAME,
                projectAbstract = report.PROJECT_ABSTRACT,
                statusName = report.STATUS_NAME,
                projectType = report.PROJECT_TYPE_NAME,
                userID = report.USER_ID,
            };
            // Unlike ReportDetail, members are found by the given project id; the result reuses
            // the ReportDetail view.
            var members = ctx.SP_GET_TEAM_MEMBER_BY_PROJECT_ID(projectID).First();
            model.teamMembers = members.Team_Member + members.FULL_NAME;
            return View("ReportDetail", model);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes the context only on explicit disposal, then lets the base controller clean
            // up.
            if (disposing) ctx.Dispose();
            base.Dispose(disposing);
        }
    }

}
