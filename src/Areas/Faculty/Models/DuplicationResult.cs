/*
 * Pairs two projects, each given by id and name, with a percentage value as a double.
 */
namespace SPM.Web.Areas.Faculty.Models
{
    public class DuplicationResult
    {
        public double percent { get; set; }
        public int Project1_ID { get; set; }
        public string Project1_Name { get; set; }
        public int Project2_ID { get; set; }
        public string Project2_Name { get; set; }
    }
}
