/*
 * Reads and deletes DEADLINE rows through a data context that each instance creates and keeps.
 * Save ignores its argument and submits whatever changes that context tracks, so edit only
 * deadlines fetched from this same instance.
 */
using System.Linq;
using SPM.DAOs.IManager;
using SPM.Entities;

namespace SPM.DAOs.Manager
{
    public class DeadlineManagement : IDeadlineManagement
    {
        private SPMDataClassDataContext ctx = new SPMDataClassDataContext();

        public DEADLINE GetById(int id)
        {
            return ctx.DEADLINEs.Where(d => d.DEADLINE_ID == id).FirstOrDefault();
        }

        public void Save(DEADLINE deadline)
        {
            ctx.SubmitChanges();
        }

        public void Delete(int id)
        {
            ctx.DEADLINEs.DeleteOnSubmit(GetById(id));
            ctx.SubmitChanges();
        }
    }
}
