/*
 * Controller that lists, creates, edits and deletes user type records through an injected manager
 * and answers with partial views. The parameterless constructor builds a TypeUserManager, and the
 * other accepts any ITypeUserManager. Request data arrives in AddModel or EditModel and is copied
 * onto a TypeUser entity before the manager stores it. Each successful POST reads every record
 * again and renders the List partial, so the caller gets a refreshed list after every change.
 */
using System.Web.Mvc;
using SPM.DAOs.IManager;
using SPM.DAOs.Manager;
using SPM.Entities;
using SPM.Web.Models;

namespace SPM.Web.Controllers
{
	public class TypeUserController : Controller
    {
        // GET: /TypeUser/

		private ITypeUserManager typeUserManager;

		public TypeUserController() : this(new TypeUserManager()) {}

		public TypeUserController(ITypeUserManager _typeUserManager)
		{
			typeUserManager = _typeUserManager;
		}

        public ActionResult Index()
        {
            return View();
        }

		/// <summary>
		/// A duration of zero keeps this response out of the output cache, so the list always shows
		/// current records.
		/// </summary>
		[OutputCache(Duration = 0)]
		public ActionResult List()
		{
			var varTypeUsers = typeUserManager.GetAll();
			return PartialView(varTypeUsers);
		}

		// GET: /TypeUser/Create/
		[OutputCache(Duration = 0)]
		public ActionResult Create()
		{
			var varInsModelTypeUser = new AddModel();

			return PartialView("Create", varInsModelTypeUser);
		}

		// POST: /TypeUser/Create/
		[HttpPost]
		public ActionResult Create(AddModel tUser)
		{
			// When validation fails, the full view named after the action is returned instead of a
			// partial.
			if (ModelState.IsValid == false)
			{
				return View(tUser);
			}

			var varInsModelTypeUser = new TypeUser();
			varInsModelTypeUser.Type = tUser.typeUser;

			typeUserManager.Add(varInsModelTypeUser);
			var varTypeUsers = typeUserManager.GetAll();
            return PartialView("List", varTypeUsers);
		}

        // GET: /TypeUser/Edit/5
        [OutputCache(Duration = 0)]
        public ActionResult Edit(int id)
        {
            var varTypeUser = typeUserManager.GetById(id);
            var varModelTypeUser = new EditModel();

            varModelTypeUser.id = varTypeUser.ID;
            varModelTypeUser.typeUser = varTypeUser.Type;

            return PartialView("Edit", varModelTypeUser);
        }

		// POST: /TypeUser/Edit/5
		[HttpPost]
		public ActionResult Edit(EditModel tUserModel)
		{
			if (ModelState.IsValid == false)
			{
				return View(tUserModel);
			}

			var varTypeUser = typeUserManager.GetById(tUserModel.id);
			varTypeUser.ID = tUserModel.id;
            varTypeUser.Type = tUserModel.typeUser;

			// UpdateModel applies matching request values onto the loaded entity before it is
			// saved.
			UpdateModel(varTypeUser);
			typeUserManager.Save(varTypeUser);
			var varTypeUsers = typeUserManager.GetAll();
			return PartialView("List", varTypeUsers);
		}

        // GET: /TypeUser/Delete/5
        [OutputCache(Duration = 0)]
        public ActionResult Delete(int? id)
        {
            // id.Value throws when no id is supplied in the request.
            var varTypeUser = typeUserManager.GetById(id.Value);
            var varDeleteTypeUser = new DeleteModel();

            varDeleteTypeUser.id = varTypeUser.ID;
            varDeleteTypeUser.typeUser = varTypeUser.Type;


            return PartialView("Delete", varDeleteTypeUser);
        }

		// POST: /TypeUser/Delete/5
		[HttpPost]
		public ActionResult Delete(int id)
		{
			typeUserManager.Delete(id);
			var varTypeUsers = typeUserManager.GetAll();
			return PartialView("List", varTypeUsers);
		}
    }
}
