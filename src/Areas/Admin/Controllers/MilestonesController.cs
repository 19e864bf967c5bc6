/*
 * Serves the admin area's pages for deadlines, the dated milestones under each deadline, and the
 * per-deadline day counts kept as set-day records. Most reads and inserts go straight through the
 * shared data context `ctx`, calling stored procedures and tables. Some updates and deletes go
 * through the management interfaces instead. Milestone end times are kept in order: a new
 * milestone must end strictly after every existing one of its deadline and after today, and an
 * edit must not overtake a neighbour. Several actions rebuild the deadline header and milestone
 * list after each change and render it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;
using SPM.Web.Controllers;
using SPM.Entities;
using SPM.Web.Areas.Admin.Models;
using SPM.DAOs.IManager;
using SPM.DAOs.Manager;
using SPM.Web.Areas.Manager.Models;
using SPM.Web.Areas.CustomAuthorize;



namespace SPM.Web.Areas.Admin.Controllers
{
    /// <summary>
    /// Every action here is limited to the Admin role by the AdminOnly attribute on the class.
    /// </summary>
    [AdminOnly(Roles = "Admin")]
    public class MilestonesController : BaseController
    {
        /// <summary>
        /// One data context per controller instance, used by most actions and disposed in Dispose
        /// at the end of this class.
        /// </summary>
        SPMDataClassDataContext ctx = new SPMDataClassDataContext();
        /// <summary>
        /// Holds the deadline list shown by Details and SeachingDeadline; it starts with an empty
        /// list so the view never receives a null list.
        /// </summary>
        SearchDeadlineModels viewModel = new SearchDeadlineModels { list = new List<SearchDeadline>() };
        /// <summary>
        /// mihn khoi tao doi tuong
        /// </summary>
        private IProjectManagement proManagement;
        /// <summary>
        /// These managers are assigned only through the constructors; EditMilestone, EditDeadline,
        /// DeleteDeadline and the set-day actions use them, while ctx serves the rest.
        /// </summary>
        private IUserManagement userManagement;
        private IReportManagement reportManagement;
        private IDeadlineManagement deadlineManagement;
        private IMilestonesManagement milestoneManagement;
        /// <summary>
        /// The parameterless constructor builds the concrete managers and passes them to the
        /// constructor below, so both paths assign the same five fields.
        /// </summary>
        public MilestonesController()
            : this(new ProjectManagement(), new UserManagement(), new ReportManagement(), new DeadlineManagement(), new MilestonesManagement())
        {


        }

        /// <summary>
        /// Accepts the managers as interfaces so other implementations can be supplied; ctx is
        /// still created by its field initializer whichever constructor runs.
        /// </summary>
        public MilestonesController(IProjectManagement _proManagement, IUserManagement _userManagement, IReportManagement _reportManagement, IDeadlineManagement _deadlineManagement, IMilestonesManagement _milestoneManagement)
        {
            milestoneManagement = _milestoneManagement;
            proManagement = _proManagement;
            userManagement = _userManagement;
            reportManagement = _reportManagement;
            deadlineManagement = _deadlineManagement;
        }

        /// <summary>
        /// Has no view of its own and sends the request on to the deadline list.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("Details");
        }
        public ActionResult Details()
        {
            // Maps every deadline row to a SearchDeadline and sorts by deadlineId descending, so
            // the highest ID is listed first.
            List<SearchDeadline> detailsDeadline = ctx.SP_GET_ALL_DEADLINE().Select(d => new SearchDeadline
            {
                descs = d.DESCRIPTION,
                code = d.CODE,
                programName = d.PROGRAM_NAME,
                departmentName = d.DEPARTMENT_NAME,
                deadlineId = d.DEADLINE_ID,
                endTime = d.End_Time
            }).OrderByDescending(m => m.deadlineId).ToList();
            viewModel.list = detailsDeadline;
            // Stores the list under the session key "list"; SeachingDeadline overwrites the same
            // key with its filtered list.
            Session["list"] = viewModel.list;
            return View(viewModel);
        }
        public ActionResult SeachingDeadline(SearchDeadlineModels sdl)
        {
            // A missing search field is sent to the stored procedure as an empty string rather
            // than null; how the procedure treats empty strings is decided there.
            if (sdl.searchCode == null) sdl.searchCode = "";
            if (sdl.searchProgram == null) sdl.searchProgram = "";
            // Uses the same mapping and the same highest-ID-first order as Details, so the partial
            // view can swap in for the full list.
            viewModel.list = ctx.SP_SEARCH_DEADLINE_CODE_PROG(sdl.searchCode, sdl.searchProgram).Select(d => new SearchDeadline
             {
                 descs = d.DESCRIPTION,
                 code = d.CODE,
                 programName = d.PROGRAM_NAME,
                 departmentName = d.DEPARTMENT_NAME,
                 deadlineId = d.DEADLINE_ID,
                 endTime = d.End_Time
             }).OrderByDescending(m => m.deadlineId).ToList();
            Session["list"] = viewModel.list;
            return PartialView("SeachingDeadline",viewModel.list);
        }

        [HttpGet]
        public ActionResult Create()
        {
            // Sets the session entry "model" to -1 each time the create form is shown.
            Session["model"] = -1;
            var listDepartment = from dep in ctx.SP_GET_ALL_DEPARTMENT()
                                 select dep;
            // The drop-downs post DEPARTMENT_ID and PROGRAM_ID and show the names.
            ViewBag.ListDepartment = new SelectList(listDepartment, "DEPARTMENT_ID", "DEPARTMENT_NAME");
            var listProgram = from prog in ctx.SP_GET_ALL_PROGRAM()
                              select prog;

            ViewBag.ListProgram = new SelectList(listProgram, "PROGRAM_ID", "PROGRAM_NAME");
            return View();
        }
        [HttpPost]
        public ActionResult Create(DeadlineModels milestone)
        {
            // The lists are rebuilt first so that the duplicate-code return below can show the
            // form again with both drop-downs filled.
            Session["model"] = -1;
            var listDepartment = from dep in ctx.SP_GET_ALL_DEPARTMENT()
                                 select dep;
            ViewBag.ListDepartment = new SelectList(listDepartment, "DEPARTMENT_ID", "DEPARTMENT_NAME");
            var listProgram = from prog in ctx.SP_GET_ALL_PROGRAM()
                              select prog;
            ViewBag.ListProgram = new SelectList(listProgram, "PROGRAM_ID", "PROGRAM_NAME");

            // Loads every existing code and compares each one with the submitted code using
            // string.Equals, an exact, case-sensitive match; "AB1" blocks "AB1" but not "ab1".
            var listCode = ctx.DEADLINEs.Select(dead => dead.CODE).ToList();
            foreach (var code in listCode)
            {
                if (code.Equals(milestone.code))
                {
                    // ViewBag.code = -1 tells the Create view that the code is already taken;
                    // nothing is saved on this path.
                    ViewBag.code = -1;
                    return View("Create");
                }
            }

            DEADLINE Deadline = new DEADLINE();
            Deadline.PROGRAM_ID = milestone.programID;
            Deadline.CODE = milestone.code;
            Deadline.DESCRIPTION = milestone.description;
            Deadline.DEPARTMENT_ID = milestone.departmentID;
            Deadline.DEPARTMENT_ID = milestone.departmentID;
            // Inserts the new deadline and commits it before the redirect.
            ctx.DEADLINEs.InsertOnSubmit(Deadline);
            ctx.SubmitChanges();
             // Sends the user on to add milestones, passing the DEADLINE_ID read from the entity
             // after SubmitChanges.
             return RedirectToAction("CreateMilstone", new { id = Deadline.DEADLINE_ID });
        }
        /// <summary>
        /// List milestone by deadlineid
        /// </summary>
        /// <param name="list"> list milestone </param>
        /// <returns>List milestone </returns>
        public ActionResult ListMilestoneByDeadlineID(List<MilestoneModel> list)
        {
            // Renders whatever list is passed in; no data is loaded here.
            return PartialView(list);
        }
        [HttpGet]
        public ActionResult CreateMilstone(int id)
        {
            // ViewBag.endtime = 1 is the same "no error" flag the POST sets after a successful
            // insert.
            ViewBag.endtime = 1;
            var viewModel = new DeadlineDetailModel
            {
                deadline = new DeadlineModels(),
                listMilestone = new List<MilestoneModel>(),
                milestone = new MilestoneModel()
            };
            var deadline = ctx.SP_GET_DEADLINE_BY_ID(id).Select(dead => new DeadlineModels
            {
                deadlineID = dead.DEADLINE_ID,
                code = dead.CODE,
                departmentName = dead.DEPARTMENT_NAME,
                description = dead.DESCRIPTION,
                programName = dead.PROGRAM_NAME
            }).ToList();
            var listMilestone = ctx.SP_GET_ALL_MILESTONE_BY_DEADLINE_ID(id).Select(lm => new MilestoneModel
            {
                deadlineID = id,
                endTime = lm.MILESTONE_ENDTIME.Value,
                milestoneDescription = lm.MILESTONE_DESCRIPTION,
                milestoneID = lm.MILESTONE_ID
            }).ToList();
            // First throws InvalidOperationException when no deadline has this id.
            viewModel.deadline = deadline.First();
            viewModel.listMilestone = listMilestone;
            return View(viewModel);
        }
        [HttpPost]
        public ActionResult CreateMilstone(DeadlineDetailModel dtm)
        {
            // Wraps the posted deadline ID in a result object; its Column1 is read with .Value in
            // every query below.
            var deadID = new SP_GET_MAX_DEADLINE_IDResult { Column1 = dtm.deadline.deadlineID };
            var deadline = ctx.SP_GET_DEADLINE_BY_ID(deadID.Column1.Value).Select(dl => new DeadlineModels
            {
                deadlineID = dl.DEADLINE_ID,
                code = dl.CODE,
                departmentName = dl.DEPARTMENT_NAME,
                description = dl.DESCRIPTION,
                programName = dl.PROGRAM_NAME
            }).ToList();

            var listMilestone = ctx.SP_GET_ALL_MILESTONE_BY_DEADLINE_ID(deadID.Column1.Value).Select(lm => new MilestoneModel
            {
                deadlineID = deadID.Column1.Value,
                endTime = lm.MILESTONE_ENDTIME.Value,
                milestoneDescription = lm.MILESTONE_DESCRIPTION,
                milestoneID = lm.MILESTONE_ID
            }).ToList();
            // The header and list are loaded before validation so that every return path below
            // gives the view a full model.
            dtm.listMilestone = listMilestone;
            dtm.deadline = deadline.First();

            // An end time of today or earlier is refused; ViewBag.endtime = -1 flags the error in
            // the view.
            if(dtm.milestone.endTime <= DateTime.Now.Date)
            {
                ViewBag.endtime = -1;
                return View("CreateMilstone", dtm);
            }
            // Gets the end times of all milestones already under this deadline.
            var listEndtimes = (from end in ctx.MILESTONEs
                                where end.DEADLINE_ID == deadID.Column1.Value
                                select end.MILESTONE_ENDTIME).ToList();
            // Refuses the new milestone if any existing one ends on or after it, so a new
            // milestone must come strictly after all others. Example: with milestones ending Mar
            // 10 and Mar 20, a new Mar 20 is refused and Mar 21 is accepted if it is after today.
            foreach (var Endtime in listEndtimes)
            {
                if (Endtime.Value >= dtm.milestone.endTime || dtm.milestone.endTime <= DateTime.Now.Date)
                {
                    ViewBag.endtime = -1;
                    return View("CreateMilstone", dtm);
                }
            }
            ViewBag.endtime = 1;
            MILESTONE milestoneSubmit = new MILESTONE();
            milestoneSubmit.DEADLINE_ID = deadID.Column1.Value;
            milestoneSubmit.MILESTONE_DESCRIPTION = dtm.milestone.milestoneDescription;
            milestoneSubmit.MILESTONE_ENDTIME = dtm.milestone.endTime;
            // Inserts and commits the milestone before reloading the list, so the redisplayed list
            // includes it.
            ctx.MILESTONEs.InsertOnSubmit(milestoneSubmit);
            ctx.SubmitChanges();

            // The list is read again because the one loaded above was taken before the insert.
            var listMilestonenew = ctx.SP_GET_ALL_MILESTONE_BY_DEADLINE_ID(deadID.Column1.Value).Select(lm => new MilestoneModel
            {
                deadlineID = deadID.Column1.Value,
                endTime = lm.MILESTONE_ENDTIME.Value,
                milestoneDescription = lm.MILESTONE_DESCRIPTION,
                milestoneID = lm.MILESTONE_ID
            }).ToList();
            dtm.listMilestone = listMilestonenew;
            return View("CreateMilstone", dtm);

        }

        /// <summary>
        /// edit milestone
        /// </summary>
        /// <param name="id"> milestone id</param>
        /// <returns> view -- create -- </returns>
        [HttpGet]
        public ActionResult EditMilestone(int id)
        {
            // First throws InvalidOperationException when no milestone has this id, and .Value
            // throws if DEADLINE_ID or MILESTONE_ENDTIME is null.
            var model = (from mile in ctx.MILESTONEs
                         where mile.MILESTONE_ID == id
                         select new MilestoneModel
                        {
                            deadlineID = mile.DEADLINE_ID.Value,
                            endTime = mile.MILESTONE_ENDTIME.Value,
                            milestoneDescription = mile.MILESTONE_DESCRIPTION,
                            milestoneID = mile.MILESTONE_ID
                        }).First(); ;
            
            return View(model);
        }

        [HttpPost]
        public ActionResult EditMilestone(MilestoneModel milestone)
        {
            // Loads all milestones of the same deadline, including the one being edited.
            var listMilestone = ctx.SP_GET_ALL_MILESTONE_BY_DEADLINE_ID(milestone.deadlineID).Select(lm => new MilestoneModel
            {
                deadlineID = milestone.deadlineID,
                endTime = lm.MILESTONE_ENDTIME.Value,
                milestoneDescription = lm.MILESTONE_DESCRIPTION,
                milestoneID = lm.MILESTONE_ID
            }).ToList();

            // Milestone IDs act as the order: a milestone with a higher ID must end strictly
            // later, and one with a lower ID strictly earlier. Equal IDs match neither condition,
            // so the row being edited is never compared with itself. Example: IDs 5 (Mar 1), 7
            // (Mar 10) and 9 (Mar 20); moving 7 to Mar 25 fails against 9, while Mar 15 passes.
            foreach (var lm in listMilestone)
            {
                if ((lm.milestoneID > milestone.milestoneID && lm.endTime <= milestone.endTime) ||
                    (lm.milestoneID < milestone.milestoneID && lm.endTime >= milestone.endTime))
                {
                    // On a conflict the posted model is shown again with the error flag and
                    // nothing is saved.
                    ViewBag.endtime = -1;
                    return View("EditMilestone", milestone);
                }
            }
            ViewBag.endtime = 1;
            // Loads the stored entity through the manager and copies the posted values onto it
            // before saving.
            var milestoneEdit = milestoneManagement.GetById(milestone.milestoneID);
            milestoneEdit.MILESTONE_DESCRIPTION = milestone.milestoneDescription;
            milestoneEdit.MILESTONE_ENDTIME = milestone.endTime;
            milestoneEdit.MILESTONE_ID = milestone.milestoneID;
            milestoneEdit.DEADLINE_ID = milestone.deadlineID;
            milestoneManagement.Save(milestoneEdit);

            // After saving, rebuilds the deadline header and its updated milestone list for the
            // full detail view.
            int id = milestone.deadlineID;
            var viewModel = new DeadlineDetailModel
             {
                 deadline = new DeadlineModels(),
                 listMilestone = new List<MilestoneModel>(),
             };
            var deadline = ctx.SP_GET_DEADLINE_BY_ID(id).Select(d => new DeadlineModels
            {
                deadlineID = d.DEADLINE_ID,
                code = d.CODE,
                departmentName = d.DEPARTMENT_NAME,
                description = d.DESCRIPTION,
                programName = d.PROGRAM_NAME
            }).ToList();
            var list = ctx.SP_GET_ALL_MILESTONE_BY_DEADLINE_ID(id).Select(m => new MilestoneModel
            {
                deadlineID = id,
                endTime = m.MILESTONE_ENDTIME.Value,
                milestoneDescription = m.MILESTONE_DESCRIPTION,
                milestoneID = m.MILESTONE_ID
            }).ToList();
            viewModel.deadline = deadline.First();
            viewModel.listMilestone = list;
            return View("DeadlineDetailFull", viewModel);
        }

        /// <summary>
        /// delete a milestone confirm
        /// </summary>
        /// <param name="id">milestone id</param>
        /// <returns>view confirm</returns>
        public ActionResult ConfirmDeleteMilestone(int id)
        {
            // Builds a model holding only the milestone ID, which is all the confirm view is
            // given.
            MilestoneModel milestone = new MilestoneModel();
            milestone.milestoneID = id;
            return View(milestone);
        }

        /// <summary>
        /// delete a milestone
        /// </summary>
        /// <param name="id">milestone id</param>
        /// <returns>view delatilfulldeadlinemilestone</returns>
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult DeleteMilestone(int id)
        {
            // The milestone is read before deletion because its DEADLINE_ID is needed afterwards
            // to reload the detail page. First throws if the id matches no row.
            var milestone = ctx.MILESTONEs.Where(d => d.MILESTONE_ID == id).First();
            int idDeadline = milestone.DEADLINE_ID.Value;
            // Deletes through the manager, then reloads the header and list from ctx.
            milestoneManagement.Delete(id);
            var viewModel = new DeadlineDetailModel
            {
                deadline = new DeadlineModels(),
                listMilestone = new List<MilestoneModel>()
            };
            var Deadline =
                (from dl in ctx.SP_GET_DEADLINE_BY_ID(idDeadline)
                 select new DeadlineModels()
                 {
                     deadlineID = dl.DEADLINE_ID,
                     code = dl.CODE,
                     departmentName = dl.DEPARTMENT_NAME,
                     description = dl.DESCRIPTION,
                     programName = dl.PROGRAM_NAME
                 }).ToList();
            var listMilestone =
                (from mi in ctx.SP_GET_ALL_MILESTONE_BY_DEADLINE_ID(idDeadline)
                 select new MilestoneModel()
                 {
                     deadlineID = idDeadline,
                     endTime = mi.MILESTONE_ENDTIME.Value,
                     milestoneDescription = mi.MILESTONE_DESCRIPTION,
                     milestoneID = mi.MILESTONE_ID
                 }).ToList();
            // First throws if the parent deadline cannot be found.
            viewModel.deadline = Deadline.First();
            viewModel.listMilestone = listMilestone;
            return View("DeadlineDetailFull", viewModel);
        }


        /// <summary>
        /// deadline detail
        /// </summary>
        /// <param name="id">id deadline</param>
        /// <returns>view detail deadline for user</returns>

        public ActionResult DeadlineDetail(int id)
        {
            // Shows only the deadline header, without milestones; First throws when no row
            // matches.
            var model = (from m in ctx.SP_GET_DEADLINE_BY_ID(id)select
                             new DeadlineModels
            {
                deadlineID = m.DEADLINE_ID,
                code = m.CODE,
                departmentName = m.DEPARTMENT_NAME,
                description = m.DESCRIPTION,
                programName = m.PROGRAM_NAME
            }).ToList();
            return View(model.First());
        }

        /// <summary>
        /// deadline detail with all milestones of it
        /// </summary>
        /// <param name="id">id deadline</param>
        /// <returns>view detail deadline with milestones</returns>
        public ActionResult DeadlineDetailFull(int id)
        {
            // Starts with empty parts and then replaces both with the queried header and milestone
            // list.
            var viewModel = new DeadlineDetailModel
            {
                deadline = new DeadlineModels(),
                listMilestone = new List<MilestoneModel>()
            };
            var deadline = ctx.SP_GET_DEADLINE_BY_ID(id).Select(m => new DeadlineModels
            {
                deadlineID = m.DEADLINE_ID,
                code = m.CODE,
                departmentName = m.DEPARTMENT_NAME,
                description = m.DESCRIPTION,
                programName = m.PROGRAM_NAME
            }).ToList();
            // Each milestone's end time is read with .Value, so a row with a null end time throws
            // here.
            var list = ctx.SP_GET_ALL_MILESTONE_BY_DEADLINE_ID(id).Select(mi => new MilestoneModel
            {
                deadlineID = id,
                endTime = mi.MILESTONE_ENDTIME.Value,
                milestoneDescription = mi.MILESTONE_DESCRIPTION,
                milestoneID = mi.MILESTONE_ID
            }).ToList();
            viewModel.deadline = deadline.First();
            viewModel.listMilestone = list;
            return View(viewModel);

        }

        /// <summary>
        /// edit deadline
        /// </summary>
        /// <param name="id">deadline id</param>
        /// <returns>view edit deadline</returns>
        [HttpGet]
        public ActionResult EditDeadline(int id)
        {
            // Fills the department and program drop-downs the same way Create does.
            var listDepartment = from dep in ctx.SP_GET_ALL_DEPARTMENT()
                                 select dep;
            ViewBag.ListDepartment = new SelectList(listDepartment, "DEPARTMENT_ID", "DEPARTMENT_NAME");
            var listProgram = from prog in ctx.SP_GET_ALL_PROGRAM()
                              select prog;

            ViewBag.ListProgram = new SelectList(listProgram, "PROGRAM_ID", "PROGRAM_NAME");

           
            // Copies the stored deadline into the edit model, including its department and program
            // IDs.
            var deadline =  deadlineManagement.GetById(id);
             var editDeadline = new DeadlineModels();
          editDeadline.code = deadline.CODE;
          editDeadline.deadlineID = deadline.DEADLINE_ID;
          editDeadline.departmentID = deadline.DEPARTMENT_ID;
          editDeadline.description = deadline.DESCRIPTION;
          editDeadline.programID = deadline.PROGRAM_ID;

            // Returned as a partial view.
            return PartialView("EditDeadline",editDeadline);
        }

        [HttpPost]
        public ActionResult EditDeadline(DeadlineModels model)
        {
            // Loads the stored deadline, overwrites code, department, program and description, and
            // saves through the manager.
            DEADLINE deadline = deadlineManagement.GetById(model.deadlineID);
            deadline.CODE = model.code;
            deadline.DEPARTMENT_ID = model.departmentID;
            deadline.PROGRAM_ID = model.programID;
            deadline.DESCRIPTION = model.description;
            deadlineManagement.Save(deadline);
            // Sets DEADLINE_ID on the entity after Save has already run.
            deadline.DEADLINE_ID = model.deadlineID;
            return RedirectToAction("Details");
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult DeleteDeadline(int id)
        {
            // If the check procedure returns any row, the deadline is left untouched and the
            // CheckDeadline view explains why.
            var checkDeadline = ctx.SP_CHECK_DEADLINE_IS_ABLE_TO_DELETED(id).ToList();
            if (checkDeadline.Count > 0) return View("CheckDeadline");
            else
            {
                // Removes the deadline's milestones first, then the deadline, so no milestone row
                // is left pointing at the removed deadline.
                ctx.SP_DELETE_MILESTONE_BY_DEADLINE_ID(id);
                deadlineManagement.Delete(id);
                return RedirectToAction("Details");
            }
        }
        /// <summary>
        /// confirm delete deadline
        /// </summary>
        /// <param name="id">deadline id</param>
        /// <returns>view confirmdeletedeadline</returns>
        public ActionResult ConfirmDelete(int id)
        {
            // Builds a model holding only the deadline ID for the confirm view.
            DeadlineModels deadline = new DeadlineModels();
            deadline.deadlineID = id;
            return View(deadline);
        }
        /// <summary>
        /// Page for the set-day records; the set-day POST actions below return this view after they
        /// save.
        /// </summary>
        public ActionResult Index2()
        {
            return View();
        }

        /// <summary>
        /// Duration = 0 turns off output caching, so the list is read again on each request.
        /// </summary>
        [OutputCache(Duration = 0)]
        public ActionResult ListsetDayProject()
        {
            // Maps each row from the procedure to a SelectDayEmail holding the record ID, the
            // deadline code and description, and the day count.
            var listsDayProject = (from listProject in ctx.SP_LIST_PROJECT_SET_DAY()
                                   select new SelectDayEmail()
                                   {
                                       setdayId = listProject.SET_DAY_ID,
                                       code = listProject.CODE,
                                       deadlineId = listProject.DEADLINE_ID,
                                       descDeadline = listProject.DESCRIPTION,
                                       daysend = listProject.DAY_TO_SEND
                                   }).ToList();
            return PartialView(listsDayProject);
        }
        [OutputCache(Duration = 0)]
        public ActionResult AddSetDay()
        {
            // The drop-down is filled from SP_GET_CODE_NOT_SET_DAY_SEND_MAIL, posting DEADLINE_ID
            // and showing CODE.
            var listcode = from code in ctx.SP_GET_CODE_NOT_SET_DAY_SEND_MAIL()
                           select code;
            ViewBag.listcode = new SelectList(listcode, "DEADLINE_ID", "CODE");
            return PartialView("AddSetDay");
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult AddSetDay(SetDayEmailModel sdem)
        {
            // The drop-down is rebuilt before validation so that an invalid form can be shown
            // again with its choices.
            var listcode = from code in ctx.SP_GET_CODE_NOT_SET_DAY_SEND_MAIL()
                           select code;
            ViewBag.listcode = new SelectList(listcode, "DEADLINE_ID", "CODE");
            if(!ModelState.IsValid)
            {
                return PartialView(sdem);
            }
            // Copies the chosen deadline and day count into a new record and adds it through the
            // manager.
            SETDAYSENDMAIL sdm = new SETDAYSENDMAIL();

            sdm.DEADLINE_ID = sdem.deadlineId;
            sdm.DAY_TO_SEND = sdem.numberofDay;
            milestoneManagement.AddDay(sdm);
            return PartialView("Index2");
        }
        [OutputCache(Duration = 0)]
        public ActionResult EditSetDay(int id)
        {
            // Cai nay ghi trong milestonemanage 
            try
            {
                // Any exception while loading or mapping the record sends the user to the admin
                // NotFound page.
                var editSetDay = milestoneManagement.GetByIdSetDaySendMail(id);
                EditSetdaySentMail editobj = new EditSetdaySentMail();
                editobj.setDayID = editSetDay.SET_DAY_ID;
                // The deadline ID and day count are turned into strings for the edit model; the
                // POST parses them back with int.Parse.
                editobj.deadlineId = editSetDay.DEADLINE_ID.ToString();
                editobj.daysend = editSetDay.DAY_TO_SEND.ToString();
                // Keeps the deadline ID in TempData, which holds it until it is read on a later
                // request.
                TempData["deadlineId"] = editobj.deadlineId;
                 return PartialView("EditSetDay",editobj);
            }
            catch
            {
                return RedirectToAction("NotFound", "General", new { area = "Admin" });
            }
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult EditSetDay(EditSetdaySentMail editModel)
        {
            // An invalid model is returned as a full view of the posted values; nothing is saved.
            if (!ModelState.IsValid)
            {
                return View(editModel);
            }
            var editsetday = milestoneManagement.GetByIdSetDaySendMail(editModel.setDayID);
            
            editsetday.SET_DAY_ID = editModel.setDayID;
            // int.Parse throws FormatException on text that is not a whole number, and nothing
            // here catches it.
            editsetday.DEADLINE_ID = int.Parse(editModel.deadlineId);
            editsetday.DAY_TO_SEND = int.Parse(editModel.daysend);
            milestoneManagement.SaveSetDay(editsetday);
            // Reads the full set-day list; the result is not passed to the Index2 partial view.
            var listsetday = milestoneManagement.GetAllSetDaySendMail();
            return PartialView("Index2");
        }

        /// <summary>
        /// GET overload for confirming a set-day deletion; the POST overload below does the delete.
        /// </summary>
        [OutputCache(Duration = 0)]
        public ActionResult Delete(int? id)
        {
            try
            {
                // A request with no id shows ErrorNullID instead of a lookup.
                if (!id.HasValue)
                {
                    return View("ErrorNullID");
                }

                var delSetDay = milestoneManagement.GetByIdSetDaySendMail(id.Value);


                SelectDayEmail delsetday = new SelectDayEmail();
                delsetday.setdayId = delSetDay.SET_DAY_ID;
                delsetday.daysend = delSetDay.DAY_TO_SEND;
                return PartialView("Delete", delsetday);
            }
            catch
            {
                // Any exception during lookup or mapping redirects to CantDelete in the General
                // controller, with no area given.
                return RedirectToAction("CantDelete", "General");
            }
        }
        [ValidateInput(false)]
        [HttpPost]
        public ActionResult Delete(int id)
        {

            try
            {
                // Looks the record up before deleting it; any exception from the lookup or the
                // delete shows ErrorDeleteSetday.
                var delid = milestoneManagement.GetByIdSetDaySendMail(id);
                milestoneManagement.DeleteSetDay(id);
                var listsetday = milestoneManagement.GetAllSetDaySendMail();
                return PartialView("Index2");

            }
            catch
            {
                return View("ErrorDeleteSetday");
            }
        }

        /// <summary>
        /// Disposes the data context only when called with disposing true; the managers are not
        /// disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) ctx.Dispose();
            base.Dispose(disposing);
        }
    }
}
