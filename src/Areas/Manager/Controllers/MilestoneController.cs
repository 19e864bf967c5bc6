/*
 * Serves the manager-only pages for deadlines, the milestones under each deadline, and the
 * per-deadline day counts for sending mail. Most reads go through one LINQ to SQL data context
 * owned by the controller, which calls stored procedures and projects their rows into view models;
 * several saves and deletes go through the injected management objects instead. Creating a
 * deadline redirects to CreateMilstone with the new id. Adding, editing or deleting a milestone
 * ends by reloading that deadline and its milestone list for display. Milestone end dates are
 * checked so that they stay in the same order as milestone ids within a deadline.
 */
using SPM.Entities;
using SPM.Web.Areas.Admin.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using SPM.Web.Areas.Manager.Models;
using SPM.DAOs.IManager;
using SPM.DAOs.Manager;
using SPM.Web.Areas.CustomAuthorize;

namespace SPM.Web.Areas.Manager.Controllers
{
    [ManagerOnlyAttribute(Roles = "Manager")]
    public class MilestoneController : SPM.Web.Controllers.BaseController
    {

        /// <summary>
        /// The parameterless constructor chains to the injecting constructor with the concrete
        /// management classes. This lets MVC's default controller factory build the controller,
        /// while the other constructor still accepts any implementations.
        /// </summary>
        public MilestoneController() : this(new ProjectManagement(),
                                            new UserManagement(),
                                            new ReportManagement(),
                                            new DeadlineManagement(),
                                            new MilestonesManagement())
        {

        }

        /// <summary>
        /// There is one data context per controller instance, and MVC creates a controller for each
        /// request. The context is released in Dispose at the end of the class.
        /// </summary>
        SPMDataClassDataContext ctx = new SPMDataClassDataContext();
        IProjectManagement proManagement;
        IUserManagement userManagement;
        IReportManagement reportManagement;
        IDeadlineManagement deadlineManagement;
        /// <summary>
        /// Besides milestones, this service also reads, adds, saves and deletes SETDAYSENDMAIL rows
        /// for the set-day actions.
        /// </summary>
        IMilestonesManagement milestoneManagement;

        /// <summary>
        /// An instance field that starts with an empty list. Details and SeachingDeadline replace
        /// its list before using it, so nothing carries over between requests.
        /// </summary>
        SearchDeadlineModels viewModel = new SearchDeadlineModels()
        {
            list = new List<SearchDeadline>(),
        };

        /// <summary>
        /// Only the five management objects are injected. ctx is always created here, so the direct
        /// queries in the actions still hit the real database.
        /// </summary>
        public MilestoneController(IProjectManagement _proManagement,
                                   IUserManagement _userManagement,
                                   IReportManagement _reportManagement,
                                   IDeadlineManagement _deadlineManagement,
                                   IMilestonesManagement _milestoneManagement)
        {
            this.milestoneManagement = _milestoneManagement;
            this.proManagement = _proManagement;
            this.userManagement = _userManagement;
            this.reportManagement = _reportManagement;
            this.deadlineManagement = _deadlineManagement;
        }

        public ActionResult Index()
        {
            // Index has no page of its own and sends the browser to the deadline list.
            return RedirectToAction("Details");
        }

        public ActionResult Details()
        {
            // Hien thi danh sach deadlines
            var deadlineList = ctx.SP_GET_ALL_DEADLINE()
                                  .Select(d => new SearchDeadline
                                  {
                                      descs = d.DESCRIPTION,
                                      code = d.CODE,
                                      programName = d.PROGRAM_NAME,
                                      departmentName = d.DEPARTMENT_NAME,
                                      deadlineId = d.DEADLINE_ID,
                                      endTime = d.End_Time,
                                  }).OrderByDescending(m => m.deadlineId).ToList();
            // The list is sorted by descending deadlineId, so the highest id comes first: ids 3, 7
            // and 5 display as 7, 5, 3. The same list is also stored under the session key "list".
            viewModel.list = deadlineList;
            Session["list"] = viewModel.list;
            return View(viewModel);
        }

