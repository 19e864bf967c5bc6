/*
 * Contract covering MILESTONE rows by key and, next to them, the full set of add, fetch, list,
 * save and delete operations on SETDAYSENDMAIL rows.
 */
using System.Collections.Generic;
using SPM.Entities;

namespace SPM.DAOs.IManager
{
    public interface IMilestonesManagement
    {
        MILESTONE GetById(int id);
        void Save(MILESTONE milestone);
        void Delete(int id);
        void AddDay(SETDAYSENDMAIL setDay);
        SETDAYSENDMAIL GetByIdSetDaySendMail(int id);
        void SaveSetDay(SETDAYSENDMAIL setDay);
        IEnumerable<SETDAYSENDMAIL> GetAllSetDaySendMail();
        void DeleteSetDay(int id);
    }
}
