/*
 * Flat record of a project's int id and five strings: typeproject, projectName, statusProject,
 * teamMembers and lead. It has no validation attributes, and each string is null until set.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace SPM.Web.Areas.Admin.Models
{
    public class TeamMembersModel
    {
        private int projectId;
        private string typeExten;
        private string projectExten;
        private string statusExten;
        private string teamMembersExten;
        private string leadExten;


        /// <summary>
        /// These first four properties share their names with PermissionCommentModel's, but the two
        /// classes are not related by inheritance.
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

        /// <summary>
        /// All team members are held in one string instead of a collection.
        /// </summary>
        public string teamMembers
        {
            get { return teamMembersExten; }
            set { teamMembersExten = value; }
        }

        public string lead
        {
            get { return leadExten; }
            set { leadExten = value; }
        }
    }
}
