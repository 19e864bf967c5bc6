using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using SPM.Entities;
using SPM.Web.Areas.Manager.Models;
using SPM.Web.Controllers;
using SPM.DAOs;
using System.Data;
using System.Data.Linq;
using SPM.Web.Areas.CustomAuthorize;

namespace SPM.Web.Areas.Manager.Controllers
{   
    [ManagerOnly(Roles="Manager")]
    public class SetMentorController : BaseController
    {
        // GET: /Manager/SetMentor/
     

         private SPM.DAOs.IManager.IUserManagement userManagement;
        private SPM.DAOs.IManager.IProjectManagement proManagement;
        private SPM.DAOs.IManager.IMentorManagement menManagement;
        #region phần khai báo , khởi tạo
        /// <summary>
        /// The parameterless constructor wires in the concrete DAOs. The other constructor accepts
        /// any implementations, but ctx is always created here and is never passed in.
        /// </summary>
        public SetMentorController()
            : this(new SPM.DAOs.Manager.UserManagement(), new SPM.DAOs.Manager.ProjectManagement(), new SPM.DAOs.Manager.MentorManagement())
        {

        }
        /// <summary>
        /// One data context belongs to each controller instance and is released in Dispose.
        /// </summary>
        private SPMDataClassDataContext ctx = new SPMDataClassDataContext();
        private ViewModelSetMentor viewModel = new ViewModelSetMentor()
        {
            listMentor = new List<ListMentorModels>(),
            setMentor = new SetMentorModels()
        };
        #endregion
        public SetMentorController(
         SPM.DAOs.IManager.IUserManagement _userManagement,
         SPM.DAOs.IManager.IProjectManagement _projectManagement,
            SPM.DAOs.IManager.IMentorManagement _mentorManagement
         )
        {
            userManagement = _userManagement;
            proManagement = _projectManagement;
            menManagement = _mentorManagement;
             
        }
       
