/*
 * An objective with its content, an integer type and an integer IsSelected flag rather than a
 * bool.
 */
namespace SPM.Web.Areas.Student.Models
{
    public class SelectObjectiveModel
    {
        public int objectiveId { get; set; }
        public string content { get; set; }
        public int type { get; set; }
        public int IsSelected { get; set; }
    }
}
