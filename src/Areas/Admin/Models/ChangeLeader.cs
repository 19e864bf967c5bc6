/*
 * Form model holding four int ids, lId, mId, pId and uId, each a plain property over a private
 * field.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace SPM.Web.Areas.Admin.Models
{
    public class ChangeLeader
    {
        private int lastLeaderId;
        private int leaderId;
        private int projectId;
        private int userId;

        public int lId
        {
            get { return lastLeaderId; }
            set { lastLeaderId = value; }
        }

        /// <summary>
        /// An int is never null, so Required only triggers when the posted value is missing or
        /// empty; a posted 0 passes.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public int mId
        {
            get { return leaderId; }
            set { leaderId = value; }
        }

        public int pId
        {
            get { return projectId; }
            set { projectId = value; }
        }
        public int uId
        {
            get { return userId; }
            set { userId = value; }
        }
    }
}
