namespace SPM.Web.Areas.Student.Models
{
    /// <summary>
    /// This adds nothing and gives the Student area its own name for the Admin comment model.
    /// </summary>
    public class CommentViewModelForStudent : SPM.Web.Areas.Admin.Models.CommentViewModel
    {
    }
}
