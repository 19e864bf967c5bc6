/*
 * Lists, fetches, adds and deletes TypeUser rows through a context created per instance. GetAll
 * copies the table into a list, so its result is a snapshot whose items stay tracked by that
 * context.
 */
using System.Collections.Generic;
using System.Linq;
using SPM.DAOs.IManager;
using SPM.Entities;

namespace SPM.DAOs.Manager
{
    public class TypeUserManager : ITypeUserManager
    {
        private SPMDataClassDataContext ctx = new SPMDataClassDataContext();

        public IEnumerable<TypeUser> GetAll()
        {
            return ctx.GetTable<TypeUser>().ToList();
        }

        public TypeUser GetById(int id)
        {
            return ctx.GetTable<TypeUser>().Where(t => t.ID == id).FirstOrDefault();
        }

        public void Add(TypeUser typeUser)
        {
            ctx.GetTable<TypeUser>().InsertOnSubmit(typeUser);
            ctx.SubmitChanges();
        }

        /// <summary>
        /// Submits the pending changes of this instance's context; the argument is ignored, so only
        /// objects fetched through this instance are saved.
        /// </summary>
        public void Save(TypeUser typeUser)
        {
            ctx.SubmitChanges();
        }

        public void Delete(int id)
        {
            ctx.GetTable<TypeUser>().DeleteOnSubmit(GetById(id));
            ctx.SubmitChanges();
        }
    }
}