        public ActionResult SeachingDeadline(SearchDeadlineModels sdl)
        {
            // The default MVC binder turns empty text boxes into null. These two checks make sure
            // the stored procedure gets empty strings instead of null parameters.
            if (sdl.searchCode == null)
                sdl.searchCode = "";
            if (sdl.searchProgram == null)
                sdl.searchProgram = "";
            viewModel.list = ctx.SP_SEARCH_DEADLINE_CODE_PROG(sdl.searchCode, sdl.searchProgram)
                                 .Select(d => new SearchDeadline
                                 {
                                     descs = d.DESCRIPTION,
                                     code = d.CODE,
                                     programName = d.PROGRAM_NAME,
                                     departmentName = d.DEPARTMENT_NAME,
                                     deadlineId = d.DEADLINE_ID,
                                     endTime = d.End_Time
                                 }).OrderByDescending(m => m.deadlineId).ToList();
            // A search overwrites the session key "list" with the filtered results, replacing the
            // full list that Details stored.
            Session["list"] = viewModel.list;
            // Only the list is passed, not the whole SearchDeadlineModels, so the partial view's
            // model is the list of SearchDeadline rows.
            return PartialView("SeachingDeadline", viewModel.list);
        }


        /// <summary>
        /// Create new deadline
        /// </summary>
        [HttpGet]
        public ActionResult Create()
        {
            Session["model"] = -1;
            var listDep = ctx.SP_GET_ALL_DEPARTMENT().Select(dep => dep);
            // Each SelectList uses the id column as the option value and the name column as the
            // shown text, so the form posts back ids.
            ViewBag.ListDepartment = new SelectList(listDep, "DEPARTMENT_ID", "DEPARTMENT_NAME");

            var listProg = ctx.SP_GET_ALL_PROGRAM().Select(prog => prog);
            ViewBag.ListProgram = new SelectList(listProg, "PROGRAM_ID", "PROGRAM_NAME");
            return View();
        }


        [HttpPost]
        public ActionResult Create(DeadlineModels milestone)
        {
            Session["model"] = -1;
            // The POST action rebuilds both dropdowns because ViewBag does not survive between
            // requests. The Create view re-rendered after a duplicate code needs them again.
            var listDep = ctx.SP_GET_ALL_DEPARTMENT().Select(dep => dep);
            ViewBag.ListDepartment = new SelectList(listDep, "DEPARTMENT_ID", "DEPARTMENT_NAME");

            var listProg = ctx.SP_GET_ALL_PROGRAM().Select(prog => prog);
            ViewBag.ListProgram = new SelectList(listProg, "PROGRAM_ID", "PROGRAM_NAME");
            // All existing codes are loaded and compared in memory with string Equals, which is an
            // exact, case-sensitive match. "AB1" blocks "AB1" but not "ab1".
            var code = ctx.DEADLINEs.Select(dead => dead.CODE).ToList();

            foreach (var item in code)
            {
                if (item.Equals(milestone.code))
                {
                    // ViewBag.code set to -1 tells the view that the code is taken. The Create
                    // view is rendered without passing the posted model.
                    ViewBag.code = -1;
                    return View("Create");
                }
            }
            var deadline = new DEADLINE();
            deadline.PROGRAM_ID = milestone.programID;
            deadline.CODE = milestone.code;
            deadline.DESCRIPTION = milestone.description;
            deadline.DEPARTMENT_ID = milestone.departmentID;
            deadline.DEPARTMENT_ID = milestone.departmentID;
            // InsertOnSubmit only queues the row; SubmitChanges writes it. The new id is read
            // after the write.
            ctx.DEADLINEs.InsertOnSubmit(deadline);
            ctx.SubmitChanges();

            // Column1 of the procedure's first row is taken as the id of the deadline just
            // inserted. First() throws if the procedure returns no row, and .Value throws if
            // Column1 is null.
            var deadId = ctx.SP_GET_MAX_DEADLINE_ID().First();
            return RedirectToAction("CreateMilstone", new { id = deadId.Column1.Value });
        }

        /// <summary>
        /// Renders whatever list the model binder builds from the request; no database call is made
        /// here.
        /// </summary>
        public ActionResult ListMilestoneByDeadlineID(List<MilestoneModel> list)
        {
            return PartialView(list);
        }


