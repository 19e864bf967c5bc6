/*
 * A student's view of one deadline for a project: its code, status and end time, plus the next
 * milestone's date and description. Both dates are nullable.
 */
using System;

namespace SPM.Web.Areas.Student.Models
{
    public class MilestoneForStudent
    {
        public int deadlineID { get; set; }
        public string code { get; set; }
        public string projectName { get; set; }
        public string status { get; set; }
        public DateTime? endTime { get; set; }
        public DateTime? nextMilestone { get; set; }
        public string nextMilestoneDescription { get; set; }
        public int projectID { get; set; }
    }
}
