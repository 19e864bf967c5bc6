/*
 * Declares no members, so a request bound to it carries no values.
 */
namespace SPM.Web.Areas.Admin.Models
{
    public class SearchEventModel
    {
    }
}
