/*
 * Empty subclass of the Admin-area SetRoleCommentModel that reuses its properties and Required
 * checks unchanged.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using SPM.Entities;
using SPM.Web.Areas.Admin.Models;

namespace SPM.Web.Areas.Manager.Models
{
    public class SetRoleCommentManagerModel : SetRoleCommentModel
    {
       
    }
}
