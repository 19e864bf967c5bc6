/*
 * Flat record of a project's int id plus four strings: typeproject, projectName, statusProject and
 * nameFaculty. It has no validation attributes, so any of the strings may be null.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace SPM.Web.Areas.Admin.Models
{
    public class PermissionCommentModel
    {
        private int projectId;
        private string typeExten;
        private string projectExten;
        private string statusExten;
        private string nameFacultyExten;
        /// <summary>
        /// Backed by projectId and left at 0 until it is set.
        /// </summary>
        public int projectID
        {
            get { return projectId; }
            set { projectId = value; }
        }
        public string typeproject
        {
            get { return typeExten; }
            set { typeExten = value; }
        }
        public string projectName
        {
            get { return projectExten; }
            set { projectExten = value; }
        }
        public string statusProject
        {
            get { return statusExten; }
            set { statusExten = value; }
        }

        public string nameFaculty
        {
            get { return nameFacultyExten; }
            set { nameFacultyExten = value; }
        }
    }
}
