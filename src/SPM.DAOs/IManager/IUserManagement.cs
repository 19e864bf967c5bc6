/*
 * Contract for finding USER rows by email or key, listing them, adding new ones and saving
 * changes; it declares no delete.
 */
using System.Collections.Generic;
using SPM.Entities;

namespace SPM.DAOs.IManager
{
    public interface IUserManagement
    {
        USER GetByEmail(string email);
        USER GetById(int id);
        void Save(USER user);
        void Add(USER user);
        IEnumerable<USER> GetAll();
    }
}
