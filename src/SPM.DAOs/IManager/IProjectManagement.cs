/*
 * Contract for project persistence plus a published-status change, a same-type lookup, and Check,
 * which fills the caller's content, percent and duplicates arrays for the first count candidates.
 */
using System.Collections.Generic;
using SPM.Entities;

namespace SPM.DAOs.IManager
{
    public interface IProjectManagement
    {
        PROJECT GetById(int id);
        void Save(PROJECT project);
        void Add(PROJECT project);
        void Delete(int id);
        IEnumerable<PROJECT> GetAll();
        void EditStatus(int projectId, int value);
        IEnumerable<PROJECT> GetProjectByIdAndType(int projectId, int projectTypeId);
        void Check(int projectId, string[] content, string[] percent, PROJECT project, List<PROJECT> projectToCheck, PROJECT[] duplicates, int count);
    }
}
