using System.ComponentModel.DataAnnotations;
using System.Web;

namespace SPM.Web.Areas.Admin.Models
{
    public class ChangeMembers
    {
        private string lead1UId;
        private string lead2UId;
        private string memberChange1UId;
        private string memberChange2UId;

        [Required(ErrorMessage = "Required")]
        public string lead1
        {
            get { return lead1UId; }
            set { lead1UId = value; }
        }

        [Required(ErrorMessage = "Required")]
        public string lead2
        {
            get { return lead2UId; }
            set { lead2UId = value; }
        }
        [Required(ErrorMessage = "Required")]
        public string memberChange1
        {
            get { return memberChange1UId; }
            set { memberChange1UId = value; }
        }

        public string memberChange2
        {
            get { return memberChange2UId; }
            set { memberChange2UId = value; }
        }
    }
}