        /// <summary>
        /// Create new milstone
        /// </summary>
        /// <param name="id">ID of Deadline that was just created</param>
        [HttpGet]
        public ActionResult CreateMilstone(int id)
        {
            // ViewBag.endtime is the date flag shared by the milestone views: 1 means no error,
            // and -1 means the posted end time was rejected.
            ViewBag.endtime = 1;
            var dtmodel = new DeadlineDetailModel()
            {
                deadline = new DeadlineModels(),
                listMilestone = new List<MilestoneModel>(),
                milestone = new MilestoneModel(),
            };

            // The stored procedure result is materialized with ToList before First(). First()
            // throws InvalidOperationException when no deadline has this id.
            var deadline = ctx.SP_GET_DEADLINE_BY_ID(id).Select(dead => new DeadlineModels
            {
                deadlineID = dead.DEADLINE_ID,
                code = dead.CODE,
                departmentName = dead.DEPARTMENT_NAME,
                description = dead.DESCRIPTION,
                programName = dead.PROGRAM_NAME,
            }).ToList().First();

            // MILESTONE_ENDTIME.Value expects every milestone of the deadline to have an end time;
            // a null end time throws during the projection.
            var listMilestone = ctx.SP_GET_ALL_MILESTONE_BY_DEADLINE_ID(id).Select(lm => new MilestoneModel()
                                                                                         {
                                                                                             deadlineID = id,
                                                                                             endTime = lm.MILESTONE_ENDTIME.Value,
                                                                                             milestoneDescription = lm.MILESTONE_DESCRIPTION,
                                                                                             milestoneID = lm.MILESTONE_ID,
                                                                                         }).ToList();

            dtmodel.deadline = deadline;
            dtmodel.listMilestone = listMilestone;
            return View(dtmodel);
        }

        [HttpPost]
        public ActionResult CreateMilstone(DeadlineDetailModel dtm)
        {
            // The posted deadline id is wrapped in the procedure's result type, so Column1.Value
            // serves as the deadline id for every query and the insert below.
            var deadId = new SP_GET_MAX_DEADLINE_IDResult { Column1 = dtm.deadline.deadlineID };
            // The deadline header and current milestone list are loaded before validation. This
            // way, each rejection path can re-render the page with full data, not only the posted
            // fields.
            var deadline = ctx.SP_GET_DEADLINE_BY_ID(deadId.Column1.Value).Select(dl => new DeadlineModels
                                                                                        {
                                                                                            deadlineID = dl.DEADLINE_ID,
                                                                                            code = dl.CODE,
                                                                                            departmentName = dl.DEPARTMENT_NAME,
                                                                                            description = dl.DESCRIPTION,
                                                                                            programName = dl.PROGRAM_NAME,
                                                                                        }).ToList().First();

            var listMilestone = ctx.SP_GET_ALL_MILESTONE_BY_DEADLINE_ID(deadId.Column1.Value)
                                   .Select(lm => new MilestoneModel()
                                                        {
                                                            deadlineID = deadId.Column1.Value,
                                                            endTime = lm.MILESTONE_ENDTIME.Value,
                                                            milestoneDescription = lm.MILESTONE_DESCRIPTION,
                                                            milestoneID = lm.MILESTONE_ID,
                                                        }).ToList();
            dtm.listMilestone = listMilestone;
            dtm.deadline = deadline;

            // DateTime.Now.Date is today at midnight, so the end time must fall on a later day. On
            // 10 June, an end time of 10 June 00:00 is rejected and 11 June is accepted.
            if (dtm.milestone.endTime <= DateTime.Now.Date)
            {
                ViewBag.endtime = -1;
                return View("CreateMilstone", dtm);
            }

            // The new end time must be strictly later than every existing milestone end time of
            // this deadline. With milestones ending 1 July and 15 July, 10 July or 15 July is
            // rejected and 20 July is accepted. No existing milestones means only the today check
            // applies.
            var collectionEndTime = ctx.MILESTONEs.Where(end => end.DEADLINE_ID == deadId.Column1.Value)
                                           .Select(end => end.MILESTONE_ENDTIME).ToList();
            foreach (var item in collectionEndTime)
            {
                if ((item.Value >= dtm.milestone.endTime) || (dtm.milestone.endTime <= DateTime.Now.Date))
                {
                    ViewBag.endtime = -1;
                    return View("CreateMilstone", dtm);
                }
            }
            // All checks passed. The milestone row is built from the posted description and end
            // time and is tied to the deadline id taken from the form.
            ViewBag.endtime = 1;
            var milestone = new MILESTONE();
            milestone.DEADLINE_ID = deadId.Column1.Value;
            milestone.MILESTONE_DESCRIPTION = dtm.milestone.milestoneDescription;
            milestone.MILESTONE_ENDTIME = dtm.milestone.endTime;

            ctx.MILESTONEs.InsertOnSubmit(milestone);
            ctx.SubmitChanges();

            // The list is queried again after SubmitChanges so the new milestone appears. The same
            // CreateMilstone view is returned instead of a redirect, leaving the page ready for
            // the next milestone.
            var milestones = ctx.SP_GET_ALL_MILESTONE_BY_DEADLINE_ID(deadId.Column1.Value)
                                      .Select(lm => new MilestoneModel()
                                                        {
                                                            deadlineID = deadId.Column1.Value,
                                                            endTime = lm.MILESTONE_ENDTIME.Value,
                                                            milestoneDescription = lm.MILESTONE_DESCRIPTION,
                                                            milestoneID = lm.MILESTONE_ID,
                                                        }).ToList();
            dtm.listMilestone = milestones;
            return View("CreateMilstone", dtm);
        }