        #region phần trả kết quả khi Ajax Work
        public JsonResult GetLeaderOwnThisProject(int projectId)
        {
            ISingleResult<SP_GET_LEADER_OF_PROJECTResult> result = ctx.SP_GET_LEADER_OF_PROJECT(projectId);
            //trả về tương ứng với mỗi project tìm ra leaderName
            return Json(result,JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The second mentor's choices depend on the faculty picked as first mentor and are limited
        /// to the manager's program.
        /// </summary>
        public JsonResult GetMentorOne(int facultyId)
        {
            USER user = userManagement.GetByEmail(User.Identity.Name);
            // The manager's program scopes every list, and the cast throws if PROGRAM_ID has no
            // value.
            int programID = (int)user.PROGRAM_ID;
            ISingleResult<SP_GET_ALL_FACULTY_FOR_MENTOR_2Result> result = ctx.SP_GET_ALL_FACULTY_FOR_MENTOR_2(facultyId,programID);
            //cho phép lựa chọn 1 faculty cho mentor hai
            return Json(new SelectList(result, "USER_ID", "FULL_NAME"), JsonRequestBehavior.AllowGet);
        }

        public JsonResult ReGetProject()
        {
            USER user = userManagement.GetByEmail(User.Identity.Name);
            int programID = (int)user.PROGRAM_ID;

            ISingleResult<SP_GET_ALL_PROJECT_PENDING_HAVE_SAME_PROGRAM_AS_MANAGER_AND_DONT_SET_MENTOR_YETResult> result = ctx.SP_GET_ALL_PROJECT_PENDING_HAVE_SAME_PROGRAM_AS_MANAGER_AND_DONT_SET_MENTOR_YET(programID);
            //chứa những project chưa SetMentor và thuộc về khoa của manager đang set (Qua procedure)
            ViewBag.listProject = new SelectList(result, "PROJECT_ID", "PROJECT_NAME");
            // The JSON response enumerates its own SelectList over the result, which can be read
            // only once.
            return Json(new SelectList(result, "PROJECT_ID", "PROJECT_NAME"), JsonRequestBehavior.AllowGet);
        }

        public JsonResult ReGetMentorOne()
        {
            USER user = userManagement.GetByEmail(User.Identity.Name);
            int programID = (int)user.PROGRAM_ID;

            ISingleResult<SP_GET_ALL_FACULTY_HAVE_SAME_PROGRAM_AS_MANAGERResult> result = ctx.SP_GET_ALL_FACULTY_HAVE_SAME_PROGRAM_AS_MANAGER(programID);
            ViewBag.listMentorOne = new SelectList(result, "USER_ID", "FULL_NAME");
            return Json(new SelectList(result, "USER_ID", "FULL_NAME"), JsonRequestBehavior.AllowGet);
        }
        #endregion
        #region PHẦN SET MENTOR
        public ActionResult SetMentor(SetMentorModels SetMentor)
        {
           
            #region phần để set mentor
            try
            {
                MENTOR mentor1 = new MENTOR(),
               mentor2 = new MENTOR();
                // Note tells the rows of one project apart: "1" marks the first mentor and "2" the
                // second.
                mentor1.PROJECT_ID = SetMentor.projectID;
                mentor1.FACULTY_ID = SetMentor.mentorOneID;
                mentor1.Note = "1";

                // The first mentor is stored before the second is tried, so if adding the second
                // fails, the first stays stored.
                menManagement.Add(mentor1);


                // A second mentor ID of zero or less means there is no second mentor, and only one
                // row is added.
                if (SetMentor.mentorTwoID > 0)
                {
                    mentor2.PROJECT_ID = SetMentor.projectID;
                    mentor2.FACULTY_ID = SetMentor.mentorTwoID;
                    mentor2.Note = "2";
                    menManagement.Add(mentor2);
                }
            }
            catch
            {
                // On failure only the status is set, and the page data is still reloaded and
                // returned below.
                ViewBag.status = 0;
            }
            #endregion
            #region Phần code để load lại dữ liệu của trang , mỗi lần có thao tác gì đó cần xem lại viewData
            USER user = userManagement.GetByEmail(User.Identity.Name);
            int programID = (int)user.PROGRAM_ID;
            ISingleResult<SP_GET_ALL_PROJECT_PENDING_HAVE_SAME_PROGRAM_AS_MANAGER_AND_DONT_SET_MENTOR_YETResult> pendingProjects = ctx.SP_GET_ALL_PROJECT_PENDING_HAVE_SAME_PROGRAM_AS_MANAGER_AND_DONT_SET_MENTOR_YET(programID);
            //chứa những project chưa SetMentor và thuộc về khoa của manager đang set (Qua procedure)
            ViewBag.listProject = new SelectList(pendingProjects, "PROJECT_ID", "PROJECT_NAME");
            // Each dropdown runs its own procedure call because a LINQ to SQL result can be
            // enumerated only once, so one result cannot feed two SelectLists.
            ISingleResult<SP_GET_ALL_FACULTY_HAVE_SAME_PROGRAM_AS_MANAGERResult> mentorOneFaculties = ctx.SP_GET_ALL_FACULTY_HAVE_SAME_PROGRAM_AS_MANAGER(programID);
            ViewBag.listMentorOne = new SelectList(mentorOneFaculties, "USER_ID", "FULL_NAME");
            ISingleResult<SP_GET_ALL_FACULTY_HAVE_SAME_PROGRAM_AS_MANAGERResult> mentorTwoFaculties = ctx.SP_GET_ALL_FACULTY_HAVE_SAME_PROGRAM_AS_MANAGER(programID);
            ViewBag.listMentorTwo = new SelectList(mentorTwoFaculties, "USER_ID", "FULL_NAME");
            USER currentUser = userManagement.GetByEmail(User.Identity.Name);
            int program = (int)currentUser.PROGRAM_ID;
            // LeaderId is cast to int, so a project row with no leader makes this throw.
            List<ListMentorModels> listProject = ctx.SP_GET_ALL_MENTOR_BY_MANAGER_PROGRAM(program).Select(mentor => new ListMentorModels
            {
                projectId = mentor.PROJECT_ID,
                projectName = mentor.PROJECT_NAME,
                leaderId=(int)mentor.LeaderId,
                leaderName = mentor.LeaderName,
                mentorOneId =mentor.MentorOneId,
                mentorTwoId=mentor.MentorTwoId,
                mentorOneName=mentor.MentorOne,
                mentorTwoName=mentor.MentorTwo,
            }).ToList();
            //liệt kê những project đã setMentor (Qua procedure)
            viewModel.listMentor = listProject;
            return PartialView("ListMentor", viewModel.listMentor);
            #endregion
        }
#endregion

        #region Delete mentor
        /// <summary>
        /// A zero duration keeps the confirmation partial from being served from the output cache.
        /// </summary>
        [OutputCache(Duration = 0)]
        public ActionResult DeleteSetMentor(int? id)
        {

            #region ghi chú phần delete mentor lưu ý

            //Hàm sql của mentor dùng để hiển thị hơi bị cao cấp nên có một số thứ tôi phụ thuộc nếu trong database thay đổi câu hàm thì phải chỉnh lại các thứ có liên quan đến hàm sql này
            //Tôi tạm thời trải quá trình sử dụng phần Mentor ra thế này:

            // Đầu tiên nó sẽ xuất hiện trong ListMentor bởi vì khi (Manager) Mentor tồn tại đại để xuất hiện trong funtions

            #endregion
            if (!id.HasValue)
            {
                return View("ErrorNullID");
            }
            // The id is a project ID, and any mentor row of that project is enough to show the
            // confirmation.
            MENTOR existingMentor = ctx.MENTORs.Where(p => p.PROJECT_ID == id).FirstOrDefault();
            if (existingMentor == null) return View("ErrorNullID");
            DeleteMentorManager mentor = new DeleteMentorManager();
            mentor.pid = existingMentor.PROJECT_ID;
           
            return PartialView("DeleteSetMentor",mentor);
        }
        /// <summary>
        /// The extra string parameter gives this overload a signature different from the GET one,
        /// which C# requires because both take an int id.
        /// </summary>
        [HttpPost,ValidateInput(false)]
        public ActionResult DeleteSetMentor(int id,string i)
        {
            #region ghi chú phần delete mentor lưu ý 
            //Trước tiên cần kiểm tra [mentor đó tồn tại hay không], [mentor đó tồn tại ở giai đoạn nào], <Note> (trong database) nó sẽ xuất hiện trên bảng nào nếu ở [Pending] hãy for và xóa

            //P/S: Care cũng có thể care kèm với project và leader (Ko inner join vì sẽ bị lỗi gì đó)

            #endregion
            try
            {
                // All mentor rows of the project are removed in one SubmitChanges. If there are
                // none, nothing is deleted and no error is raised.
                var mentor = ctx.MENTORs.Where(p => p.PROJECT_ID == id);
                ctx.MENTORs.DeleteAllOnSubmit(mentor);
                ctx.SubmitChanges();

            }
            catch
            {
                // A failed delete only sets a notification, and the redirect below still runs.
                SetNotification("Delete mentor permission is fail", NotificationEnumeration.Error, true);
            }

            // This sends a permanent (301) redirect back to the main page.
            return RedirectToActionPermanent("SetMentorCustom", "SetMentor");


        }

       
        #endregion

        /// <summary>
        /// Hàm khi call partial reload tại trang chủ
        /// </summary>
        /// <returns>Partial chứa loại liệt kê các project đã set mentor PartialView</returns>
        public ActionResult ListMentor()
        {
            USER user = userManagement.GetByEmail(User.Identity.Name);
            int program = (int)user.PROGRAM_ID;
            List<ListMentorModels> listProject = ctx.SP_GET_ALL_MENTOR_BY_MANAGER_PROGRAM(program).Select(mentor => new ListMentorModels
            {
                projectId = mentor.PROJECT_ID,
                projectName = mentor.PROJECT_NAME,
                leaderId=(int)mentor.LeaderId,
                leaderName = mentor.LeaderName,
                mentorOneId =mentor.MentorOneId,
                mentorTwoId=mentor.MentorTwoId,
                mentorOneName=mentor.MentorOne,
                mentorTwoName=mentor.MentorTwo,
            }).ToList(); //Dùng Linq Fix lại các kiểu dữ liệu được hiển thị từ database
            return this.View(listProject);
        }

        /// <summary>
        /// Hàm khi trên lần đầu vào trang của Id
        /// </summary>
        /// <returns>View chính ( liệt kê và set Mentor)</returns>
        public ActionResult SetMentorCustom()
        {
            #region Phần để load dữ liệu của trang


            USER user = userManagement.GetByEmail(User.Identity.Name);
            int programID = (int)user.PROGRAM_ID;
            ISingleResult<SP_GET_ALL_PROJECT_PENDING_HAVE_SAME_PROGRAM_AS_MANAGER_AND_DONT_SET_MENTOR_YETResult> pendingProjects = ctx.SP_GET_ALL_PROJECT_PENDING_HAVE_SAME_PROGRAM_AS_MANAGER_AND_DONT_SET_MENTOR_YET(programID);
            //chứa những project chưa SetMentor và thuộc về khoa của manager đang set (Qua procedure)
            ViewBag.listProject = new SelectList(pendingProjects, "PROJECT_ID", "PROJECT_NAME");
            // Each dropdown runs its own procedure call because a LINQ to SQL result can be
            // enumerated only once, so one result cannot feed two SelectLists.
            ISingleResult<SP_GET_ALL_FACULTY_HAVE_SAME_PROGRAM_AS_MANAGERResult> mentorOneFaculties = ctx.SP_GET_ALL_FACULTY_HAVE_SAME_PROGRAM_AS_MANAGER(programID);
            ViewBag.listMentorOne = new SelectList(mentorOneFaculties, "USER_ID", "FULL_NAME");
            ISingleResult<SP_GET_ALL_FACULTY_HAVE_SAME_PROGRAM_AS_MANAGERResult> mentorTwoFaculties = ctx.SP_GET_ALL_FACULTY_HAVE_SAME_PROGRAM_AS_MANAGER(programID);
            ViewBag.listMentorTwo = new SelectList(mentorTwoFaculties, "USER_ID", "FULL_NAME");
            USER currentUser = userManagement.GetByEmail(User.Identity.Name);
            int program = (int)currentUser.PROGRAM_ID;
            List<ListMentorModels> listProject = ctx.SP_GET_ALL_MENTOR_BY_MANAGER_PROGRAM(program).Select(listMentor => new ListMentorModels
            {
                projectId = listMentor.PROJECT_ID,
                projectName = listMentor.PROJECT_NAME,
                leaderId = (int)listMentor.LeaderId,
                leaderName = listMentor.LeaderName,
                mentorOneId = listMentor.MentorOneId,
                mentorTwoId = listMentor.MentorTwoId,
                mentorOneName = listMentor.MentorOne,
                mentorTwoName = listMentor.MentorTwo
            }).ToList();
            //liệt kê những project đã setMentor (Qua procedure)
            viewModel.listMentor = listProject;
            return View("SetMentorCustom", viewModel);
            #endregion

        }

        /// <summary>
        /// The context is disposed only on the explicit dispose path, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) ctx.Dispose();
            base.Dispose(disposing);
        }
    }
}
