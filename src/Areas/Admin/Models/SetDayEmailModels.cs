/*
 * Form model for one deadline's day count, carrying the deadline's id, code and description
 * alongside the entered number of days.
 */
using System.Linq;
using System.ComponentModel.DataAnnotations;


namespace SPM.Web.Areas.Admin.Models
{
    public class SetDayEmailModel
    {
         public int Id { get; set; }
         public int deadlineId { get; set; }
         public string code { get; set; }
         public string descs { get; set; }
         [Required(ErrorMessage = "Input the number from 1 to 9")]
         public int numberofDay { get; set; }

    }
}
