using System;
using System.ComponentModel.DataAnnotations;

namespace SPM.Web.Models
{
    public class UpdateModel
    {
        [Required(ErrorMessage = "Full name field is required")]
        [MaxLength(50, ErrorMessage = "Cannot be longer than 50 characters")]
        [Display(Name = "Full name")]
        public string fullName { set; get; }

        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:dd/MMM/yyyy}", ApplyFormatInEditMode = true)]
        [Display(Name = "Birthday")]
        public DateTime? birthday { set; get; }

        [Display(Name = "Work place")]
        [MaxLength(50, ErrorMessage = "Cannot be longer than 50 characters")]
        public string workPlace { set; get; }

        [Display(Name = "Phone number")]
        [MaxLength(50, ErrorMessage = "Cannot be longer than 50 characters")]
        public string phoneNumber { set; get; }
    }
}
