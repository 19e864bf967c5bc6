/*
 * Empty subclass of the Admin-area CommentViewModel that reuses its three view parts without
 * change.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using SPM.Web.Areas.Admin.Models;
using SPM.Entities;

namespace SPM.Web.Areas.Manager.Models
{
    public class CommentViewManagerModel : CommentViewModel
    {
    
    }
}
