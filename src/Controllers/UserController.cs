/*
 * Handles user accounts in an MVC app: sign-in, sign-out, password reset by email, password change
 * and profile editing. Every password that is stored or compared first goes through ComputeHash
 * with MD5, which yields a dash-separated hex string, so stored values and login checks must keep
 * using that same format. Lookups by email and saves go through the injected IUserManagement,
 * while the login and password-change checks query the LINQ to SQL context directly. LogIn sets
 * the authentication cookie's name to the email, and ChangePass and UpdateProfile later read that
 * name back through User.Identity.Name to find the record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using SPM.Web.Models;
using System.Net;
using System.Net.Mail;
using SPM.Entities;
using System.Security.Cryptography;
using System.Text;
using System.Web.Security;
using SPM.DAOs.IManager;
using SPM.DAOs.Manager;
using System.Text.RegularExpressions;

namespace SPM.Web.Controllers
{
    public class UserController : Controller
    {
        /// <summary>
        /// Data access used for lookups by email and for saving; the parameterless constructor
        /// supplies UserManagement.
        /// </summary>
        private IUserManagement userManager;
        /// <summary>
        /// Context created with each controller instance; LogIn and ChangePass query USERs through
        /// it directly rather than through userManager.
        /// </summary>
        SPMDataClassDataContext ctx = new SPMDataClassDataContext();
        // A parameterless constructor that always refers to
        // the parameterized constructor and passes
        // the UserManagement as a default.
        public UserController()
            : this(new UserManagement())
        {
        }

        /// <summary>
        /// Lets another IUserManagement be passed in, such as a test double.
        /// </summary>
        public UserController(IUserManagement _userManager)
        {
            userManager = _userManager;
        }

        

      //
      // GET: /User/

        public ActionResult Index()
        {
            return View();
        }

       
        public ActionResult ForgotPassword()
        {
            return View();
        }

        
        [ValidateInput(false)]
        [HttpPost]
        public ActionResult ForgotPassword(ForgotPasswordModel model,string email)
        {
            if (!ModelState.IsValid)
            {
                return View(model);
            }
            // An unknown email re-renders the form with a message in ViewBag.InvalidEmail rather
            // than a model error, and this view gets no model.
            if(userManager.GetByEmail(model.Email) == null)
            {
                ViewBag.InvalidEmail = "Please input your email!";
                return View();
            }
            else
            {
                USER u = userManager.GetByEmail(model.Email);
                
                // The new plain password is kept in password so it can go into the mail body after
                // PASSWORD is replaced by its hash; the hash is saved before the mail is sent, so
                // if Send throws, the old password is already replaced.
                u.PASSWORD = FriendlyPassword();
                String password = u.PASSWORD;
                String encryptPassword = ComputeHash(u.PASSWORD, new MD5CryptoServiceProvider());
                u.PASSWORD = encryptPassword;
                userManager.Save(u);

               
                    // Gmail Address
        String Gmail = "account@mail.example";
        // Gmail Password
        String Password = "<SMTP_PASSWORD>";
               // Sending E-mail
String from = "account@mail.example";
        String to = model.Email;
        // smtp settings
        var loginInfo = new NetworkCredential(Gmail, Password);
        var msg = new MailMessage();
        // The host is read from the SmtpHost app setting, and the port is 587 with SSL turned on;
        // Timeout is in milliseconds, so 15000 means fifteen seconds.
        var smtpClient = new SmtpClient(System.Configuration.ConfigurationManager.AppSettings["SmtpHost"], 587);

        smtpClient.Timeout = 15000;
        smtpClient.Credentials = loginInfo;
        smtpClient.EnableSsl = true;
        msg.IsBodyHtml = true;
        msg.From = new MailAddress(from);
        msg.Subject = "Seninor Project Management system sent to you pass recovery";
        msg.Body = "Your new password is "+ password;
        msg.To.Add(to);
        smtpClient.Send(msg);
        // These run only after Send returns; an exception from Send skips them and the success
        // view.
        msg.Dispose();
        smtpClient.Dispose();


                return View("ForgotPassSuccessful");
            }
           
        }

        

        public ActionResult ChangePass()
        {
            return View();
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult ChangePass(ChangePasswordModel cpmodel)
        {

            if (!ModelState.IsValid)
            {
                return View(cpmodel);
            }

            // The old password is hashed the same way as at login so it can be compared with the
            // stored PASSWORD column.
            string encryptPasswordInput = ComputeHash(cpmodel.OldPassword, new MD5CryptoServiceProvider());
            USER u = userManager.GetByEmail(User.Identity.Name);

            // Matches the signed-in email together with the hashed old password; any row at all
            // means the old password was right.
            var query = from h in ctx.USERs
                        where h.EMAIL == User.Identity.Name && h.PASSWORD == encryptPasswordInput
                        select h.PASSWORD;
            if (query.Count() > 0)
            {
                // The stored hash is taken from ConfirmPassword, after the model validation above
                // has passed.
                u.PASSWORD = ComputeHash(cpmodel.ConfirmPassword, new MD5CryptoServiceProvider());

                ctx.SubmitChanges();

                userManager.Save(u);
                return View("ChangePasswordSuccessful");
            }
            else if (query.Count() == 0)
            {
                ViewBag.err = "Old password is wrong";
                return View(cpmodel);
            }

            return View("Index2");
            
        }

        /// <summary>
        /// Looks the record up by the authentication cookie's name, which LogIn sets to the email,
        /// and copies four fields into the form model.
        /// </summary>
        public ActionResult UpdateProfile(String uname)
        {
            USER user = userManager.GetByEmail(User.Identity.Name);

            UpdateModel model = new UpdateModel();
            model.fullName = user.FULL_NAME;
            model.birthday = user.BIRTHDAY;
            model.workPlace = user.WORK_PLACE;
            model.phoneNumber = user.PHONE_NUMBER;
            

            return View(model);
        }


        [HttpPost]
        [ValidateInput(false)]
        public ActionResult UpdateProfile(UpdateModel umodel)
        {
            if (!ModelState.IsValid)
            {
                return View(umodel);
            }

           

            // seach user



            USER user = userManager.GetByEmail(User.Identity.Name);


            // change

            user.FULL_NAME = umodel.fullName;
            
            // Whatever the form posts for these fields replaces the stored values, empty ones
            // included.
            user.BIRTHDAY = umodel.birthday;
            user.WORK_PLACE = umodel.workPlace;
            user.PHONE_NUMBER = umodel.phoneNumber;
            // insert to database

            userManager.Save(user);
            // everything fine
            return View("UpdateProfileSuccessful");

        }


        public ActionResult LogOut()
        {
            // Removes the forms-authentication cookie, so User.Identity.Name no longer finds a
            // record on later requests.
            FormsAuthentication.SignOut();
            return RedirectToAction("Index", "Home");
        }

        public ActionResult LogIn()
        { 
            return View();
        }
      
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult LogIn(LogInModel logInModel,String returnUrl)
        {
            if (!ModelState.IsValid)
            {
                return View(logInModel);
            }
            else
            {
                // The four role names are kept in TempData for the next request only.
                TempData["Admin"] = "Admin";
                TempData["Manager"] = "Manager";
                TempData["Faculty"] = "Faculty";
                TempData["Student"] = "Student";
                // Four queries follow, one for each ROLE_ID from 1 to 4, and the first non-empty
                // list in the order Admin, Manager, Faculty, Student decides where the user goes.
                // For example, a user with ROLE_ID 3 gets empty lists for roles 1 and 2 and one
                // row in usersFaculty, so they land on Milestone/Index in the Faculty area.
                string encryptPasswordInput = ComputeHash(logInModel.pass, new MD5CryptoServiceProvider());
                //ADMIN
                List<USER> usersAdmin = (from d in ctx.USERs
                                    where d.EMAIL.Equals(logInModel.email) && d.PASSWORD.Equals(encryptPasswordInput)
                                      && d.ROLE_ID == 1
                                    select d).ToList();
                //MANAGER
                List<USER> usersManager = (from d in ctx.USERs
                                           where d.EMAIL.Equals(logInModel.email) && d.PASSWORD.Equals(encryptPasswordInput)
                                             && d.ROLE_ID == 2
                                           select d).ToList();
                //FACULTY
                List<USER> usersFaculty = (from d in ctx.USERs
                                           where d.EMAIL.Equals(logInModel.email) && d.PASSWORD.Equals(encryptPasswordInput)
                                             && d.ROLE_ID == 3
                                           select d).ToList();

                //STUDENT
                List<USER> usersStudent = (from d in ctx.USERs
                                           where d.EMAIL.Equals(logInModel.email) && d.PASSWORD.Equals(encryptPasswordInput)
                                           && d.ROLE_ID == 4
                                           select d).ToList();
                //LOGIN AS ADMIN
                if (usersAdmin.Count > 0)
                {
                    // The cookie's name is the email, and false makes it a session cookie that is
                    // not kept after the browser closes.
                    FormsAuthentication.SetAuthCookie(logInModel.email, false);
                    // returnUrl is followed only if it is local, longer than one character, starts
                    // with a single slash and does not start with "//" or "/\". For example,
                    // "/Project/List" passes, while "/" or "//host" falls through to the default
                    // redirect.
                    if (Url.IsLocalUrl(returnUrl) && returnUrl.Length > 1 && returnUrl.StartsWith("/")
                       && !returnUrl.StartsWith("//") && !returnUrl.StartsWith("/\\"))
                    {
                        return Redirect(returnUrl);
                    }
                    else
                    {
                        return RedirectToAction("Index", "Home", new { message = "Admin" });

                    }
                }
                //LOGIN AS MANAGER
                else if ( usersManager.Count > 0 )
                {
                    FormsAuthentication.SetAuthCookie(logInModel.email, false);
                    if (Url.IsLocalUrl(returnUrl) && returnUrl.Length > 1 && returnUrl.StartsWith("/")
                         && !returnUrl.StartsWith("//") && !returnUrl.StartsWith("/\\"))
                    {
                        return Redirect(returnUrl);
                    }
                    else
                    {
                        return RedirectToAction("Index", "Home",new {message = "Manager" });
                    }
                }

                //LOGIN AS FACULTY
                else if ( usersFaculty.Count > 0 )
                {
                    FormsAuthentication.SetAuthCookie(logInModel.email, false);
                    if (Url.IsLocalUrl(returnUrl) && returnUrl.Length > 1 && returnUrl.StartsWith("/")
                         && !returnUrl.StartsWith("//") && !returnUrl.StartsWith("/\\"))
                    {
                        return Redirect(returnUrl);
                    }
                    else
                    {
                        // Faculty and Student users go to Milestone in their own area, with the
                        // role name passed as message.
                        return RedirectToAction("Index", "Milestone", new { area = "Faculty", message = "Faculty" });
                    }
                }
                // LOGIN AS STUDENT
                else if (usersStudent.Count > 0)
                {
                    FormsAuthentication.SetAuthCookie(logInModel.email, false);
                    if (Url.IsLocalUrl(returnUrl) && returnUrl.Length > 1 && returnUrl.StartsWith("/")
                         && !returnUrl.StartsWith("//") && !returnUrl.StartsWith("/\\"))
                    {
                        return Redirect(returnUrl);
                    }
                    else
                    {
                        return RedirectToAction("Index", "Milestone", new { area = "Student", message = "Student" });
                    }
                }
                else
                {
                    // A wrong email, a wrong password, or a ROLE_ID outside 1 to 4 all lead here.
                    ViewBag.err = "Username or password invalid, enter again please!";
                    return View(logInModel);
                }
            }
        }



        /// <summary>
        /// BitConverter.ToString writes each byte as two uppercase hex digits with dashes between
        /// them. MD5 gives 16 bytes, so the result is 47 characters long. A null input throws
        /// inside GetBytes.
        /// </summary>
        public string ComputeHash(string input, HashAlgorithm algorithm)
        {
            Byte[] inputBytes = Encoding.UTF8.GetBytes(input);
            Byte[] hashedBytes = algorithm.ComputeHash(inputBytes);
            return BitConverter.ToString(hashedBytes);
        }

        public static string FriendlyPassword()
        {
            // GeneratePassword(10, 0) returns 10 characters and asks for no minimum of
            // non-alphanumeric ones. The Regex then turns every character outside a-z, A-Z and 0-9
            // into "9", so the length stays 10; for example, "aB!x" becomes "aB9x".
            string password = Membership.GeneratePassword(10, 0);
            password = Regex.Replace(password, @"[^a-zA-Z0-9]", m => "9");

            return password;
        }

    }
}
