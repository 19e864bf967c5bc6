/*
 * Admin-area MVC controller for user accounts. It covers the signed-in user's password and
 * profile, listing and searching users, create, edit and delete, and bulk import from an uploaded
 * Excel sheet. Reads and drop-down lists come from one LINQ data context, ctx, which every action
 * shares and Dispose releases; most writes go through IUserManagement. ComputeHash turns every
 * password into the stored form, so ChangePass, Create and Import must all use it the same way.
 * Import fills the instance arrays in a first pass over the sheet, runs the private validators
 * over them, and only then inserts the rows in a second pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Security.Cryptography;
using System.Text;
using System.Web.Mvc.Ajax;
using SPM.DAOs.IManager;
using SPM.DAOs.Manager;
using SPM.Web.Areas.Admin.Models;
using System.Data;
using System.Data.OleDb;
using System.IO;
using SPM.Entities;
using SPM.Web.Areas.CustomAuthorize;

namespace SPM.Web.Areas.Admin.Controllers
{
    /// <summary>
    /// The AdminOnly attribute with Roles "Admin" sits on the class, so it covers every action
    /// below. Drop-down lists are rebuilt from ctx in each action that renders a form, because
    /// ViewBag does not survive from one request to the next.
    /// </summary>
    [AdminOnly(Roles = "Admin")]

    public class UserController : SPM.Web.Controllers.BaseController
    {
        /// <summary>
        /// Used for user lookups and saves: GetByEmail, GetById, Save, Add and GetAll.
        /// </summary>
        private IUserManagement userManager;
        private IProjectManagement proManager;
        /// <summary>
        /// A single data context per controller instance, shared by every query in this class and
        /// disposed in Dispose.
        /// </summary>
        private SPMDataClassDataContext ctx = new SPMDataClassDataContext();
        /// <summary>
        /// Result holder for List and SearchingUser; the constructor gives it an empty list so the
        /// view never sees null before a search runs.
        /// </summary>
        private SearchListUserModel viewModel = new SearchListUserModel();
        /// <summary>
        /// Per-request buffers for Import, filled by row index. Phones and passwords hold only
        /// 10000 entries, so row 10001 of a sheet throws an index error, and the catch in Import
        /// turns that into the ErrorImport view.
        /// </summary>
        string[] importEmails = new string[20000];
        string[] importPhones = new string[10000];
        string[] importPasswords = new string[10000];
        /// <summary>
        /// Number of sheet rows read so far; each validator scans only indexes below this value.
        /// </summary>
        int importCount = 0;

        /// <summary>
        /// The parameterless constructor, used when none is injected, chains to the concrete
        /// UserManagement and ProjectManagement.
        /// </summary>
        public UserController()
            : this(new UserManagement(), new ProjectManagement())
        {

        }
        /// <summary>
        /// Takes the managers from the caller, so a test can pass its own implementations.
        /// </summary>
        public UserController(IUserManagement _userManager, IProjectManagement _projectManager)
        {
            userManager = _userManager;
            proManager = _projectManager;
            this.viewModel.list = new List<SelectUserModel>();
        }

        #region Change password

        public ActionResult ChangePass()
        {
            return View();
        }
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult ChangePass(ChangePasswordModel cpmodel)
        {

            try
            {
                if (!ModelState.IsValid)
                {
                    return View(cpmodel);
                }
                // Hashes the typed old password with ComputeHash so it can be compared with the
                // stored PASSWORD column, which holds the same hyphenated hex form.
                string encryptPasswordInput = ComputeHash(cpmodel.OldPassword, new MD5CryptoServiceProvider());
                // User.Identity.Name is treated as the email address both here and in the query
                // below.
                USER user = userManager.GetByEmail(User.Identity.Name);

                // Matches only when the signed-in email and the hashed old password are on the
                // same row, so a wrong old password yields zero rows.
                var encryptPasswordUser = from h in ctx.USERs
                                          where (h.EMAIL == User.Identity.Name)
                                             && (h.PASSWORD == encryptPasswordInput)
                                          select h.PASSWORD;

                if (encryptPasswordUser.Count() > 0)
                {
                    // The new stored hash is built from ConfirmPassword. Persistence happens
                    // through userManager.Save on the entity that GetByEmail returned.
                    user.PASSWORD = ComputeHash(cpmodel.ConfirmPassword, new MD5CryptoServiceProvider());
                    ctx.SubmitChanges();
                    userManager.Save(user);
                    SetNotification("Change password is successful", SPM.Web.Controllers.NotificationEnumeration.Success, true);
                    return RedirectToAction("Index2");
                }
                else if (encryptPasswordUser.Count() == 0)
                {
                    // Since Count() is either above zero or zero, one of these two branches always
                    // returns.
                    ViewBag.err = "Old password is wrong";
                    return View(cpmodel);
                }
            }
            catch
            {
                SetNotification("Change password is failed", SPM.Web.Controllers.NotificationEnumeration.Error, true);
            }
            // Reached only after an exception was caught, because both branches above return.
            return View("Index2");
        }
        #endregion

        #region Profile
        /// <summary>
        /// Prefills the edit form from the signed-in user's record. Program and department ids
        /// become strings so they match the drop-down values.
        /// </summary>
        public ActionResult UpdateProfile(string uname)
        {
            USER user = userManager.GetByEmail(User.Identity.Name);

            UpdateModel um = new UpdateModel();

            um.fullName = user.FULL_NAME;
            um.birthday = user.BIRTHDAY;
            um.workPlace = user.WORK_PLACE;
            um.phoneNumber = user.PHONE_NUMBER;

            var listProgram = from program in ctx.PROGRAMs
                              select program;
            ViewBag.listProgramBag = new SelectList(listProgram, "PROGRAM_ID", "PROGRAM_NAME");
            var listDepartment = from department in ctx.DEPARTMENTs
                                 select department;
            ViewBag.listDepartmentBag = new SelectList(listDepartment, "DEPARTMENT_ID", "DEPARTMENT_NAME");
            um.programName = user.PROGRAM_ID.ToString();
            um.departmentName = user.DEPARTMENT_ID.ToString();
            return View(um);
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult UpdateProfile(UpdateModel umodel)
        {

            // The lists are built before validation so that a re-rendered invalid form still has
            // its drop-downs.
            var listProgram = from program in ctx.PROGRAMs
                              select program;
            ViewBag.listProgramBag = new SelectList(listProgram, "PROGRAM_ID", "PROGRAM_NAME");
            var listDepartment = from department in ctx.DEPARTMENTs
                                 select department;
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
                // int.Parse reads the selected drop-down ids. A non-numeric value throws
                // FormatException, which the catch reports as "Update is failed"; the redirect to
                // Index2 happens in either case.
                user.DEPARTMENT_ID = int.Parse(umodel.departmentName);
                user.PROGRAM_ID = int.Parse(umodel.programName);
                userManager.Save(user);
                SetNotification("Update is successful", SPM.Web.Controllers.NotificationEnumeration.Success, true);
            }
            catch
            {
                SetNotification("Update is failed", SPM.Web.Controllers.NotificationEnumeration.Error, true);
            }
            return RedirectToAction("Index2");

        }

        public ActionResult DetailInforUser(int id)
        {
            return PartialView();
        }
        #endregion
        #region List, Search
        public ActionResult Index2()
        {
            return View();
        }

        public ActionResult List()
        {
            // Calls the SP_GET_ALL_USER procedure. A null BIRTHDAY becomes default(DateTime),
            // which is 0001-01-01, and rows are sorted by user id, highest first.
            var list = (from listUser in ctx.SP_GET_ALL_USER().AsEnumerable()
                        select new SelectUserModel
                        {
                            uId = listUser.User_ID,
                            fullName = listUser.FULL_NAME,
                            birthday = listUser.BIRTHDAY ?? default(DateTime),
                            workPlace = listUser.WORK_PLACE,
                            email = listUser.EMAIL,
                            phoneNumber = listUser.PHONE_NUMBER,
                            departmentName = listUser.DEPARTMENT_NAME,
                            roleName = listUser.ROLE_NAME,
                            programName = listUser.PROGRAM_NAME
                        }).OrderByDescending(m => m.uId).ToList();
            viewModel.list = list;
            // Stores the current result under Session["list"], replacing whatever an earlier List
            // or SearchingUser call left there.
            Session["list"] = viewModel.list;
            return PartialView(viewModel);
        }

        public ActionResult SearchingUser(SearchListUserModel slum)
        {
            // Null filters are replaced with empty strings before they reach SP_SEARCH_USER, so
            // the procedure always receives four strings.
            if (slum.searchNameUser == null)
                slum.searchNameUser = "";
            if (slum.searchEmail == null)
                slum.searchEmail = "";
            if (slum.searchRoleUser == null)
                slum.searchRoleUser = "";
            if (slum.SearchProgram == null)
                slum.SearchProgram = "";

            // Same projection and descending id order as List, but the result is passed straight
            // to the SearchingUser partial as a bare list.
            var list = (from listUser in ctx.SP_SEARCH_USER(slum.searchNameUser, slum.searchEmail, slum.searchRoleUser, slum.SearchProgram)
                        select new SelectUserModel
                        {
                            uId = listUser.USER_ID,
                            fullName = listUser.FULL_NAME,
                            birthday = listUser.BIRTHDAY,
                            workPlace = listUser.WORK_PLACE,
                            email = listUser.EMAIL,
                            phoneNumber = listUser.PHONE_NUMBER,
                            departmentName = listUser.DEPARTMENT_NAME,
                            roleName = listUser.ROLE_NAME,
                            programName = listUser.PROGRAM_NAME
                        }).OrderByDescending(m => m.uId).ToList();
            viewModel.list = list;
            Session["list"] = viewModel.list;
            return PartialView("SearchingUser", viewModel.list);
        }

        public ActionResult Detail(int id)
        {
            return View();
        }

        #endregion
        #region create, Edit, Delete

        /// <summary>
        /// Duration 0 makes the form get served fresh each time rather than from output cache.
        /// </summary>
        [OutputCache(Duration = 0)]
        public ActionResult Create()
        {
            // The role choices come from SP_GET_ROLE_WITHOUT_ADMIN, the same source Edit uses.
            var listRole = ctx.SP_GET_ROLE_WITHOUT_ADMIN();

            ViewBag.listRole = new SelectList(listRole, "ROLE_ID", "ROLE_NAME");

            var listProgram = from program in ctx.PROGRAMs
                              select program;
            ViewBag.listProgram = new SelectList(listProgram, "PROGRAM_ID", "PROGRAM_NAME");
            var listDepartment = from department in ctx.DEPARTMENTs
                                 select department;
            ViewBag.listDepartment = new SelectList(listDepartment, "DEPARTMENT_ID", "DEPARTMENT_NAME");

            AddUserModel newUser = new AddUserModel();
            return PartialView("Create");
        }

        [HttpPost]
        public ActionResult Create(AddUserModel user)
        {
            TEAM_ROLE t = new TEAM_ROLE();
            var listRole = ctx.SP_GET_ROLE_WITHOUT_ADMIN();

            ViewBag.listRole = new SelectList(listRole, "ROLE_ID", "ROLE_NAME");

            var listProgram = from program in ctx.PROGRAMs
                              select program;
            ViewBag.listProgram = new SelectList(listProgram, "PROGRAM_ID", "PROGRAM_NAME");
            var listDepartment = from department in ctx.DEPARTMENTs
                                 select department;
            ViewBag.listDepartment = new SelectList(listDepartment, "DEPARTMENT_ID", "DEPARTMENT_NAME");
            // CheckDuplicateEmail returns Json(true) when the email is free. Read through "as
            // string", a bool gives null, so only the message string from the taken case adds a
            // model error. Example: an email already in USERs gives "Email address is already
            // exists" on the email field.
            string duplicateEmail = CheckDuplicateEmail(user.email).Data as string;
            if (duplicateEmail != null) ModelState.AddModelError("email", duplicateEmail);
            if (!ModelState.IsValid)
            {
                return PartialView("Create", user);
            }

            USER newUser = new USER();
            newUser.FULL_NAME = user.fullName;
            newUser.BIRTHDAY = user.birthday;
            newUser.WORK_PLACE = user.workPlace;
            newUser.EMAIL = user.email;
            newUser.PHONE_NUMBER = user.phoneNumber;
            // The stored password is ComputeHash of the plain input, the same form ChangePass
            // compares against.
            newUser.PASSWORD = ComputeHash(user.password, new MD5CryptoServiceProvider());
            // These parses are not inside a try, so a non-numeric id from the form surfaces as an
            // unhandled exception.
            newUser.DEPARTMENT_ID = int.Parse(user.departmentName);
            newUser.PROGRAM_ID = int.Parse(user.programName);
            newUser.ROLE_ID = int.Parse(user.roleName);
            userManager.Add(newUser);
            return PartialView("Index2");
        }

        [OutputCache(Duration = 0)]
        public ActionResult Edit(int id)
        {
            try
            {
                // A missing id makes the property access below throw, and the catch redirects to
                // General/NotFound in the Admin area.
                USER edit = userManager.GetById(id);
                if (edit.ROLE_ID == 1)//Admin
                {
                    return View("EditAdmin");
                }
                else
                {

                    var listRole = ctx.SP_GET_ROLE_WITHOUT_ADMIN();

                    ViewBag.listRoleBag = new SelectList(listRole, "ROLE_ID", "ROLE_NAME");

                    var listProgram = from program in ctx.PROGRAMs
                                      select program;
                    ViewBag.listProgramBag = new SelectList(listProgram, "PROGRAM_ID", "PROGRAM_NAME");
                    var listDepartment = from department in ctx.DEPARTMENTs
                                         select department;
                    ViewBag.listDepartmentBag = new SelectList(listDepartment, "DEPARTMENT_ID", "DEPARTMENT_NAME");

                    EditUserModel eum = new EditUserModel();
                    eum.uId = edit.USER_ID;
                    eum.fullName = edit.FULL_NAME;
                    // ToShortDateString uses the current culture, and the POST reads the value
                    // back with DateTime.Parse under that same culture. A null birthday stays null
                    // here.
                    eum.birthday = edit.BIRTHDAY.HasValue ? edit.BIRTHDAY.Value.ToShortDateString() : null;
                    eum.workPlace = edit.WORK_PLACE;
                    eum.phoneNumber = edit.PHONE_NUMBER;
                    eum.departmentName = edit.DEPARTMENT_ID.ToString();
                    eum.roleName = edit.ROLE_ID.ToString();
                    eum.programName = edit.PROGRAM_ID.ToString();

                    return PartialView("Edit", eum);
                }
            }
            catch
            {
                return RedirectToAction("NotFound", "General", new { area = "Admin" });
            }
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Edit(EditUserModel userModel)
        {
            if (!ModelState.IsValid)
            {
                // The invalid path builds the lists inline and returns the full view, while the
                // valid path returns the Index2 partial.
                ViewBag.listRoleBag = new SelectList(ctx.SP_GET_ROLE_WITHOUT_ADMIN(), "ROLE_ID", "ROLE_NAME");
                ViewBag.listProgramBag = new SelectList(ctx.PROGRAMs, "PROGRAM_ID", "PROGRAM_NAME");
                ViewBag.listDepartmentBag = new SelectList(ctx.DEPARTMENTs, "DEPARTMENT_ID", "DEPARTMENT_NAME");
                return View(userModel);
            }
            else
            {
                USER edit = userManager.GetById(userModel.uId);
                edit.USER_ID = userModel.uId;
                edit.FULL_NAME = userModel.fullName;
                // DateTime.Parse throws on a null or unparsable birthday. This action has no try,
                // so the exception propagates.
                edit.BIRTHDAY = DateTime.Parse(userModel.birthday);
                edit.WORK_PLACE = userModel.workPlace;
                edit.PHONE_NUMBER = userModel.phoneNumber;
                edit.DEPARTMENT_ID = int.Parse(userModel.departmentName);
                edit.ROLE_ID = int.Parse(userModel.roleName);
                edit.PROGRAM_ID = int.Parse(userModel.programName);
                userManager.Save(edit);
                IEnumerable<USER> list = userManager.GetAll();
                return PartialView("Index2");
            }
        }

        [OutputCache(Duration = 0)]
        public ActionResult Delete(int? id)
        {
            try
            {
                if (id == null)
                {
                    return View("ErrorNullID");
                }
                USER user = userManager.GetById(id.Value);

                // Counts team rows where the user is lead or member, and projects the user owns.
                // Both counts go into ViewBag before the checks, so the blocking views can show
                // them.
                int countMember = ctx.TEAM_ROLEs.Where(teamRole => teamRole.LEAD_ID == id || teamRole.MEMBER_ID == id).Count();
                int countProject = ctx.PROJECTs.Where(project => project.USER_ID == id).Count();

                ViewBag.checkCountMember = countMember;
                ViewBag.checkCountProject = countProject;

                // The checks run in this order: admin, then team membership, then projects.
                // Example: ROLE_ID 2 with 0 team rows and 3 projects gets the _HaveProject view.
                // Only a user passing all three reaches the Delete confirmation.
                if (user.ROLE_ID == 1)
                {
                    return View("DeleteAdmin");
                }

                if (countMember > 0)
                {
                    return View("_HaveMember");
                }

                if (countProject > 0)
                {
                    return View("_HaveProject");
                }

                DeleteUserModel dum = new DeleteUserModel();
                dum.id = user.USER_ID;
                dum.fullName = user.FULL_NAME;

                return PartialView("Delete", dum);
            }
            catch
            {
                // On any exception, a script alert is written straight into the response before
                // the default view renders.
                Response.Write("<script langauge='javascript'>alert('This user cannot delete')</script>");
                return View();
            }
        }

        /// <summary>
        /// Overloads the GET Delete by taking int instead of int?, and the HttpPost attribute picks
        /// it for form posts.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Delete(int id)
        {
            try
            {
                // The row is never removed; ROLE_ID 1, 2, 3 and 4 become 5, 6, 7 and 8 and are
                // saved. Any other role id is left unchanged but still returns Index2.
                USER deluser = userManager.GetById(id);
                if (deluser.ROLE_ID == 1)
                {
                    deluser.ROLE_ID = 5;
                    userManager.Save(deluser);
                }
                else if (deluser.ROLE_ID == 2)
                {
                    deluser.ROLE_ID = 6;
                    userManager.Save(deluser);
                }
                else if (deluser.ROLE_ID == 3)
                {
                    deluser.ROLE_ID = 7;
                    userManager.Save(deluser);
                }
                else if (deluser.ROLE_ID == 4)
                {
                    deluser.ROLE_ID = 8;
                    userManager.Save(deluser);
                }
                return PartialView("Index2");
            }
            catch
            {
                return View("ErrorDeleteNonProject");
            }
        }
        #endregion

        #region ComputeHash

        /// <summary>
        /// UTF-8 bytes are hashed by whichever algorithm the caller passes, and
        /// BitConverter.ToString renders the digest as uppercase hex pairs joined by hyphens. An
        /// MD5 digest of 16 bytes gives a 47-character string such as "0F-A1-...".
        /// </summary>
        public string ComputeHash(string input, HashAlgorithm algorithm)
        {
            Byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input);

            Byte[] hashedBytes = algorithm.ComputeHash(inputBytes);

            return BitConverter.ToString(hashedBytes);
        }
        #endregion
        #region Check Duplicate Email
        /// <summary>
        /// Exact match on USERs.EMAIL. It returns Json(true) when no row matches and the error
        /// message string otherwise, which is the shape Create relies on.
        /// </summary>
        public JsonResult CheckDuplicateEmail(string email)
        {
            var existEmail = (from item in ctx.USERs
                              where item.EMAIL == email
                              select item);

            if (existEmail.Count() == 0)
            {
                return Json(true, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json("Email address is already exists", JsonRequestBehavior.AllowGet);
            }
        }
        #endregion
        #region Import User
        public ActionResult Import()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Import(HttpPostedFileBase excelFile)
        {

            // Inserts go through this fresh UserManagement instance, not the injected userManager.
            UserManagement us = new UserManagement();
            try
            {

                if (excelFile != null)
                {

                    // The upload is saved under ~/UploadedExcelDocuments with its own file name,
                    // and the ACE OLE DB provider then reads it from that path.
                    string path = "~/UploadedExcelDocuments/" + Path.GetFileName(excelFile.FileName);
                    excelFile.SaveAs(Server.MapPath(path));
                    string excelConnectionString = string.Format(@"Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties=Excel 12.0;", Server.MapPath(path));
                    // Only the sheet named Sheet1 is read, and its header row must supply the
                    // column names used below. A missing column or a blank numeric cell throws,
                    // which the catch turns into ErrorImport.
                    OleDbDataAdapter objDataAdapter = new OleDbDataAdapter("SELECT * FROM [Sheet1$]", excelConnectionString);
                    DataSet dt = new DataSet();

                    objDataAdapter.Fill(dt, "USER");

                    DataTable userTable = dt.Tables["USER"];
                    List<UserInfor> listImport = new List<UserInfor>();

                    // First pass: only fills the email, phone and password arrays for validation.
                    // listImport is not filled here.
                    for (int i = 0; i < userTable.Rows.Count; i++)
                    {
                        UserInfor userinfor = new UserInfor();

                        userinfor.fullName = userTable.Rows[i].Field<string>("FULL_NAME");
                        userinfor.birthDay = userTable.Rows[i].Field<DateTime?>("BIRTHDAY");
                        userinfor.workPlace = userTable.Rows[i].Field<string>("WORK_PLACE");
                        userinfor.email = userTable.Rows[i].Field<string>("EMAIL");
                        userinfor.phoneNumber = userTable.Rows[i].Field<string>("PHONE_NUMBER");
                        userinfor.departmentId = Convert.ToInt32(userTable.Rows[i]["DEPARTMENT_ID"]);
                        userinfor.roleId = Convert.ToInt32(userTable.Rows[i]["ROLE_ID"]);
                        userinfor.programId = Convert.ToInt32(userTable.Rows[i]["PROGRAM_ID"]);
                        userinfor.passWord = userTable.Rows[i].Field<string>("PASSWORD");
                        importEmails[i] = userinfor.email;
                        importPhones[i] = userinfor.phoneNumber;
                        importPasswords[i] = userinfor.passWord;
                        importCount = i+1;


                    }

                    // The whole sheet must pass every check before any row is inserted. In-file
                    // and database duplicates lead to ErrorImport, then email format, password
                    // length and phone format each have their own view. A sheet with zero rows
                    // passes all of them vacuously and completes with an empty list.
                    if (checkDupEmailFromXLS(importEmails, importCount) == 1 && checkDupEmailFormData(importEmails, importCount) == 0)
                    { 
                    if (checkFormatEmailFromXLS(importEmails, importCount) == 1)
                    {
                        if (checklenghofPass(importPasswords, importCount) == 1)
                        {
                                if (checkPhoneNumber(importPhones, importCount) == 1)
                                {
                                    // Second pass: re-reads each row, hashes its password with
                                    // ComputeHash and inserts it through ImportUser with the
                                    // hashed value.
                                    for (int i = 0; i < userTable.Rows.Count; i++)
                                    {
                                        UserInfor userinfor = new UserInfor();
                                        userinfor.fullName = userTable.Rows[i].Field<string>("FULL_NAME");
                                        userinfor.birthDay = userTable.Rows[i].Field<DateTime?>("BIRTHDAY");
                                        userinfor.workPlace = userTable.Rows[i].Field<string>("WORK_PLACE");
                                        userinfor.email = userTable.Rows[i].Field<string>("EMAIL");
                                        userinfor.phoneNumber = userTable.Rows[i].Field<string>("PHONE_NUMBER");
                                        userinfor.departmentId = Convert.ToInt32(userTable.Rows[i]["DEPARTMENT_ID"]);
                                        userinfor.roleId = Convert.ToInt32(userTable.Rows[i]["ROLE_ID"]);
                                        userinfor.programId = Convert.ToInt32(userTable.Rows[i]["PROGRAM_ID"]);
                                        userinfor.passWord = userTable.Rows[i].Field<string>("PASSWORD");
                                        String encryptPassword = ComputeHash(userinfor.passWord, new MD5CryptoServiceProvider());
                                        listImport.Add(userinfor); 
                                        us.ImportUser(userinfor.fullName, userinfor.birthDay, userinfor.workPlace, userinfor.email, userinfor.phoneNumber, userinfor.departmentId, userinfor.roleId, userinfor.programId, encryptPassword);
                                    }
                                }
                                else
                                    return View("WrongPhone");
                        

                        }
                        else
                            return View("wrongPass");
                    }
                    else
                        return View("WrongstandardEmail");
                }
                else
                    return View("ErrorImport");
                
             // Shows the imported rows. Reached only when every check passed and every insert call
             // returned.
             return View("CompleteImport",listImport);

                    }
                else
                    return View("ErrorImport");
            }
            
            catch (Exception)
            {
                return View("ErrorImport");
            }
        }
         
       private int checkDupEmailFromXLS(string[] emails, int count)
        {

           
            for (int i = 0; i < count; i++)
            {
                for (int j = i + 1; j < count; j++)
                    if (emails[i].Equals(emails[j]))
                        return 0;
            }
            return 1;
        }
        private int checkFormatEmailFromXLS(string[] emails, int count)
        {
            String pattern = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
            for (int i = 0; i < count; i++)

                if (!regex.IsMatch(emails[i]))
                    return 0;
           
            return 1;
        }

        private int checkPhoneNumber(string[] phones, int count) {
            // Only 9 to 12 digits with nothing else. Example: "0912345678" passes, while
            // "+123456789" and "091-234-5678" fail.
            String pattern = @"^[0-9]{9,12}$";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
            for (int i = 0; i < count; i++)

                if (!regex.IsMatch(phones[i]))
                    return 0;

            return 1;
        }
        /// <summary>
        /// A password must have at least four characters. Example: "abc" returns 0 and "abcd"
        /// passes; a null cell throws instead.
        /// </summary>
        private int checklenghofPass(string[] passwords, int count) {
            for (int i = 0; i < count; i++)

                if(passwords[i].Length <= 3)
                   return 0;
            return 1;
        }
            /// <summary>
            /// Returns how many of the first n emails SP_CHECK_DUPLICCATE_EMAIL finds in the
            /// database, making one procedure call per email. Import goes ahead only when this is
            /// 0.
            /// </summary>
            public int checkDupEmailFormData(string[] a, int n)
            {
                int count = 0;
               
                for (int i = 0; i < n; i++)
                {
                    var dupEmail = (from listuser in ctx.SP_CHECK_DUPLICCATE_EMAIL(a[i]).AsEnumerable()
                                    select new SelectUserModel
                                    {
                                        email = listuser.EMAIL
                                    }).ToList();

                    if (dupEmail.Count > 0)
                        count++;

                        
               }
                return count;
            }

            
            #endregion

        public ActionResult UserDetail(int userId)
        {
            // SingleOrDefault gives null when the procedure returns no row and throws when it
            // returns more than one. A null BIRTHDAY becomes default(DateTime).
            _UserDetailModel detail = (from infor in ctx.SP_GET_INFOR_OF_USER_BY_ID(userId).AsEnumerable()
                                       select new _UserDetailModel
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
            return View(detail);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the shared ctx only on the explicit disposing path, then lets the base
            // controller dispose its own resources.
            if (disposing) ctx.Dispose();
            base.Dispose(disposing);
        }

        
    }
}
