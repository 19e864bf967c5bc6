/*
 * Wraps EVENT table access in a context owned by the instance. Add inserts and submits at once,
 * and GetById and GetAll return objects that this context tracks. Save submits the edits made to
 * those objects and ignores the argument it is given.
 */
using System.Collections.Generic;
using System.Linq;
using SPM.DAOs.IManager;
using SPM.Entities;

namespace SPM.DAOs.Manager
{
    public class EventManagement : IEventManagement
    {
        private SPMDataClassDataContext ctx = new SPMDataClassDataContext();

        public void Add(EVENT ev)
        {
            ctx.GetTable<EVENT>().InsertOnSubmit(ev);
            ctx.SubmitChanges();
        }

        public void Save(EVENT ev)
        {
            ctx.SubmitChanges();
        }

        public EVENT GetById(int id)
        {
            return ctx.GetTable<EVENT>().Where(e => e.EVENT_ID == id).FirstOrDefault();
        }

        public IEnumerable<EVENT> GetAll()
        {
            return ctx.GetTable<EVENT>().ToList();
        }

        /// <summary>
        /// An id with no row makes GetById return null, and DeleteOnSubmit throws on null before
        /// anything is submitted.
        /// </summary>
        public void Delete(int id)
        {
            ctx.GetTable<EVENT>().DeleteOnSubmit(GetById(id));
            ctx.SubmitChanges();
        }
    }
}