        [HttpGet]
        public ActionResult EditMilestone(int id)
        {
            // First() throws when no milestone has this id. The projection also expects non-null
            // DEADLINE_ID and MILESTONE_ENDTIME values.
            var milestoneModel = ctx.MILESTONEs.Where(mile => mile.MILESTONE_ID == id).Select(
                                                                                    m => new MilestoneModel()
                                                                                    {
                                                                                        deadlineID = m.DEADLINE_ID.Value,
                                                                                        endTime = m.MILESTONE_ENDTIME.Value,
                                                                                        milestoneDescription = m.MILESTONE_DESCRIPTION,
                                                                                        milestoneID = m.MILESTONE_ID,
                                                                                    }).First();
            return View(milestoneModel);
        }

        [HttpPost]
        public ActionResult EditMilestone(MilestoneModel milestone)
        {
            // Sibling milestones are loaded by the deadline id posted with the form, which is also
            // written back to the row below.
            var listMilestone = ctx.SP_GET_ALL_MILESTONE_BY_DEADLINE_ID(milestone.deadlineID)
                                   .Select(lm => new MilestoneModel()
                                   {
                                       deadlineID = milestone.deadlineID,
                                       endTime = lm.MILESTONE_ENDTIME.Value,
                                       milestoneDescription = lm.MILESTONE_DESCRIPTION,
                                       milestoneID = lm.MILESTONE_ID,
                                   }).ToList();

            // The ordering rule is that a milestone with a higher id must end strictly later, and
            // one with a lower id strictly earlier. The edited milestone matches neither
            // comparison against itself, so it is skipped. Take ids 4, 5 and 6 ending 1, 10 and 20
            // July. Moving 5 to 25 July fails because 6 ends on or before it, while 15 July
            // passes.
            foreach (var item in listMilestone)
            {
                if (((item.milestoneID > milestone.milestoneID) && (item.endTime <= milestone.endTime)) ||
                   ((item.milestoneID < milestone.milestoneID) && (item.endTime >= milestone.endTime)))
                {
                    ViewBag.endtime = -1;
                    // On rejection, the posted model is shown again with the -1 flag and nothing
                    // is saved.
                    return View("EditMilestone", milestone);
                }
            }

            ViewBag.endtime = 1;

            // The stored entity is loaded through the management service, the posted values are
            // copied onto it, and it is saved through the same service instead of ctx.
            var model = milestoneManagement.GetById(milestone.milestoneID);
            model.MILESTONE_DESCRIPTION = milestone.milestoneDescription;
            model.MILESTONE_ENDTIME = milestone.endTime;
            model.MILESTONE_ID = milestone.milestoneID;
            model.DEADLINE_ID = milestone.deadlineID;
            milestoneManagement.Save(model);
            //update list milestone


            int id = milestone.deadlineID;
            // After saving, the response is the full deadline detail view built from fresh
            // queries, rather than a redirect to DeadlineDetailFull.
            var dtmodel = new DeadlineDetailModel()
            {
                deadline = new DeadlineModels(),
                listMilestone = new List<MilestoneModel>()
            };
            var deadline = ctx.SP_GET_DEADLINE_BY_ID(id).Select(d => new DeadlineModels
            {
                deadlineID = d.DEADLINE_ID,
                code = d.CODE,
                departmentName = d.DEPARTMENT_NAME,
                description = d.DESCRIPTION,
                programName = d.PROGRAM_NAME,
            }).ToList().First();

            var milestones = ctx.SP_GET_ALL_MILESTONE_BY_DEADLINE_ID(id).Select(m => new MilestoneModel()
            {
                deadlineID = id,
                endTime = m.MILESTONE_ENDTIME.Value,
                milestoneDescription = m.MILESTONE_DESCRIPTION,
                milestoneID = m.MILESTONE_ID,
            }).ToList();

            dtmodel.deadline = deadline;
            dtmodel.listMilestone = milestones;
            return View("DeadlineDetailFull", dtmodel);

        }

