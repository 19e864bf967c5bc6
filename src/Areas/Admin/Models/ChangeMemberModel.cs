/*
 * Form model holding four string values, lead1, lead2, memberChange1 and memberChange2. The first
 * three are required.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace SPM.Web.Areas.Admin.Models
{
    public class ChangeMembers
    {
        private string lead1ProjectId;
        private string lead2ProjectId;
        private string memberChange1UId;
        private string memberChange2UId;

        /// <summary>
        /// Required on a string rejects null, empty and whitespace-only input, and the same holds
        /// for lead2 and memberChange1.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public string lead1
        {
            get { return lead1ProjectId; }
            set { lead1ProjectId = value; }
        }

        [Required(ErrorMessage = "Required")]
        public string lead2
        {
            get { return lead2ProjectId; }
            set { lead2ProjectId = value; }
        }
        [Required(ErrorMessage = "Required")]
        public string memberChange1
        {
            get { return memberChange1UId; }
            set { memberChange1UId = value; }
        }

        /// <summary>
        /// Has no Required attribute, so it stays null when left blank.
        /// </summary>
        public string memberChange2
        {
            get { return memberChange2UId; }
            set { memberChange2UId = value; }
        }
    }
}
