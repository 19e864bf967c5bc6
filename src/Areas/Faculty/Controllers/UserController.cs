/*
 * Lets a signed-in faculty user change their password, edit their own profile, and view any user's
 * details by id. The caller's account is looked up through the user manager, using the
 * authenticated name as the email. The dropdown lists, the old-password check and the detail
 * lookup go straight through a data context that the controller owns and disposes. Passwords are
 * compared and stored as the hyphenated hex string that ComputeHash produces.
 */
using SPM.DAOs.IManager;
using SPM.DAOs.Manager;
using SPM.Entities;
using SPM.Web.Areas.Faculty.Models;
using SPM.Web.Controllers;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web.Mvc;

namespace SPM.Web.Areas.Faculty.Controllers
{
    public class UserController : BaseController
    {
        // GET: /Faculty/User/
        IUserManagement userManager;
        IProjectManagement proManager;

        /// <summary>
        /// The parameterless constructor builds the concrete managers, and the other constructor
        /// accepts any implementations of the two interfaces.
        /// </summary>
        public UserController() : this(new UserManagement(), new ProjectManagement()) { }
        /// <summary>
        /// Data context shared by the dropdown queries, the password match and the user-detail
        /// procedure, and released in Dispose.
        /// </summary>
        SPMDataClassDataContext ctx = new SPMDataClassDataContext();

        public UserController(IUserManagement _userManager, IProjectManagement _projectManager)
        {
            this.userManager = _userManager;
            this.proManager = _projectManager;
        }

        public ActionResult Index()
        {
            return View();
        }
        public ActionResult ChangePass()
        {
            return View();
        }

        [System.Web.Mvc.ValidateInput(false)]
        [HttpPost]
        public ActionResult ChangePass(ChangePasswordModel cpmodel)
        {
            if (!ModelState.IsValid)
            {
                return View(cpmodel);
            }
            // The old password is hashed in the same format as the stored value, so equality in
            // the query below means the typed password matched.
            String encryptPasswordInput = ComputeHash(cpmodel.OldPassword, new MD5CryptoServiceProvider());

            USER user = userManager.GetByEmail(User.Identity.Name);
            // Filtering on the signed-in email as well as the hash means only the caller's own
            // stored password can match.
            var matchingPasswords = ctx.USERs.Where(h => (h.EMAIL == User.Identity.Name) && (h.PASSWORD == encryptPasswordInput)).Select(h => h.PASSWORD);

            if (matchingPasswords.Count() > 0)//Có tồn tại PASSWORD
            {
                // The stored value is replaced by the hash of the confirmation field, not of any
                // other field on the model.
                user.PASSWORD = ComputeHash(cpmodel.ConfirmPassword, new MD5CryptoServiceProvider());
                ctx.SubmitChanges();
                userManager.Save(user);
                SetNotification("Change password is successful", NotificationEnumeration.Success, true);
                return RedirectToAction("Index", "Home");
            }
            else if(matchingPasswords.Count() == 0)//Không tồn tại PASSWORD
            {
                ViewBag.err = "Old password is wrong";
                return View(cpmodel);
            }
            return RedirectToAction("Index", "Home");

        }

        public ActionResult UpdateProfile(string uname)
        {
            USER user = userManager.GetByEmail(User.Identity.Name);

            UpdateModel umodel = new UpdateModel();
            umodel.fullName = user.FULL_NAME;
            umodel.birthday = user.BIRTHDAY;
            umodel.workPlace = user.WORK_PLACE;
            umodel.phoneNumber = user.PHONE_NUMBER;

            // Both lists come from the full tables, with the id as each option's value and the
            // name as its text.
            var listProgram = ctx.PROGRAMs.Select(program => program);
            ViewBag.listProgramBag = new SelectList(listProgram, "PROGRAM_ID", "PROGRAM_NAME");

            var listDepartment = ctx.DEPARTMENTs.Select(department => department);
            ViewBag.listDepartmentBag = new SelectList(listDepartment, "DEPARTMENT_ID", "DEPARTMENT_NAME");

            // The ids are turned into strings so the dropdowns preselect the user's current
            // program and department.
            umodel.programName = user.PROGRAM_ID.ToString();
            umodel.departmentName = user.DEPARTMENT_ID.ToString();

            return View(umodel);
        }

        [System.Web.Mvc.ValidateInput(false)]
        [HttpPost]
        public ActionResult UpdateProfile(UpdateModel umodel)
        {
            // The lists are rebuilt before validation so that a redisplayed invalid form still has
            // its dropdowns.
            var listProgram = ctx.PROGRAMs.Select(program => program);
            ViewBag.listProgramBag = new SelectList(listProgram, "PROGRAM_ID", "PROGRAM_NAME");

            var listDepartment = ctx.DEPARTMENTs.Select(department => department);
            ViewBag.listDepartmentBag = new SelectList(listDepartment, "DEPARTMENT_ID", "DEPARTMENT_NAME");
            try
            {
                if (!ModelState.IsValid)
                {
                    return View(umodel);
                }

                USER user = userManager.GetByEmail(User.Identity.Name);
                user.FULL_NAME = umodel.fullName;
                user.BIRTHDAY = umodel.birthday;
                user.WORK_PLACE = umodel.workPlace;
                user.PHONE_NUMBER = umodel.phoneNumber;
                // int.Parse throws on an empty or non-numeric value, and the catch turns any such
                // failure into an error notification while still redirecting home.
                user.DEPARTMENT_ID = int.Parse(umodel.departmentName);
                user.PROGRAM_ID = int.Parse(umodel.programName);
                userManager.Save(user);
                SetNotification("Update profile is successful", NotificationEnumeration.Success, true);
            }
            catch
            {
                SetNotification("Update profile is failed", NotificationEnumeration.Error, true);
            }
            return RedirectToAction("Index", "Home");

        }


        /// <summary>
        /// Hashes the UTF-8 bytes of the input and formats them with BitConverter, giving two
        /// uppercase hex digits per byte joined by hyphens; for example, bytes 0x0A and 0xFF become
        /// "0A-FF".
        /// </summary>
        public string ComputeHash(string input, HashAlgorithm algorithm)
        {
            Byte[] inputBytes = Encoding.UTF8.GetBytes(input);
            Byte[] hashedBytes = algorithm.ComputeHash(inputBytes);
            return BitConverter.ToString(hashedBytes);
        }

        public ActionResult UserDetail(int userId)
        {
            // SingleOrDefault yields null when the procedure returns no row and throws when it
            // returns more than one; a missing birthday becomes DateTime's default, 1 January of
            // year 1.
            var userDetail  = ctx.SP_GET_INFOR_OF_USER_BY_ID(userId).Select
                (infor => new _UserDetailModel{ 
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
            return View(userDetail);
        }

        protected override void Dispose(bool disposing)
        {
            // The context is disposed only when disposing is true.
            if (disposing) ctx.Dispose();
            base.Dispose(disposing);
        }
    }
}