        public ActionResult ConfirmDeleteMilestone(int id)
        {
            // The confirmation page only needs the id; no database lookup is made.
            var milestone = new MilestoneModel();
            milestone.milestoneID = id;
            return View(milestone);
        }

        /// <summary>
        /// Requires a valid anti-forgery token.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult DeleteMilestone(int id)
        {
            // The milestone is read before deletion to learn its deadline id, because the row is
            // gone afterwards. First() throws for an unknown id.
            var milestone = ctx.MILESTONEs.Where(d => d.MILESTONE_ID == id).First();
            var deadID = milestone.DEADLINE_ID.Value;
            milestoneManagement.Delete(id);

            //update list milestone
            var dtmodel = new DeadlineDetailModel()
            {
                deadline = new DeadlineModels(),
                listMilestone = new List<MilestoneModel>()
            };
            // Same reload as the end of EditMilestone, keyed by the deadline id captured before
            // the delete.
            var deadline = ctx.SP_GET_DEADLINE_BY_ID(deadID).Select(d => new DeadlineModels
            {
                deadlineID = d.DEADLINE_ID,
                code = d.CODE,
                departmentName = d.DEPARTMENT_NAME,
                description = d.DESCRIPTION,
                programName = d.PROGRAM_NAME,
            }).ToList().First();

            var listMilestone = ctx.SP_GET_ALL_MILESTONE_BY_DEADLINE_ID(deadID).Select(mi => new MilestoneModel()
            {
                deadlineID = deadID,
                endTime = mi.MILESTONE_ENDTIME.Value,
                milestoneDescription = mi.MILESTONE_DESCRIPTION,
                milestoneID = mi.MILESTONE_ID,
            }).ToList();

            dtmodel.deadline = deadline;
            dtmodel.listMilestone = listMilestone;
            return View("DeadlineDetailFull", dtmodel);
        }

        public ActionResult DeadlineDetail(int id)
        {
            // Shows only the deadline header without its milestones. It throws like the other
            // lookups when the id does not exist.
            var deadline = ctx.SP_GET_DEADLINE_BY_ID(id).Select(m => new DeadlineModels
            {
                deadlineID = m.DEADLINE_ID,
                code = m.CODE,
                departmentName = m.DEPARTMENT_NAME,
                description = m.DESCRIPTION,
                programName = m.PROGRAM_NAME,
            }).ToList().First();
            return View(deadline);
        }

        public ActionResult DeadlineDetailFull(int id)
        {
            var dtmodel = new DeadlineDetailModel()
            {
                deadline = new DeadlineModels(),
                listMilestone = new List<MilestoneModel>()
            };
            // Builds the same header-plus-milestones model as the CreateMilstone GET action, and
            // is the page the milestone edit and delete actions return to.
            var deadline = ctx.SP_GET_DEADLINE_BY_ID(id).Select(m => new DeadlineModels
            {
                deadlineID = m.DEADLINE_ID,
                code = m.CODE,
                departmentName = m.DEPARTMENT_NAME,
                description = m.DESCRIPTION,
                programName = m.PROGRAM_NAME,
            }).ToList().First();

            var listMilestone = ctx.SP_GET_ALL_MILESTONE_BY_DEADLINE_ID(id).Select(mi => new MilestoneModel()
            {
                deadlineID = id,
                endTime = mi.MILESTONE_ENDTIME.Value,
                milestoneDescription = mi.MILESTONE_DESCRIPTION,
                milestoneID = mi.MILESTONE_ID,
            }).ToList();

            dtmodel.deadline = deadline;
            dtmodel.listMilestone = listMilestone;
            return View(dtmodel);
        }

