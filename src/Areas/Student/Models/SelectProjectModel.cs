/*
 * A project row for display: status and type by name, the uploaded file as a string, a nullable
 * mentor id with the mentor's name, the code and an integer published status.
 */
namespace SPM.Web.Areas.Student.Models
{
    public class SelectProjectModel
    {
        public int projectId { get; set; }
        public string statusName { get; set; }
        public string projectType { get; set; }
        public string projectName { get; set; }
        public string projectAbstract { get; set; }
        public string uploadFile { get; set; }
        public int? mentorId { get; set; }
        public string mentorName { get; set; }
        public string code { get; set; }
        public int publishdedStatus { get; set; }
    }
}
