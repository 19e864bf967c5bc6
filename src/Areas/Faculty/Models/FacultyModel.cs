/*
 * View models that carry data between the faculty pages and their controllers. Each search model
 * pairs four filter strings with a list of row models, and each row model repeats those filters
 * beside its own data. CommentViewModelFaculty puts a report's details, its comments and a
 * new-comment form onto one page. The classes have no logic of their own; the only validation
 * rules are the DataAnnotations attributes on ReportModel and PostCommentFacultyModel.
 */
using System;
using System.Collections.Generic;
using SPM.Web.Areas.Student.Models;

namespace SPM.Web.Areas.Faculty.Models
{
    /// <summary>
    /// Model dùng để tìm kiếm project mà Faculty quản lí bằng 4 tham số
    /// và dùng để trả về view 
    /// </summary>
    public class SearchProjectByFacultyEmailModel
    {
        /// <summary>
        /// The filters and the list below are set separately, and nothing here builds the list from
        /// the filters, so the caller must fill both.
        /// </summary>
        public String searchProjectName { get; set; }
        public String searchStudentName { get; set; }
        public String searchStatusname { get; set; }
        public String searchCode { get; set; }
        public List<SelectProjectByFacultyEmailModel> list { get; set; }
    }
    public class SelectProjectByFacultyEmailModel
    {
        /// <summary>
        /// Each row carries the same four filter fields as the search model, so a single row still
        /// holds the filters it was found with.
        /// </summary>
        public String searchProjectName { get; set; }
        public String searchStudentName { get; set; }
        public String searchStatusname { get; set; }
        public String searchCode { get; set; }
        public int pId { get; set; }
        public String projectName { get; set; }

        public String statusName { get; set; }
        public int statusId { get; set; }

        public int studentId { get; set; }
        public String fullName { get; set; }
        public String email { get; set; }
        public String code { get; set; }

        /// <summary>
        /// An int, so a row whose count is never set shows 0 rather than null.
        /// </summary>
        public int numberOfComment { get; set; }
    }

    public class DuplicateProjectModel
    {
        /// <summary>
        /// Holds only an id and a name, with none of the status or student fields of a full project
        /// row.
        /// </summary>
        public int pId { get; set; }
        public String projectName { get; set; }
    }

    /// <summary>
    ///  Model dùng để tìm kiếm report mà Faculty quản lí bằng 4 tham số
    /// và dùng để trả về view client
    /// </summary>
    public class SearchReportModel
    {
        public String searchProjectName { get; set; }
        public String searchStatus { get; set; }
        public String searchProgress { get; set; }
        public String searchTeamlead { get; set; }
        public List<ReportModel> list { get; set; }  // danh sách các report mà faculty quản lí
    }
    public class ReportModel
    {
        public String searchProjectName { get; set; }  // 4 tham số dùng để search của cái Model SearchReportModel
        public String searchStatus { get; set; }
        public String searchProgress { get; set; }
        public String searchTeamlead { get; set; }

        public String email { get; set; }
        public String fullName { get; set; }
        public String projectName { get; set; }
        public String statusName { get; set; }
        public int reportID { get; set; }
        /// <summary>
        /// Nullable, so a report may have no user; check HasValue before reading Value.
        /// </summary>
        public Nullable<int> userID { get; set; }
        public String projectAbstract { get; set; }
        public String code { get; set; }
        public String teamName { get; set; }
        public String projectType { get; set; }
        public String teamMembers { get; set; }
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "Required")]
        public int projectID { get; set; }
        /// <summary>
        /// Formats with a two-digit day, a short month name and a four-digit year when shown
        /// through the display helpers.
        /// </summary>
        [System.ComponentModel.DataAnnotations.DisplayFormat(DataFormatString = "{0:dd MMM yyyy}")]
        public Nullable<System.DateTime> time { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "Title")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "Required")]
        [System.ComponentModel.DataAnnotations.StringLength(200, ErrorMessage = "{0} Not exeed 200 letters")]
        public String title { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "Contents")]
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.MultilineText)]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "Required")]
        [System.ComponentModel.DataAnnotations.StringLength(1500, ErrorMessage = "{0} Not exeed 1500 letters")]
        public String contents { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "Progress")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "Required")]
        public int progressID { get; set; }
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "Required")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Progress:")]
        public String progress { get; set; }
       
    }
    /// <summary>
    /// Those Classes use for show list comment , mean that the view commentViewModel
    /// </summary>
    public class CommentViewModelFaculty
    {
        public List<ListCommentFaculty> listListComment  { get; set; } //  show all comment on detail report
        public DetailsInformationFaculty detaisProject { get; set; }     // show detail report
        /// <summary>
        /// The form part of the page; its validation runs on its own annotated fields.
        /// </summary>
        public PostCommentFacultyModel postCommentModel { get; set; }   // hanlde when add a new comment 
    }
    public class DetailsInformationFaculty  // show Details About Report
    {
        public String projectType { get; set; }
        public String projectName { get; set; }
        public String teamName { get; set; }
        public String teamMember { get; set; }
        public String abstractProject { get; set; }
        public String code { get; set; }
        public String status { get; set; }
        public int statusId { get; set; }
        public String uploadFile { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an unset value is DateTime.MinValue, not null.
        /// </summary>
        public DateTime uploadDate { get; set; }
    }

    public class ListCommentFaculty  // show all comment on Detail Report
    {
        public String commentContent { get; set; }
        public String email { get; set; }
        public DateTime commentTime { get; set; }
    }

    public  class PostCommentFacultyModel // Add a new comment to the DB
    {
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "Required")]
        [System.ComponentModel.DataAnnotations.StringLength(1500, MinimumLength = 10, ErrorMessage = "{0} must be at least {2} and longest 1500 letters")]
        public String commentContent { get; set; }
        /// <summary>
        /// A string here, while ListCommentFaculty stores a DateTime, so moving a posted comment
        /// into the list means parsing it.
        /// </summary>
        public String commentTime { get; set; }
        public String email { get; set; }
    }
    /// <summary>
    /// Adds no members; it takes every property from MilestoneForStudent, so a change there also
    /// changes the faculty model.
    /// </summary>
    public class MilestoneForFaculty : MilestoneForStudent
    {
    }
}