        [HttpGet]
        public ActionResult EditDeadline(int id)
        {
            // Dropdowns are filled as in Create. The entity is then loaded through
            // deadlineManagement and copied field by field into DeadlineModels for the partial
            // view.
            var listDep = ctx.SP_GET_ALL_DEPARTMENT().Select(dep => dep);
            ViewBag.ListDepartment = new SelectList(listDep, "DEPARTMENT_ID", "DEPARTMENT_NAME");
            var listProg = ctx.SP_GET_ALL_PROGRAM().Select(prog => prog);
            ViewBag.ListProgram = new SelectList(listProg, "PROGRAM_ID", "PROGRAM_NAME");

            var deadline = deadlineManagement.GetById(id);
            var model = new DeadlineModels();
            model.code = deadline.CODE;
            model.deadlineID = deadline.DEADLINE_ID;
            model.departmentID = deadline.DEPARTMENT_ID;
            model.description = deadline.DESCRIPTION;
            model.programID = deadline.PROGRAM_ID;
            return PartialView("EditDeadline", model);
        }

        [HttpPost]
        public ActionResult EditDeadline(DeadlineModels model)
        {
            // The posted code, department, program and description are copied onto the stored
            // entity and saved through deadlineManagement. The user is then sent back to the
            // deadline list.
            var deadline = deadlineManagement.GetById(model.deadlineID);
            deadline.CODE = model.code;
            deadline.DEPARTMENT_ID = model.departmentID;
            deadline.PROGRAM_ID = model.programID;
            deadline.DESCRIPTION = model.description;
            deadlineManagement.Save(deadline);
            deadline.DEADLINE_ID = model.deadlineID;
            var id = deadline.DEADLINE_ID;
            return RedirectToAction("Details");
        }

        /// <summary>
        /// Requires a valid anti-forgery token.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult DeleteDeadline(int id)
        {
            // Any row returned by this check blocks the delete, shows the CheckDeadline view, and
            // removes nothing.
            var listIsDeleted = ctx.SP_CHECK_DEADLINE_IS_ABLE_TO_DELETED(id).ToList();
            if (listIsDeleted.Count > 0)
               return View("CheckDeadline");
            // The deadline's milestones are removed first, through a procedure that runs
            // immediately on the context. Only then is the deadline itself deleted through
            // deadlineManagement.
            ctx.SP_DELETE_MILESTONE_BY_DEADLINE_ID(id);
            deadlineManagement.Delete(id);
            return RedirectToAction("Details");
        }

        public ActionResult ConfirmDelete(int id)
        {
            var model = new DeadlineModels();
            model.deadlineID = id;
            return View(model);
        }

        public ActionResult Index2()
        {
            // Index2 is the page the set-day actions return to after a successful add, edit or
            // delete.
            return View();
        }
        /// <summary>
        /// A cache duration of zero keeps the output cache from serving an old list, so each
        /// request queries the rows again.
        /// </summary>
        [OutputCache(Duration = 0)]
        public ActionResult ListsetDayProject()
        {
            // Each set-day row is shown with its deadline's code and description next to the
            // number of days.
            var listsetDay = ctx.SP_LIST_PROJECT_SET_DAY()
                                .Select(listProject => new SelectDayEmail
                                                        {
                                                            setdayId = listProject.SET_DAY_ID,
                                                            code = listProject.CODE,
                                                            deadlineId = listProject.DEADLINE_ID,
                                                            descDeadline = listProject.DESCRIPTION,
                                                            daysend = listProject.DAY_TO_SEND,
                                                        }).ToList();

            return PartialView(listsetDay);
        }
        [OutputCache(Duration = 0)]
        public ActionResult AddSetDay()
        {
            var listDeadline = ctx.SP_GET_CODE_NOT_SET_DAY_SEND_MAIL().Select(code => code);
            // The dropdown offers deadlines from SP_GET_CODE_NOT_SET_DAY_SEND_MAIL, using
            // DEADLINE_ID as the value and CODE as the text.
            ViewBag.listcode = new SelectList(listDeadline, "DEADLINE_ID", "CODE");
            SetDayEmailModel model = new SetDayEmailModel();
            return PartialView("AddSetDay");
        }

