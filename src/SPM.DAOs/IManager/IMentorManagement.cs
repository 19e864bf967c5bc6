/*
 * Contract with one operation: inserting a new MENTOR row.
 */
using System.Collections.Generic;
using SPM.Entities;

namespace SPM.DAOs.IManager
{
    public interface IMentorManagement
    {
        void Add(MENTOR mentor);
    }
}
