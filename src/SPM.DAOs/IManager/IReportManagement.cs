/*
 * Contract with one operation: inserting a new REPORT row.
 */
using System.Collections.Generic;
using SPM.Entities;

namespace SPM.DAOs.IManager
{
    public interface IReportManagement
    {
        void Add(REPORT report);
    }
}
