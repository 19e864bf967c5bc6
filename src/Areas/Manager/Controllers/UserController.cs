/*
 * An MVC controller in the Manager area lets the signed-in user change their password, edit their
 * own profile and view one user's details. The current user is always found by the login name in
 * User.Identity.Name. Lookups and saves go through userManager, while the shared LINQ to SQL
 * context ctx serves the password check, the program and department dropdowns and the detail
 * procedure. ctx lives as long as the controller instance and is released in Dispose.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using SPM.Entities;
using SPM.DAOs.IManager;
using SPM.DAOs.Manager;
using System.Security.Cryptography;
using System.Text;
using SPM.Web.Areas.Manager.Models;
using SPM.Web.Areas.CustomAuthorize;

namespace SPM.Web.Areas.Manager.Controllers
{
    [ManagerOnly(Roles = "Manager")]
    public class UserController : SPM.Web.Controllers.BaseController
    {
        IUserManagement userManager;
        IProjectManagement proManager;

        /// <summary>
        /// The parameterless constructor chains to the injecting one with concrete UserManagement
        /// and ProjectManagement, so the default MVC factory can build the controller while other
        /// callers can pass their own implementations.
        /// </summary>
        public UserController()
            : this(new UserManagement(), new ProjectManagement())
        {
        }

        /// <summary>
        /// One context per controller instance, shared by every action and disposed in Dispose.
        /// </summary>
        SPMDataClassDataContext ctx = new SPMDataClassDataContext();

        public UserController(IUserManagement _userManager, IProjectManagement _projectManager)
        {
            userManager = _userManager;
            proManager = _projectManager;
        }

        //
        // GET: /User/

        public ActionResult Index()
        {
            return View();
        }

        //Authorize the users get the change password page:GET
        public ActionResult ChangePass()
        {
            return View();
        }

        //Authorize the users change password:POST
        [ValidateInput(false)]
        [HttpPost]
        public ActionResult ChangePass(ChangePasswordModel cpmodel)
        {
            if (!ModelState.IsValid)
            {
                return View(cpmodel);
            }
            // The old password is hashed the same way as the stored value, so the query can
            // compare the two strings directly.
            string encryptPasswordInput = ComputeHash(cpmodel.OldPassword, new MD5CryptoServiceProvider());
            USER user = userManager.GetByEmail(User.Identity.Name);
            // The query is deferred and only runs when Count() is called, once per Count() call.
            var userPass = from h in ctx.USERs where (h.EMAIL == User.Identity.Name) && (h.PASSWORD == encryptPasswordInput) select h.PASSWORD;

            // A count above zero means the email and old-password hash matched a row. The new hash
            // is taken from ConfirmPassword.
            if (userPass.Count() > 0)
            {
                user.PASSWORD = ComputeHash(cpmodel.ConfirmPassword, new MD5CryptoServiceProvider());
                // SubmitChanges flushes whatever ctx is tracking, then userManager.Save persists
                // the user object it returned.
                ctx.SubmitChanges();

                // Save to user table
                userManager.Save(user);
                SetNotification("Change password is successful", SPM.Web.Controllers.NotificationEnumeration.Success, true);

                return RedirectToAction("Index", "Home");
            }
            else if (userPass.Count() == 0)
            {
                // A zero count means the old password did not match, so the form is shown again
                // with this message.
                ViewBag.err = "Old password is wrong";
                return View(cpmodel);
            }
            else
                return RedirectToAction("Index", "Home");
        }

        //Get UpdateProfile:GET
        public ActionResult UpdateProfile(string uname)
        {
            USER user = userManager.GetByEmail(User.Identity.Name);

            UpdateModel vmodel = new UpdateModel();
            vmodel.fullName = user.FULL_NAME;
            vmodel.birthday = user.BIRTHDAY;
            vmodel.workPlace = user.WORK_PLACE;
            vmodel.phoneNumber = user.PHONE_NUMBER;

            // The dropdowns list every program and department, with the id as value and the name
            // as text.
            var listProgram = ctx.PROGRAMs.Select(program => program);
            ViewBag.listProgramBag = new SelectList(listProgram, "PROGRAM_ID", "PROGRAM_NAME");

            var listDepartment = ctx.DEPARTMENTs.Select(department => department);
            ViewBag.listDepartmentBag = new SelectList(listDepartment, "DEPARTMENT_ID", "DEPARTMENT_NAME");

            // The selected dropdown values are ids held as strings, matching the value fields of
            // the SelectLists above.
            vmodel.programName = user.PROGRAM_ID.ToString();
            vmodel.departmentName = user.DEPARTMENT_ID.ToString();
            return View(vmodel);
        }

        //Passing Update profile:POST
        [ValidateInput(false)]
        [HttpPost]
        public ActionResult UpdateProfile(UpdateModel umodel)
        {
            // The lists are rebuilt before validation so that an invalid form shown again still
            // has its dropdowns.
            var listProgram = ctx.PROGRAMs.Select(program => program);
            ViewBag.listProgramBag = new SelectList(listProgram, "PROGRAM_ID", "PROGRAM_NAME");

            var listDepartment = ctx.DEPARTMENTs.Select(department => department);
            ViewBag.listDepartmentBag = new SelectList(listDepartment, "DEPARTMENT_ID", "DEPARTMENT_NAME");

            // Validate ModelState
            try
            {
                if (!ModelState.IsValid)
                {
                    return View(umodel);
                }

                // assign user to update every profile that user want
                USER user = userManager.GetByEmail(User.Identity.Name);
                user.FULL_NAME = umodel.fullName;
                user.BIRTHDAY = umodel.birthday;
                user.WORK_PLACE = umodel.workPlace;
                user.PHONE_NUMBER = umodel.phoneNumber;
                // Int32.Parse throws on a non-numeric value. The catch below turns that, or any
                // save error, into an error notification and still redirects home.
                user.DEPARTMENT_ID = Int32.Parse(umodel.departmentName);
                user.PROGRAM_ID = Int32.Parse(umodel.programName);

                // Save to user table
                userManager.Save(user);
                SetNotification("Update profile is successful", SPM.Web.Controllers.NotificationEnumeration.Success, true);
            }
            catch
            {
                SetNotification("Update profile is failed", SPM.Web.Controllers.NotificationEnumeration.Error, true);
            }
            return RedirectToAction("Index", "Home");
        }

        //Compute hash string
        public string ComputeHash(string input, HashAlgorithm algorithm)
        {
            // Output is uppercase hex byte pairs joined by hyphens. For example, bytes 0x0A and
            // 0xFF give "0A-FF", and a 16-byte MD5 digest gives 47 characters.
            Byte[] inputBytes = Encoding.UTF8.GetBytes(input);
            Byte[] hashedBytes = algorithm.ComputeHash(inputBytes);
            return BitConverter.ToString(hashedBytes);
        }

        public ActionResult UserDetail(int userId)
        {
            // A null birthday becomes DateTime.MinValue. SingleOrDefault gives null when the
            // procedure returns no row and throws when it returns more than one.
            _UserDetailModel detailinfor = ctx.SP_GET_INFOR_OF_USER_BY_ID(userId).Select(infor => new _UserDetailModel
            {
                userId = infor.USER_ID,
                fullName = infor.FULL_NAME,
                birthday = infor.BIRTHDAY ?? default(DateTime),
                email = infor.EMAIL,
                phoneNumber = infor.PHONE_NUMBER,
                role = infor.ROLE_NAME,
                workPlace = infor.WORK_PLACE,
                dept = infor.DEPARTMENT_NAME,
                program = infor.PROGRAM_NAME
            }).SingleOrDefault();

            return View(detailinfor);
        }

        protected override void Dispose(bool disposing)
        {
            // ctx is disposed only on an explicit dispose, before the base class cleans up.
            if (disposing) ctx.Dispose();
            base.Dispose(disposing);
        }
    }
}
