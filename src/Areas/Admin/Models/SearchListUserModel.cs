/*
 * Holds the four user search filters (name, email, role, program) together with the list of
 * matching users.
 */
using System.Collections.Generic;

namespace SPM.Web.Areas.Admin.Models
{
    public class SearchListUserModel
    {
        public string searchNameUser { get; set; }

        public string searchEmail { get; set; }

        public string searchRoleUser { get; set; }

        public string SearchProgram { get; set; }

        public List<SelectUserModel> list { get; set; }
    }
}
