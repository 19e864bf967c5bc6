/*
 * Admin-area MVC controller for listing, creating, editing, deleting and showing events. Reads go
 * through the ctx data context: the SP_GET_ALL_EVENT and SP_GET_INFOR_EVENT_BY_ID stored
 * procedures, plus the TYPEEVENTs table that fills the type dropdown. Writes go through the
 * IEventManagement instance. Create and edit each pair a GET action that builds the form with a
 * POST action that validates, copies the model onto an EVENT entity and redirects to
 * IndexListEvent. The ctx context lives as long as the controller and is released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Mvc;
using System.Web.UI;
using SPM.DAOs.IManager;
using System.Web.Routing;
using SPM.DAOs.Manager;
using SPM.Entities;
using SPM.Web.Areas.Admin.Models;
using SPM.Web.Areas.CustomAuthorize;

namespace SPM.Web.Areas.Admin.Controllers
{
    [AdminOnly(Roles = "Admin")]
    public class EventController : SPM.Web.Controllers.BaseController
    {
        /// <summary>
        /// Used for all writes and for the GetById lookups; assigned only in the constructor.
        /// </summary>
        private IEventManagement eventManager;

        /// <summary>
        /// Chains to the injecting constructor with a new EventManagement, so the controller can
        /// also be built with no arguments.
        /// </summary>
        public EventController() : this(new EventManagement()) { }
        /// <summary>
        /// Kept apart from eventManager; it serves the reads and is disposed together with the
        /// controller.
        /// </summary>
        SPMDataClassDataContext ctx = new SPMDataClassDataContext();

        public EventController(IEventManagement _eventManager)
        {
            eventManager = _eventManager;
        }

        //
        // GET: /Admin/Event/
        public ActionResult IndexListEvent()
        {
            return View();
        }


        public ActionResult ListEvents()
        {
            // EVENT_DATE.Value throws if any returned row has a null date, and that fails the
            // whole list.
            List<SelectEventModel> listEvent = ctx.SP_GET_ALL_EVENT().Select(list => new SelectEventModel
            {
                eventId = list.EVENT_ID,
                eventTypeName = list.TYPE_NAME,
                eventTitle = list.EVENT_TITLE,
                eventContent = list.EVENT_CONTENT,
                eventDate = list.EVENT_DATE.Value
            }).ToList();
            return PartialView(listEvent);
        }

        /// <summary>
        /// Duration 0 keeps the empty form from being served from the output cache.
        /// </summary>
        [OutputCache(Duration = 0)]
        public ActionResult AddNewEvent()
        {
            // TYPE_ID is the option value and TYPE_NAME is the shown text, so the posted
            // eventTypeName carries the type id as a string.
            ViewBag.listTypeEvent = new SelectList(ctx.TYPEEVENTs.Select(typeEvent => typeEvent), "TYPE_ID", "TYPE_NAME");
            AddEventModel events = new AddEventModel();
            return View("AddNewEvent");
        }

        /// <summary>
        /// ValidateInput(false) turns off request validation for this action, so markup in the
        /// content can be posted.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult AddNewEvent(AddEventModel events)
        {
            // Built before validation so that a redisplayed form still has its dropdown.
            ViewBag.listTypeEvent = new SelectList(ctx.TYPEEVENTs.Select(typeEvent => typeEvent), "TYPE_ID", "TYPE_NAME");
            if (ModelState.IsValid)
            {
                EVENT eve = new EVENT();
                // int.Parse throws FormatException for a non-numeric value; the dropdown posts a
                // TYPE_ID.
                eve.TYPE_ID = int.Parse(events.eventTypeName);
                eve.EVENT_TITLE = events.eventTitle;
                eve.EVENT_CONTENT = events.eventContent;
                // The creation date is the server's current time; the form does not supply one.
                eve.EVENT_DATE = DateTime.Now;
                eventManager.Add(eve);
                eventManager.Save(eve);
                return RedirectToAction("IndexListEvent");
            }
            // No model is passed, so the form is refilled from ModelState, which keeps the posted
            // values and errors.
            return View();
        }

        [OutputCache(Duration = 0)]
        public ActionResult EditEvent(int id)
        {
            // Any exception redirects to NotFound. That includes the NullReferenceException raised
            // when GetById yields null and the one raised by a null EVENT_DATE.
            try
            {
                EVENT eve = eventManager.GetById(id);
                ViewBag.listTypeEvent = new SelectList(ctx.TYPEEVENTs.Select(typeEvent => typeEvent), "TYPE_ID", "TYPE_NAME");
                EditEventModel eventEmodel = new EditEventModel();
                eventEmodel.eventId = eve.EVENT_ID;
                eventEmodel.eventTypeName = eve.TYPE_ID.ToString();
                eventEmodel.eventTitle = eve.EVENT_TITLE;
                eventEmodel.eventContent = eve.EVENT_CONTENT;
                // ToShortDateString uses the current culture and drops the time of day. The POST
                // action reads the value back with DateTime.Parse in the same culture, so saving
                // an edit sets the time to midnight.
                eventEmodel.eventDate = eve.EVENT_DATE.Value.ToShortDateString();
                return View("EditEvent", eventEmodel);
            }
            catch
            {
                return RedirectToAction("NotFound", "General", new { area = "Admin" });
            }
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult EditEvent(EditEventModel eventModel)
        {
            // On failure the dropdown is rebuilt and the posted model is shown again unchanged.
            if (!ModelState.IsValid)
            {
                ViewBag.listTypeEvent = new SelectList(ctx.TYPEEVENTs.Select(typeEvent => typeEvent), "TYPE_ID", "TYPE_NAME");
                return View(eventModel);
            }
            // There is no try/catch here, so a failed lookup, a bad type id or a bad date string
            // throws out of the action.
            EVENT eve = eventManager.GetById(eventModel.eventId);
            eve.EVENT_ID = eventModel.eventId;
            eve.TYPE_ID = int.Parse(eventModel.eventTypeName);
            eve.EVENT_TITLE = eventModel.eventTitle;
            eve.EVENT_CONTENT = eventModel.eventContent;
            eve.EVENT_DATE = DateTime.Parse(eventModel.eventDate);
            eventManager.Save(eve);
            var eventIndex = eventManager.GetAll();
            return RedirectToAction("IndexListEvent");
        }

        /// <summary>
        /// The GET overload takes int?, which gives it a different signature from the POST
        /// overload. A missing id shows ErrorNullID instead of failing binding.
        /// </summary>
        [OutputCache(Duration = 0)]
        public ActionResult Delete(int? id)
        {
            try
            {
                if (!id.HasValue)
                {
                    return View("ErrorNullID");
                }
                EVENT eve = eventManager.GetById(id.Value);
                SelectEventModel eventDisplay = new SelectEventModel();
                eventDisplay.eventId = eve.EVENT_ID;
                eventDisplay.eventTitle = eve.EVENT_TITLE;
                // The confirmation partial needs only the id and the title.
                return PartialView("Delete", eventDisplay);
            }
            catch
            {
                // No area is given, so the current area route value is used.
                return RedirectToAction("CantDelete", "General");
            }
        }

        [HttpPost]
        [OutputCache(Duration = 0)]
        public ActionResult Delete(int id)
        {
            try
            {
                EVENT eve = eventManager.GetById(id);
                eventManager.Delete(id);
                var eventIndex = eventManager.GetAll();
                // Renders IndexListEvent as a partial view instead of redirecting.
                return PartialView("IndexListEvent");

            }
            catch
            {
                return View("ErrorDeleteEvent");
            }
        }

        /// <summary>
        /// The id binds from a value named eID. SingleOrDefault gives a null model when no row
        /// matches and throws when more than one row does.
        /// </summary>
        public ActionResult DetailsEvent(int eID)
        {
            SelectEventModel eventDetails = ctx.SP_GET_INFOR_EVENT_BY_ID(eID).Select(list => new SelectEventModel
            {
                eventId = list.EVENT_ID,
                eventTypeName = list.TYPE_NAME,
                eventTitle = list.EVENT_TITLE,
                eventContent = list.EVENT_CONTENT,
                eventDate = list.EVENT_DATE.Value
            }).SingleOrDefault(); ;
            return View(eventDetails);
        }

        /// <summary>
        /// ctx is released only on an explicit dispose, before the base class does its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) ctx.Dispose();
            base.Dispose(disposing);
        }
    }
}
