/*
 * Edit form data; id selects the record, typeUser is required.
 */
using System.ComponentModel.DataAnnotations;

namespace SPM.Web.Models
{
    public class EditModel
    {
        public int id { get; set; }
        [Required]
        public string typeUser { get; set; }
    }
}
