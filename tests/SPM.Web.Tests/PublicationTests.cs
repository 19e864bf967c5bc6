/*
 * Checks publishing, unpublishing, deletion, duplication checks and review comments in both the
 * Admin and the Manager areas, running most theories once per area with that area's path prefix
 * and matching login. Lists are checked one row at a time through Row. The publish test returns
 * project 1200 to the unpublished state it started from. Refusals are asserted both by message and
 * by the page staying inside the area's path.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace SPM.Web.Tests
{
    /// <summary>Publication, duplication check and review of projects by the Admin and the Manager (seed_publication.sql).</summary>
    public class PublicationTests
    {
        /// <summary>
        /// Each prefix is also the key As uses to choose the login, and the area root is recovered
        /// from it by removing Project/.
        /// </summary>
        private const string Admin = "/Admin/Project/", Manager = "/Manager/Project/";

        /// <summary>
        /// The Admin prefix logs in the admin account with its own password. Any other value logs
        /// in the manager with the shared password.
        /// </summary>
        private static Site As(string area)
        {
            return area == Admin ? Site.LogIn("admin@spm.local", "admin123") : Site.LogIn("manager@spm.local");
        }

        /// <summary>
        /// Matches the table row holding a PostCommentFunction link to id. The tempered
        /// ((?!&lt;/tr&gt;).)* keeps the match from starting in an earlier row, and the quote after
        /// the id stops 1200 from matching a link to 12001.
        /// </summary>
        private static string Row(string body, int id)
        {
            return Regex.Match(body, "<tr>((?!</tr>).)*PostCommentFunction/" + id + "\".*?</tr>", RegexOptions.Singleline).Value;
        }

        [Theory]
        [InlineData(Admin, "IndexPublish", "IndexUnPublish")]
        [InlineData(Manager, "ListProjectsByDepartment", "ListProjectsUnpublishedByDepartment")]
        public void ApprovedProjectIsPublishedThenUnpublished(string area, string published, string unpublished)
        {
            var site = As(area);
            Assert.Contains("Publish the project \"Pubtest approved draft\"?", site.Get(area + "Published/1200").Body);
            // Publishing redirects to the unpublished list. The project's row in the published
            // list then offers an Unpublished link.
            var page = site.Post(area + "Published/1200");
            Assert.Equal(area + unpublished, page.Url);
            Assert.Contains("Unpublished/1200", Row(site.Get(area + published).Body, 1200));
            // Unpublishing redirects to the published list and leaves the project in its starting
            // state for the next run.
            page = site.Post(area + "Unpublished/1200");
            Assert.Equal(area + published, page.Url);
            Assert.DoesNotContain("Pubtest approved draft", page.Body);
            // Contains is case-sensitive, so this Published link is not satisfied by Unpublished
            // link text.
            Assert.Contains("Published/1200", Row(site.Get(area + unpublished).Body, 1200));
        }

        [Fact]
        public void ListsCountCommentsSearchAndShowTheManagerItsDepartmentOnly()
        {
            var admin = As(Admin);
            // Row 1203 in the admin's published list must hold a cell of 2.
            Assert.Contains("<td>2</td>", Row(admin.Get(Admin + "IndexPublish").Body, 1203));
            var found = admin.Get(Admin + "SearchProjectPublish?searchNameProject=&searchStatusProject=&searchStudentName=Olga").Body;
            Assert.Contains("Pubtest other department", found);
            Assert.DoesNotContain("Quantum shelf sorting robot", found);
            // The Rejected status filter must keep the rejected draft and drop the pending one.
            found = admin.Get(Admin + "SearchProjectUnPublish?searchNameProject=Pubtest&searchStatusProject=Rejected&searchStudentName=").Body;
            Assert.Contains("Pubtest rejected draft", found);
            Assert.DoesNotContain("Pubtest pending draft", found);
            var manager = As(Manager);
            // The manager sees only its own department: that department's project appears, and the
            // other department's project is absent from both the list and the search.
            var list = manager.Get(Manager + "ListProjectsByDepartment").Body;
            Assert.Contains("Quantum shelf sorting robot", list);
            Assert.DoesNotContain("Pubtest other department", list);
            Assert.DoesNotContain("Pubtest other department", manager.Get(Manager + "SearchProjectPublishedByDepartment?searchNameProject=Pubtest").Body);
        }

        [Theory]
        [InlineData(Admin, "SearchProjectUnPublish", "IndexUnPublish")]
        [InlineData(Manager, "SearchProjectUnpublishedByDepartment", "ListProjectsUnpublishedByDepartment")]
        public void PendingProjectIsDeleted(string area, string search, string unpublished)
        {
            // A student creates a new project with a unique name, so each run deletes its own
            // pending project instead of stored ones.
            var name = "Pubtest created " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.LogIn("pubstudent@spm.local").Post("/Student/Project/Create", ("projectName", name), ("projectAbstract", "To delete"),
                ("projectType", "2"), ("deadId", "1"), ("teamName", "Pubteam"), ("memberEmail", "pubstudent@spm.local"));
            var site = As(area);
            // The name is escaped for the query string, and the first Delete link in the search
            // result supplies the id.
            var id = Regex.Match(site.Get(area + search + "?searchNameProject=" + Uri.EscapeDataString(name)).Body, "Delete/(\\d+)").Groups[1].Value;
            Assert.Contains("Delete the project \"" + name + "\"?", site.Get(area + "Delete/" + id).Body);
            var page = site.Post(area + "Delete/" + id);
            Assert.Equal(area + unpublished, page.Url);
            Assert.DoesNotContain(name, page.Body);
        }

        /// <summary>
        /// Each area may publish or delete only certain projects: the admin may open deletion of
        /// 1201 while the manager is refused it, and paths without an id answer Nothing was chosen.
        /// </summary>
        [Theory]
        [InlineData(Admin, "Published/1202", "cannot be changed")]
        [InlineData(Admin, "Published/99999", "cannot be changed")]
        [InlineData(Admin, "Delete/1200", "cannot be deleted")]
        [InlineData(Admin, "Delete/1201", "Delete the project \"Pubtest rejected draft\"?")]
        [InlineData(Admin, "Unpublished", "Nothing was chosen")]
        [InlineData(Manager, "Published/1202", "cannot be changed")]
        [InlineData(Manager, "Unpublished/99999", "cannot be changed")]
        [InlineData(Manager, "Delete/1201", "cannot be deleted")]
        [InlineData(Manager, "Delete/99999", "cannot be deleted")]
        [InlineData(Manager, "Delete", "Nothing was chosen")]
        public void OnlyAllowedStatusesArePublishedOrDeleted(string area, string path, string text)
        {
            var page = As(area).Get(area + path);
            Assert.Contains(text, page.Body);
            // Removing Project/ from the prefix, for example turning /Admin/Project/ into /Admin/,
            // checks that the refusal page stays within the area.
            Assert.StartsWith(area.Replace("Project/", ""), page.Url);
        }

        [Theory]
        [InlineData(Admin, "Delete/99999", "It could not be deleted: it does not exist")]
        [InlineData(Manager, "Published/99999", "The project could not be changed: it does not exist")]
        public void ConfirmingAMissingProjectSaysSo(string area, string path, string text)
        {
            // Posting a confirmation for the absent id 99999 must still answer with a
            // does-not-exist message.
            Assert.Contains(text, As(area).Post(area + path).Body);
        }

        [Theory]
        [InlineData(Admin, 1204, "Quantum shelf sorting drone")]
        [InlineData(Manager, 1205, "Quantum shelf sorting robot")]
        public void DuplicationCheckListsSimilarProjectsThenShowsTheStoredResult(string area, int id, string similar)
        {
            var site = As(area);
            // The first visit computes the check and lists the similar project at 76.47 %. The
            // second visit to the same path redirects to ShowDuplicationResult and must show the
            // same stored figure.
            Assert.Matches(similar + "</a></td><td>76.47 %", site.Get(area + "CheckDuplication/" + id).Body);
            var page = site.Get(area + "CheckDuplication/" + id);
            Assert.Equal(area + "ShowDuplicationResult", page.Url);
            Assert.Matches(similar + "</a></td><td>76.47 %", page.Body);
        }

        [Theory]
        [InlineData(Admin, 1204, "<h2>Quantum shelf sorting robot</h2>", "/Upload_File/pubtest1204.pdf", 1205)]
        [InlineData(Manager, 1205, "<h2>Quantum shelf sorting drone</h2>", "<td>none</td>", 1204)]
        public void CommentIsPostedAndATooShortOneRefused(string area, int id, string name, string file, int other)
        {
            var site = As(area);
            // The review page shows the project's name and its file link, or none when the project
            // has no file.
            var page = site.Get(area + "PostCommentFunction/" + id);
            Assert.Contains(name, page.Body);
            Assert.Contains(file, page.Body);
            site.Get(area + "CheckDuplication/" + other); // another project's duplication check, opened in another tab
            var tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            // The 8-character tag alone is below the 10-character minimum and is refused. Wrapped
            // in a sentence, it is posted.
            Assert.Contains("must be at least 10", site.Post(area + "PostComment", ("commentContent", tag)).Body);
            Assert.Contains("Review " + tag + " is fine", site.Post(area + "PostComment", ("commentContent", "Review " + tag + " is fine")).Body);
            // Reopening the page must show the accepted comment on this project, even though
            // another project's check was opened in between, and must never show the refused tag
            // as a cell.
            page = site.Get(area + "PostCommentFunction/" + id);
            Assert.Contains("Review " + tag + " is fine", page.Body);
            Assert.DoesNotContain("<td>" + tag + "</td>", page.Body);
            // In the Manager area, GetData must also return the new comment.
            if (area == Manager)
                Assert.Contains("Review " + tag + " is fine", site.Get(area + "GetData").Body);
        }

        /// <summary>
        /// A role that opens another role's area gets that area's refusal text.
        /// </summary>
        [Theory]
        [InlineData("student@spm.local", "/Manager/Project/ListProjectsUnpublishedByDepartment", "for Manager users only")]
        [InlineData("faculty@spm.local", "/Manager/Project/PostCommentFunction/1205", "for Manager users only")]
        [InlineData("manager@spm.local", "/Admin/Project/IndexPublish", "for Admin users only")]
        public void OtherRolesGetTheAreaRefusalPage(string email, string path, string text)
        {
            Assert.Contains(text, Site.LogIn(email).Get(path).Body);
        }
    }
}
