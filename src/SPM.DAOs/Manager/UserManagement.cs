/*
 * Reads and writes USER rows through a data context held per instance. Lookups by email or key
 * return tracked objects or null, and Save submits edits made to those objects. Add and ImportUser
 * insert new rows and submit them immediately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SPM.DAOs.IManager;
using SPM.Entities;

namespace SPM.DAOs.Manager
{
    public class UserManagement : IUserManagement
    {
        private SPMDataClassDataContext ctx = new SPMDataClassDataContext();

        /// <summary>
        /// The equality runs in SQL, so case matching follows the database collation; if several
        /// rows share an email, FirstOrDefault returns whichever comes first in an unspecified
        /// order.
        /// </summary>
        public USER GetByEmail(string email)
        {
            return ctx.USERs.Where(u => u.EMAIL == email).FirstOrDefault();
        }

        public USER GetById(int id)
        {
            return ctx.USERs.Where(u => u.USER_ID == id).FirstOrDefault();
        }

        public void Save(USER user)
        {
            ctx.SubmitChanges();
        }

        public void Add(USER user)
        {
            ctx.USERs.InsertOnSubmit(user);
            ctx.SubmitChanges();
        }

        public IEnumerable<USER> GetAll()
        {
            return ctx.USERs.ToList();
        }

        /// <summary>
        /// Not part of IUserManagement, so callers need the concrete class. It stores passwordHash
        /// in PASSWORD exactly as given and hashes nothing itself. The new USER, with its generated
        /// USER_ID, is not returned.
        /// </summary>
        public void ImportUser(string fullName, DateTime? birthDay, string workPlace, string email, string phoneNumber,
            int departmentId, int roleId, int programId, string passwordHash)
        {
            Add(new USER
            {
                FULL_NAME = fullName,
                BIRTHDAY = birthDay,
                WORK_PLACE = workPlace,
                EMAIL = email,
                PHONE_NUMBER = phoneNumber,
                DEPARTMENT_ID = departmentId,
                ROLE_ID = roleId,
                PROGRAM_ID = programId,
                PASSWORD = passwordHash
            });
        }
    }
}
