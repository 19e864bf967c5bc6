/*
 * Bundles three parts for one view: a ListComment list, a DetailsInformation and a
 * PostCommentModel. Each is a plain property over a private field and stays null until it is
 * assigned.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using SPM.Entities;

namespace SPM.Web.Areas.Admin.Models
{
    public class CommentViewModel
    {
        private List<ListComment> listComment;
        private DetailsInformation detailsProject;
        private PostCommentModel postComment;

        /// <summary>
        /// The list can be null as well as empty, so a view should check for null before iterating.
        /// </summary>
        public List<ListComment> listListComment
        {
            get { return listComment; }
            set { listComment = value; }
        }
        public DetailsInformation detaisProject
        {
            get { return detailsProject; }
            set { detailsProject = value; }
        }
        public PostCommentModel postCommentModel
        {
            get { return postComment; }
            set { postComment = value; }
        }
    }
}
