/*
 * Combines three project search filters with the fields of one project record; its int ids read as
 * zero when a form leaves them out.
 */
namespace SPM.Web.Areas.Admin.Models
{
    public class ProjectModel
    {
        /// <summary>
        /// The search fields are free text and are kept separate from the record fields below.
        /// </summary>
        public string searchNameProject { get; set; }

        public string searchStatusProject { get; set; }

        public string searchStudentName { get; set; }

        public int projectId { get; set; }

        public int userId { get; set; }

        public int statusId { get; set; }

        public int deadlineId { get; set; }

        public string projectName { get; set; }

        public string projectAbstract { get; set; }

        public string uploadFile { get; set; }

        public string code { get; set; }

        public int typeId { get; set; }

        public int publishStatus { get; set; }
    }
}
