/*
 * Form model for picking a leader and members: int ids lId, mId, pId and id, dropdown data in
 * List, and the chosen ids in SelectedItemId.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using SPM.Entities;

namespace SPM.Web.Areas.Admin.Models
{
    public class SetLeadAndMember
    {
        private int lastLeaderId;

        private int leaderId;

        private int projectId;

        private int leadMemberId;

        /// <summary>
        /// Each element is a whole SelectList, so a view can render several dropdowns from it.
        /// </summary>
        private IEnumerable<SelectList> listSelectList;

        private IEnumerable<int> selectedItemId;

        public int lId
        {
            get { return lastLeaderId; }
            set { lastLeaderId = value; }
        }

        /// <summary>
        /// On int properties Required only catches a missing or empty posted value, because 0 is a
        /// valid bound value; this also holds for pId.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public int mId
        {
            get { return leaderId; }
            set { leaderId = value; }
        }

        [Required(ErrorMessage = "Required")]
        public int pId
        {
            get { return projectId; }
            set { projectId = value; }
        }

        public int id
        {
            get { return leadMemberId; }
            set { leadMemberId = value; }
        }

        public IEnumerable<SelectList> List
        {
            get { return listSelectList; }
            set { listSelectList = value; }
        }

        /// <summary>
        /// Required fails only when binding leaves the sequence null; an empty sequence passes.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public IEnumerable<int> SelectedItemId
        {
            get { return selectedItemId; }
            set { selectedItemId = value; }
        }

    }
}
