/*
 * Form data for a student adding a project: name, abstract, type, the deadline id, a team name and
 * the member emails, all marked required. memberEmail binds from repeated form fields of the same
 * name into an array.
 */
using System.ComponentModel.DataAnnotations;

namespace SPM.Web.Areas.Student.Models
{
    public class AddProjectStudentModel
    {
        [Required(ErrorMessage = "Required")]
        public string projectName { get; set; }

        [Required(ErrorMessage = "Required")]
        public string projectAbstract { get; set; }

        [Required(ErrorMessage = "Required")]
        public string projectType { get; set; }

        [Required(ErrorMessage = "Required")]
        public int deadId { get; set; }

        [Required(ErrorMessage = "Required")]
        public string teamName { get; set; }

        [Required(ErrorMessage = "Required")]
        public string[] memberEmail { get; set; }
    }
}
