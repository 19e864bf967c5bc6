/*
 * Handles MILESTONE rows by key and SETDAYSENDMAIL rows, all through one context per instance, so
 * both kinds share one change tracker. Save and SaveSetDay ignore their argument and submit every
 * pending change in that context, so either call also persists edits made to the other kind.
 * AddDay and the delete methods submit at once.
 */
using System.Collections.Generic;
using System.Linq;
using SPM.DAOs.IManager;
using SPM.Entities;

namespace SPM.DAOs.Manager
{
    public class MilestonesManagement : IMilestonesManagement
    {
        private SPMDataClassDataContext ctx = new SPMDataClassDataContext();

        public MILESTONE GetById(int id)
        {
            return ctx.MILESTONEs.Where(m => m.MILESTONE_ID == id).FirstOrDefault();
        }

        public void Save(MILESTONE milestone)
        {
            ctx.SubmitChanges();
        }

        public void Delete(int id)
        {
            ctx.MILESTONEs.DeleteOnSubmit(GetById(id));
            ctx.SubmitChanges();
        }

        public void AddDay(SETDAYSENDMAIL setDay)
        {
            ctx.GetTable<SETDAYSENDMAIL>().InsertOnSubmit(setDay);
            ctx.SubmitChanges();
        }

        public SETDAYSENDMAIL GetByIdSetDaySendMail(int id)
        {
            return ctx.GetTable<SETDAYSENDMAIL>().Where(s => s.SET_DAY_ID == id).FirstOrDefault();
        }

        /// <summary>
        /// Works like Save: the argument is unused, so first edit a row obtained from
        /// GetByIdSetDaySendMail or GetAllSetDaySendMail on this same instance, then call either
        /// method.
        /// </summary>
        public void SaveSetDay(SETDAYSENDMAIL setDay)
        {
            ctx.SubmitChanges();
        }

        public IEnumerable<SETDAYSENDMAIL> GetAllSetDaySendMail()
        {
            return ctx.GetTable<SETDAYSENDMAIL>().ToList();
        }

        /// <summary>
        /// An unknown id reaches DeleteOnSubmit as null, which throws before any change is
        /// submitted.
        /// </summary>
        public void DeleteSetDay(int id)
        {
            ctx.GetTable<SETDAYSENDMAIL>().DeleteOnSubmit(GetByIdSetDaySendMail(id));
            ctx.SubmitChanges();
        }
    }
}
