/*
 * Drives the Faculty area of the running site end to end through Site sessions and checks the
 * returned HTML by substring and regex matching. Several tests depend on server-side state left by
 * earlier requests in the same session: the review page opened for a project decides where a later
 * PostComment or GetProjectStatusChanged lands, and a duplication check opened in between must not
 * move it. Tests that change shared records either restore them, as with project 1600 going back
 * to status 2, or write unique text from a Guid or random number, so repeated runs stay valid.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace SPM.Web.Tests
{
    // rows: tests/seed_faculty.sql
    public class FacultyTests
    {
        /// <summary>
        /// Two faculty accounts: the first may change project 1600 and the second may not, which
        /// several tests use for the refused case.
        /// </summary>
        const string F = "faculty@spm.local", F2 = "faculty2@spm.local";

        /// <summary>
        /// Returns the text from the first occurrence of from up to, but not including, the next
        /// occurrence of to, so assertions look only inside one table row or form. A missing from
        /// fails the assert with from as its message. A missing to makes IndexOf return -1, and
        /// Substring then throws.
        /// </summary>
        static string Part(string body, string from, string to)
        {
            int i = body.IndexOf(from);
            Assert.True(i >= 0, from);
            return body.Substring(i, body.IndexOf(to, i) - i);
        }

        [Fact]
        public void HomeShowsNextMilestoneOfSupervisedProjects()
        {
            // Slices the home page row that links to project 1600's review page, so Proposal must
            // appear in that project's row and not just anywhere on the board.
            var row = Part(Site.LogIn(F).Get("/Faculty").Body, "PostCommentFunction/1600", "</tr>");
            Assert.Contains("Faculty status board", row);
            Assert.Contains("Proposal", row);
        }

        [Fact]
        public void SupervisedProjectsListSearchAndStatusChange()
        {
            var site = Site.LogIn(F);
            Assert.Contains("Faculty status board", site.Get("/Faculty/Project/ListProjectsByPermission").Body);
            // The name, student and code filters are combined, and the other project must drop
            // out, so the filters narrow the list instead of being ignored.
            var found = site.Get("/Faculty/Project/SearchListProjectsByEmail?searchProjectName=status+board&searchStudentName=Stan&searchStatusname=&searchCode=SE2027").Body;
            Assert.Contains("Faculty status board", found);
            Assert.DoesNotContain("Library management system", found);
            // Sets status 4 and then 2. Each response must confirm the change and show the new
            // value selected inside project 1600's form. Ending on 2 leaves the value that the
            // final search below expects.
            foreach (var status in new[] { "4", "2" })
            {
                var page = site.Get("/Faculty/Project/GetStatus?status=" + status + "&projectID=1600").Body;
                Assert.Contains("The status is changed.", page);
                Assert.Contains("value=\"" + status + "\" selected=\"selected\"", Part(page, "value=\"1600\"", "</form>"));
            }
            // Project 1699 and the second faculty account both get the refusal message. The
            // closing search confirms that neither attempt moved 1600 off status 2.
            Assert.Contains("could not be changed", site.Get("/Faculty/Project/GetStatus?status=2&projectID=1699").Body);
            Assert.Contains("could not be changed", Site.LogIn(F2).Get("/Faculty/Project/GetStatus?status=4&projectID=1600").Body);
            Assert.Contains("value=\"2\" selected=\"selected\"", Part(site.Get("/Faculty/Project/SearchListProjectsByEmail?searchProjectName=status+board").Body, "value=\"1600\"", "</form>"));
        }

        [Fact]
        public void MentorChangesStatusFromTheReviewPage()
        {
            var site = Site.LogIn(F);
            // GetProjectStatusChanged carries only the status, so it applies to the project whose
            // review page was opened just before in the same session.
            site.Get("/Faculty/Project/PostCommentFunction/1600");
            site.Get("/Faculty/Project/GetProjectStatusChanged?statusId=1");
            var page = site.Get("/Faculty/Project/SearchListProjectsByEmail?searchProjectName=status+board").Body;
            Assert.Contains("value=\"1\" selected=\"selected\"", Part(page, "value=\"1600\"", "</form>"));
            // A separate session for the second account tries status 4 on the same project. The
            // first session must still see 1 afterwards, so that change is refused.
            var other = Site.LogIn(F2);
            other.Get("/Faculty/Project/PostCommentFunction/1600");
            other.Get("/Faculty/Project/GetProjectStatusChanged?statusId=4");
            page = site.Get("/Faculty/Project/SearchListProjectsByEmail?searchProjectName=status+board").Body;
            Assert.Contains("value=\"1\" selected=\"selected\"", Part(page, "value=\"1600\"", "</form>"));
            // Puts 1600 back to status 2, the value the list and search test expects.
            site.Get("/Faculty/Project/GetProjectStatusChanged?statusId=2");
        }

        [Fact]
        public void ReviewPageTakesANewComment()
        {
            var site = Site.LogIn(F);
            Assert.Contains("Faculty comment wall", site.Get("/Faculty/Project/ListProjectForComment").Body);
            // Opens 1601 for comment and then 1603's duplication check. The posted comment must
            // still land on 1601, so the duplication check must not replace the project chosen for
            // commenting.
            site.Get("/Faculty/Project/PostCommentFunction/1601");
            site.Get("/Faculty/Project/CheckDuplication/1603"); // another project's duplication check, opened in another tab
            // The Guid suffix makes the text unique, so finding it later proves this run's post
            // rather than an older one.
            var text = "Clear plan, keep going " + Guid.NewGuid().ToString("N");
            Assert.Contains("Your comment is posted.", site.Post("/Faculty/Project/PostComment", ("commentContent", text)).Body);
            Assert.Contains(text, site.Get("/Faculty/Project/PostCommentFunction/1601").Body);
        }

        /// <summary>
        /// The empty comment trips the required rule and the nine-character one trips the minimum
        /// length of 10. Both must redisplay the list with the refusal.
        /// </summary>
        [Theory]
        [InlineData("", "Required")]
        [InlineData("Too short", "must be at least 10")]
        public void ShortCommentIsRefused(string text, string message)
        {
            var site = Site.LogIn(F);
            site.Get("/Faculty/Project/PostCommentFunction/1601");
            var list = site.Post("/Faculty/Project/PostComment", ("commentContent", text)).Body;
            Assert.Contains("The comment is not posted.", list);
            Assert.Contains(message, list);
            // Refused text must not appear as a cell's content. The empty case is skipped because
            // "><" would match between any two adjacent tags.
            if (text != "") Assert.DoesNotContain(">" + text + "<", list);
        }

        /// <summary>
        /// The second account may comment on 1601 but not on project 1. The form field and the
        /// outcome of a post must agree in every case.
        /// </summary>
        [Theory]
        [InlineData(F, 1601, true)]
        [InlineData(F2, 1601, true)]
        [InlineData(F2, 1, false)]
        public void CommentBoxOnlyForMentorOrPermittedFaculty(string email, int project, bool box)
        {
            var site = Site.LogIn(email);
            var page = site.Get("/Faculty/Project/PostCommentFunction/" + project).Body;
            Assert.Equal(box, page.Contains("name=\"commentContent\""));
            // PostComment carries no project id, so it targets the project whose review page was
            // just opened.
            Assert.Equal(box, site.Post("/Faculty/Project/PostComment", ("commentContent", "A comment from " + email)).Body.Contains("Your comment is posted."));
        }

        [Theory]
        [InlineData(1602, "Library management system")]
        [InlineData(1603, "42.5")]
        public void DuplicationCheckListsSimilarProjects(int project, string expected)
        {
            // For 1603 the check ends on ShowDuplicationResult after a redirect. For 1602 only the
            // listed similar project is checked.
            var page = Site.LogIn(F).Get("/Faculty/Project/CheckDuplication/" + project);
            Assert.Contains(expected, page.Body);
            if (project == 1603) Assert.Equal("/Faculty/Project/ShowDuplicationResult", page.Url);
        }

        [Fact]
        public void PublishedProjectsAndSearch()
        {
            var site = Site.LogIn(F);
            // The published list and a name-plus-student search both find the lending project. A
            // name that matches nothing shows the empty-list text.
            Assert.Contains("Library book lending portal", site.Get("/Faculty/Project/PublishedProject").Body);
            Assert.Contains("Library book lending portal", site.Get("/Faculty/Project/SearchProjectPublish?searchNameProject=lending&searchStudentName=Steve").Body);
            Assert.Contains("No projects.", site.Get("/Faculty/Project/SearchProjectPublish?searchNameProject=zzzz").Body);
        }

        [Fact]
        public void InstructorWritesAReportAndReadsIt()
        {
            var site = Site.LogIn(F);
            var form = site.Get("/Faculty/Project/ReportInstructionProgress").Body;
            Assert.Contains(">75%</option>", form);
            Assert.Contains(">Faculty status board</option>", form);
            // An 8-character Guid prefix keeps the title unique per run, so the regex below finds
            // this report's link and no older one.
            var title = "Mentor notes " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var list = site.Post("/Faculty/Project/ReportInstructionProgress", ("projectID", "1600"), ("title", title), ("contents", "The team is on track."), ("progressID", "3"));
            Assert.Equal("/Faculty/Project/ListOfReports", list.Url);
            // The second account's post for 1600 gets the area refusal text, so writing a report
            // needs rights to the chosen project.
            Assert.Contains("for Faculty users only", Site.LogIn(F2).Post("/Faculty/Project/ReportInstructionProgress", ("projectID", "1600"), ("title", "Not mine " + title),
                ("contents", "x"), ("progressID", "1")).Body);
            // Captures the numeric id from the link whose text starts with the title. If no link
            // matches, the id is empty and the detail check below fails.
            var id = Regex.Match(list.Body, "ReportDetail/(\\d+)\">" + title).Groups[1].Value;
            Assert.Contains(title, site.Get("/Faculty/Project/SearchListOfReports?searchProjectName=status+board&searchProgress=75").Body);
            Assert.Contains("The team is on track.", site.Get("/Faculty/Project/ReportDetail/" + id).Body);
        }

        [Fact]
        public void StudentsReportsListSearchAndDetail()
        {
            var site = Site.LogIn(F);
            Assert.Contains("Status board sprint one", site.Get("/Faculty/Project/ListOfReportsFromStudents").Body);
            // The team lead and progress filters together must keep the sprint-one report and drop
            // the week-one report.
            var found = site.Get("/Faculty/Project/SearchReportsFromStudents?searchTeamlead=Stan&searchProgress=50").Body;
            Assert.Contains("Status board sprint one", found);
            Assert.DoesNotContain("Week one", found);
            Assert.Contains("The board lists the projects.", site.Get("/Faculty/Project/ReportDetail/1600").Body);
        }

        [Theory]
        [InlineData(F, "We finished the proposal.")]
        [InlineData(F2, "You may not read this report.")]
        public void ReportDetailOnlyWithPermission(string email, string expected)
        {
            // Report 1 is readable by the first account. The second account gets a refusal message
            // instead of the contents.
            Assert.Contains(expected, Site.LogIn(email).Get("/Faculty/Project/ReportDetail/1").Body);
        }

        [Fact]
        public void OwnProfileLandsOnHomeWithNotification()
        {
            const string email = "faculty1600@spm.local";
            var site = Site.LogIn(email);
            // Random.Next(100, 999) yields 100 to 998, so the place usually differs from the
            // stored one, and seeing it on the detail page shows that this save took effect.
            var place = "Room " + new Random().Next(100, 999);
            var page = site.Post("/Faculty/User/UpdateProfile", ("fullName", "Felix Faculty"), ("birthday", "20/Jan/1970"), ("workPlace", place),
                ("phoneNumber", "0901600000"), ("programName", "1"), ("departmentName", "1"));
            // A successful save redirects to the Faculty home with the notice rather than back to
            // the form.
            Assert.Equal("/Faculty", page.Url);
            Assert.Contains("Update profile is successful", page.Body);
            Assert.Contains(place, site.Get("/Faculty/User/UserDetail?userId=1600").Body);
        }

        [Fact]
        public void ChangedPasswordIsTheNewLogIn()
        {
            const string email = "faculty1620@spm.local";
            string a = Site.Password, b = "secret1620";
            var site = new Site();
            // Each run flips the account between the shared password and the alternative one. If
            // the shared password does not land on /Faculty, the last run left the alternative, so
            // the pair is swapped and the login repeated.
            if (site.Post("/User/LogIn", ("email", email), ("pass", a)).Url != "/Faculty") { (a, b) = (b, a); site.Post("/User/LogIn", ("email", email), ("pass", a)); }
            var page = site.Post("/Faculty/User/ChangePass", ("OldPassword", a), ("NewPassword", b), ("ConfirmPassword", b));
            Assert.Equal("/Faculty", page.Url);
            Assert.Contains("Change password is successful", page.Body);
            // A fresh session with the new password must land on /Faculty, proving the change is
            // stored. The next run starts from that password.
            Assert.Equal("/Faculty", new Site().Post("/User/LogIn", ("email", email), ("pass", b)).Url);
        }

        [Theory]
        [InlineData("/Faculty/User/UpdateProfile", "fullName", "Full name field is required")]
        [InlineData("/Faculty/User/ChangePass", "OldPassword", "The Current password field is required.")]
        [InlineData("/Faculty/User/ChangePass", "ConfirmPassword", "Old password is wrong")]
        public void AccountFormsShowTheirMessage(string path, string field, string message)
        {
            var site = Site.LogIn("faculty1600@spm.local");
            // Picks the post by field: an empty full name, three empty password fields, or a wrong
            // current password with matching new ones, so that only the current-password check can
            // fail.
            var page = field == "fullName"
                ? site.Post(path, ("fullName", ""), ("programName", "1"), ("departmentName", "1"))
                : field == "OldPassword"
                ? site.Post(path, ("OldPassword", ""), ("NewPassword", ""), ("ConfirmPassword", ""))
                : site.Post(path, ("OldPassword", "wrong-old"), ("NewPassword", "secret456"), ("ConfirmPassword", "secret456"));
            // The URL stays on the form's own path, so the form was redisplayed instead of
            // redirecting home.
            Assert.Equal(path, page.Url);
            Assert.Contains(message, page.Body);
        }

        [Theory]
        [InlineData("student@spm.local", Site.Password)]
        [InlineData("manager@spm.local", Site.Password)]
        [InlineData("admin@spm.local", "admin123")]
        public void OtherRolesAreRefused(string email, string password)
        {
            // The admin account logs in with its own password. Each other role must see the
            // Faculty refusal page and none of the published projects.
            var page = Site.LogIn(email, password).Get("/Faculty/Project/PublishedProject");
            Assert.Contains("for Faculty users only", page.Body);
            Assert.DoesNotContain("Library book lending portal", page.Body);
        }
    }
}
