/*
 * Inserts a MENTOR row and submits it immediately through a context owned by this instance; the
 * database-generated MENTOR_ID is written back to the passed object.
 */
using SPM.DAOs.IManager;
using SPM.Entities;

namespace SPM.DAOs.Manager
{
    public class MentorManagement : IMentorManagement
    {
        private SPMDataClassDataContext ctx = new SPMDataClassDataContext();

        public void Add(MENTOR mentor)
        {
            ctx.GetTable<MENTOR>().InsertOnSubmit(mentor);
            ctx.SubmitChanges();
        }
    }
}
