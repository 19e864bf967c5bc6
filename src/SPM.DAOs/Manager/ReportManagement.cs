/*
 * Inserts a REPORT row and submits it at once through a context owned by this instance; afterwards
 * the passed object holds the REPORT_ID that the database generated.
 */
using SPM.DAOs.IManager;
using SPM.Entities;

namespace SPM.DAOs.Manager
{
    public class ReportManagement : IReportManagement
    {
        private SPMDataClassDataContext ctx = new SPMDataClassDataContext();

        public void Add(REPORT report)
        {
            ctx.GetTable<REPORT>().InsertOnSubmit(report);
            ctx.SubmitChanges();
        }
    }
}
