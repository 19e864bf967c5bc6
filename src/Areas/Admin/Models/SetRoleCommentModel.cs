/*
 * Form model pairing a project with selected people: int ids id, pid, projectName and fullName,
 * the fullNameList dropdown data, and the chosen ids in SelectedItemId.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using SPM.Entities;

namespace SPM.Web.Areas.Admin.Models
{
    public class SetRoleCommentModel
    {
        private int roleCommentId;
        private int projectId;
        /// <summary>
        /// The explicit 0 equals the int default, so an unbound projectName reads 0.
        /// </summary>
        private int project = 0;
        private int fullNameId;
        private IEnumerable<SelectList> fullNameSelectList;
        private IEnumerable<int> selectedItemId;

        public int id
        {
            get { return roleCommentId; }
            set { roleCommentId = value; }
        }
        public int pid
        {
            get { return projectId; }
            set { projectId = value; }
        }
        /// <summary>
        /// Despite its name, projectName holds an int id, not a name.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public int projectName
        {
            get { return project; }
            set { project = value; }
        }
        /// <summary>
        /// The error message points to choosing a project, even though the attribute sits on
        /// fullName.
        /// </summary>
        [Required(ErrorMessage = "Please choose project first")]
        public int fullName
        {
            get { return fullNameId; }
            set { fullNameId = value; }
        }
        public IEnumerable<SelectList> fullNameList
        {
            get { return fullNameSelectList; }
            set { fullNameSelectList = value; }
        }
        /// <summary>
        /// Null fails validation, but an empty sequence passes.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public IEnumerable<int> SelectedItemId
        {
            get { return selectedItemId; }
            set { selectedItemId = value; }
        }



    }
}
