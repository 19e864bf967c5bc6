/*
 * Contract for fetching, saving and deleting DEADLINE rows by their key.
 */
using System.Collections.Generic;
using SPM.Entities;

namespace SPM.DAOs.IManager
{
    public interface IDeadlineManagement
    {
        DEADLINE GetById(int id);
        void Save(DEADLINE deadline);
        void Delete(int id);
    }
}
