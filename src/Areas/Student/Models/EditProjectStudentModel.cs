/*
 * Form data for a student editing project pId. It has the same required fields as
 * AddProjectStudentModel except the team name, plus objective, a required array of chosen
 * objective ids. listobj holds SelectObjectiveModel entries, each with its own selection flag.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SPM.Web.Areas.Student.Models
{
    public class EditProjectStudentModel
    {
        public int pId { get; set; }

        [Required(ErrorMessage = "Required")]
        public int deadId { get; set; }

        [Required(ErrorMessage = "Required")]
        public string projectName { get; set; }

        [Required(ErrorMessage = "Required")]
        public string projectAbstract { get; set; }

        [Required(ErrorMessage = "Required")]
        public string projectType { get; set; }

        [Required(ErrorMessage = "Required")]
        public string[] memberEmail { get; set; }

        public List<SelectObjectiveModel> listobj { get; set; }

        [Required(ErrorMessage = "Required")]
        public int[] objective { get; set; }
    }
}
