/*
 * Pairs the three project search filters with the matching rows as SelectProject items; list stays
 * null until it is assigned.
 */
#region using

using System.Collections.Generic;

#endregion

namespace SPM.Web.Areas.Admin.Models
{
    public class SearchProjectModel
    {
        public string searchNameProject { get; set; }

        public string searchStatusProject { get; set; }

        public string searchStudentName { get; set; }

        public List<SelectProject> list { get; set; }
    }
}
