/*
 * Carries one int, pid, which defaults to 0 when it is not bound.
 */
using System.Web;

namespace SPM.Web.Areas.Admin.Models
{
    public class DeleteMentor
    {
        private int projectId;
        public int pid
        {
            get { return projectId; }
            set { projectId = value; }
        }
    }
}
