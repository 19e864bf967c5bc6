/*
 * Empty subclass of the Admin-area ChangeLeader that reuses its properties and Required check.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using SPM.Web.Areas.Admin.Models;

namespace SPM.Web.Areas.Manager.Models
{
    public class ChangeLeaderManager : ChangeLeader
    {
    }
}
