/*
 * Contract for adding, fetching, listing, saving and deleting EVENT rows, each addressed by its
 * integer key.
 */
using System.Collections.Generic;
using SPM.Entities;

namespace SPM.DAOs.IManager
{
    public interface IEventManagement
    {
        void Add(EVENT ev);
        void Save(EVENT ev);
        EVENT GetById(int id);
        IEnumerable<EVENT> GetAll();
        void Delete(int id);
    }
}
