/*
 * One row of a project list, joining project fields with a user's id, name and email, and the
 * status as its name.
 */
namespace SPM.Web.Areas.Admin.Models
{
    public class SelectProject
    {
        public int projectId { get; set; }

        public string typeProjectName { get; set; }

        public string projectName { get; set; }

        public int userId { get; set; }

        public string userName { get; set; }

        public string userEmail { get; set; }

        public string statusname { get; set; }

        public string code { get; set; }

        /// <summary>
        /// Kept as an int, the same type as ProjectModel.publishStatus.
        /// </summary>
        public int publishStatus { get; set; }
    }
}