        /// <summary>
        /// ValidateInput(false) turns off ASP.NET request validation for this action's posted
        /// input.
        /// </summary>
        [ValidateInput(false)]
        [HttpPost]
        public ActionResult AddSetDay(SetDayEmailModel sdem)
        {
            // The dropdown is rebuilt before validation so an invalid post can re-render the form
            // with its options.
            var listDeadline = ctx.SP_GET_CODE_NOT_SET_DAY_SEND_MAIL().Select(code => code);
            ViewBag.listcode = new SelectList(listDeadline, "DEADLINE_ID", "CODE");
            if (!ModelState.IsValid)
            {
                return PartialView(sdem);
            }
            // The new row gets the chosen deadline id and the number of days, and is stored
            // through milestoneManagement.AddDay.
            SETDAYSENDMAIL setSendMailmd = new SETDAYSENDMAIL();
            setSendMailmd.DEADLINE_ID = sdem.deadlineId;
            setSendMailmd.DAY_TO_SEND = sdem.numberofDay;
            milestoneManagement.AddDay(setSendMailmd);
            return PartialView("Index2");
        }

        [OutputCache(Duration = 0)]
        public ActionResult EditSetDay(int id)
        {
            // Any exception from the lookup or from reading its fields sends the user to the
            // NotFound action of the General controller in the Manager area.
            try
            {
                var model = milestoneManagement.GetByIdSetDaySendMail(id);
                EditSetdaySentMail editModel = new EditSetdaySentMail();
                editModel.setDayID = model.SET_DAY_ID;
                // The numbers are turned into strings because EditSetdaySentMail holds days and
                // deadline id as text. The POST action parses them back.
                editModel.daysend = model.DAY_TO_SEND.ToString();
                editModel.deadlineId = model.DEADLINE_ID.ToString();
                return PartialView("EditSetDay", editModel);
            }
            catch
            {
                return RedirectToAction("NotFound", "General", new { area = "Manager" });
            }

        }

        [HttpPost, ValidateInput(false)]
        public ActionResult EditSetDay(EditSetdaySentMail userModel)
        {
            if (!ModelState.IsValid)
            {
                // An invalid post returns a full view with the posted model, not a partial.
                return View(userModel);
            }

            var model = milestoneManagement.GetByIdSetDaySendMail(userModel.setDayID);
            model.SET_DAY_ID = userModel.setDayID;
            // int.Parse expects both strings to hold whole numbers and throws FormatException
            // otherwise. Nothing in this action catches it.
            model.DEADLINE_ID = int.Parse(userModel.deadlineId);
            model.DAY_TO_SEND = int.Parse(userModel.daysend);
            milestoneManagement.SaveSetDay(model);
            var list = milestoneManagement.GetAllSetDaySendMail();
            return PartialView("Index2");
        }


        /// <summary>
        /// The GET and POST Delete actions share a name and are told apart by the HttpPost
        /// attribute and by the nullable id here.
        /// </summary>
        [OutputCache(Duration = 0)]
        public ActionResult Delete(int? id)
        {
            try
            {
                // A request without an id shows ErrorNullID. Any exception from the lookup
                // redirects to CantDelete on the General controller.
                if (!id.HasValue)
                {
                    return View("ErrorNullID");
                }
                var model = milestoneManagement.GetByIdSetDaySendMail(id.Value);
                SelectDayEmail cdm = new SelectDayEmail();
                cdm.setdayId = model.SET_DAY_ID;
                cdm.daysend = model.DAY_TO_SEND;
                return PartialView("Delete", cdm);
            }
            catch
            {
                return RedirectToAction("CantDelete", "General");
            }


        }

        [HttpPost, ValidateInput(false)]
        public ActionResult Delete(int id)
        {
            try
            {
                // The row is looked up before deletion, so an exception from either the lookup or
                // the delete shows the ErrorDeleteSetday view.
                var model = milestoneManagement.GetByIdSetDaySendMail(id);
                milestoneManagement.DeleteSetDay(id);
                var list = milestoneManagement.GetAllSetDaySendMail();
                return PartialView("Index2");
            }
            catch
            {
                return View("ErrorDeleteSetday");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the data context is disposed here, when MVC disposes the controller. The
            // management objects are left as they are.
            if (disposing) ctx.Dispose();
            base.Dispose(disposing);
        }
    }

}
