/*
 * Contract for listing, fetching, adding, saving and deleting TypeUser rows, each addressed by its
 * integer ID.
 */
using System.Collections.Generic;
using SPM.Entities;

namespace SPM.DAOs.IManager
{
    public interface ITypeUserManager
    {
        IEnumerable<TypeUser> GetAll();
        TypeUser GetById(int id);
        void Add(TypeUser typeUser);
        void Save(TypeUser typeUser);
        void Delete(int id);
    }
}
