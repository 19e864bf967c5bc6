/*
 * Models for the deadline pages: one deadline's program, department, end time, code and
 * description; a search form holding its filter text and result rows; and two shapes for the
 * number of days tied to a deadline for sending mail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;


namespace SPM.Web.Areas.Admin.Models
{
    public class DeadlineModel
    {
        public int DepartmentName { get; set; }

        public int ProgramName { get; set; }

        /// <summary>
        /// Shows the end time as a two-digit day, abbreviated month name and four-digit year, with
        /// the slash taking the culture's date separator; edit fields keep the raw value.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:dd/MMM/yyyy}", ApplyFormatInEditMode = false)]
        public DateTime EndTime { get; set; }

        public int code { get; set; }

        public string Description { get; set; }

    }


    public class SearchDeadlineModels
    {
        public string searchCode { get; set; }
        public string searchProgram { get; set; }

        public List<SearchDeadline> list { get; set; }
       
    }

    public class EditSetdaySentMail
    {
        public int setDayID { get; set; }
        public string deadlineId { get; set; }
        /// <summary>
        /// Required only checks that some text is posted; the string is not parsed or range-checked
        /// here.
        /// </summary>
        [Required(ErrorMessage = "Input the number from 1 to 9")]
        public string daysend { get; set; }
    }

    public class SearchDeadline
    {
        public string searchCode { get; set; }
        public string searchProgram { get; set; }

        public int deadlineId { get; set; }
        public string programName { get; set; }
        public string code { get; set; }
        [DisplayFormat(DataFormatString = "{0:dd/MMM/yyyy}", ApplyFormatInEditMode = false)]
        public DateTime? endTime { get; set; }
        public string departmentName { get; set; }
        public string descs { get; set; }

    }

    public class SelectDayEmail
    {
        public int setdayId { get; set; }
        public int deadlineId { get; set; }
        public string code { get; set; }
        public string descDeadline { get; set; }
        public int? daysend { get; set; }

        
        

    }
}
