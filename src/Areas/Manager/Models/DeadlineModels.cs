/*
 * View models for the manager area's deadlines and milestones. DeadlineModels links a deadline to
 * a department and program by ID and carries their names for display. MilestoneModel is one dated
 * step that refers back through deadlineID. DeadlineDetailModel bundles a deadline, one milestone
 * for a form and the list of milestones.
 */
using SPM.DAOs;
using System;
using System.Collections.Generic;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace SPM.Web.Areas.Manager.Models
{
    public class DeadlineModels
    {
        public int deadlineID { get; set; }
        [Required(ErrorMessage = "Required")]
        [StringLength(200, ErrorMessage = "Not exeed 200 letters")]
        public string description { get; set; }

        /// <summary>
        /// Nullable so that Required can reject an unselected value. A plain int would always hold
        /// 0 and pass.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public int? departmentID { get; set; }

        public string departmentName { get; set; }

        [Required(ErrorMessage = "Required")]
        public int? programID { get; set; }

        public string programName{ get; set; }

        [StringLength(10, ErrorMessage = "Not exeed 10 letters")]
        [Required(ErrorMessage = "Required")]
        public string code { get; set; }

        /// <summary>
        /// ApplyFormatInEditMode is false, so dd/MMM/yyyy applies only when the date is displayed,
        /// not in edit fields.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:dd/MMM/yyyy}", ApplyFormatInEditMode = false)]
        public DateTime? endDate { get; set; }
    }

    public class MilestoneModel
    {
        public int milestoneID { get; set; }
        [StringLength(200, ErrorMessage = "Not exeed 200 letters")]
        [Required(ErrorMessage = "Required")]
        public string milestoneDescription { get; set; }

        [DisplayFormat(DataFormatString = "{0:dd/MMM/yyyy}", ApplyFormatInEditMode = false)]
        [Required(ErrorMessage = "Required")]
        public DateTime endTime { get; set; }

        public int deadlineID { get; set; }
    }

    public class DeadlineDetailModel
    {
        public DeadlineModels deadline { get; set; }

        public MilestoneModel milestone { get; set; }

        public List<MilestoneModel> listMilestone { get; set; }
    }
}
