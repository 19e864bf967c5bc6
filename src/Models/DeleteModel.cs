/*
 * Holds the id and type name shown by the Delete partial.
 */
namespace SPM.Web.Models
{
    public class DeleteModel
    {
        public int id { get; set; }
        public string typeUser { get; set; }
    }
}
