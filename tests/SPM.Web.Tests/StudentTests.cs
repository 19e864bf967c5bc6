/*
 * Drives the Student project area over HTTP: each test logs in as a seeded student, posts or
 * fetches pages under the Project prefix and asserts on text in the returned HTML. NewProject is
 * the shared setup for tests that change data without touching seeded rows. It creates a uniquely
 * named project and scrapes the new id from the confirmation page, and Upload and later requests
 * then target that id. Ownership rules are checked by repeating a request from a second student
 * account and expecting the refusal text. Regexes pull links and ids out of the markup so that
 * later steps in the same test can reuse them.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace SPM.Web.Tests
{
    public class StudentTests
    {
        /// <summary>
        /// Every request path in this class is this prefix plus an action name and an optional id
        /// or query.
        /// </summary>
        const string P = "/Student/Project/";

        /// <summary>
        /// Returns the logged-in site, the generated name and the new id as text. The name ends
        /// with the first 8 hex digits of a GUID, so repeated and parallel runs do not collide. It
        /// contains only letters, spaces and hex digits, which lets it go into the regex below
        /// unescaped.
        /// </summary>
        static (Site, string, string) NewProject(params string[] members)
        {
            var site = Site.LogIn("student@spm.local");
            var name = "Stu " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var fields = new System.Collections.Generic.List<(string, string)> { ("projectName", name), ("projectAbstract", "An abstract"),
                ("projectType", "2"), ("deadId", "1"), ("teamName", "Team " + name) };
            // Each member is posted as a repeated memberEmail field, one per address.
            foreach (var m in members) fields.Add(("memberEmail", m));
            var page = site.Post(P + "Create", fields.ToArray());
            // Failing here stops the caller at the real cause, not later at a lookup with an empty
            // id.
            Assert.Contains("Create project is successful", page.Body);
            // The id is read from the PostCommentFunction link whose text is exactly the new name;
            // if there is no such link, Groups[1].Value is an empty string.
            var id = Regex.Match(page.Body, "PostCommentFunction/(\\d+)\">" + name + "<").Groups[1].Value;
            return (site, name, id);
        }

        /// <summary>
        /// PostCommentFunction is both the project page and the upload target, so the returned page
        /// already shows the file list after the upload.
        /// </summary>
        static Page Upload(Site site, string id, string fileName, string text)
        {
            var form = new MultipartFormDataContent { { new StringContent(text), "file", fileName } };
            return site.Send(new HttpRequestMessage(HttpMethod.Post, P + "PostCommentFunction/" + id) { Content = form });
        }

        [Fact]
        public void HomeAndMyProjectsListOnlyTheProjectsIMade()
        {
            var body = Site.LogIn("student@spm.local").Get("/Student/Milestone/Index").Body;
            // Project 1 is seeded as made by this student, so it is listed with its link.
            Assert.Contains("PostCommentFunction/1\">Library management system", body);
            Assert.Contains("SE2027", body);
            var member = Site.LogIn("student2@spm.local"); // in the team of project 1, which student@ made
            // All three listings, including a search whose term matches the name, hide project 1
            // from a team member who did not make it.
            foreach (var path in new[] { "/Student/Milestone/Index", P + "ListMyProjects", P + "SearchListMyProjects?searchProjectName=Library" })
                Assert.DoesNotContain("Library management system", member.Get(path).Body);
        }

        [Fact]
        public void CreatedProjectIsPendingUnpublishedWithItsMembers()
        {
            var (site, name, id) = NewProject("student@spm.local", "student4@spm.local");
            // Cuts out the new project's row, from the end of its name link to the next row end;
            // Singleline lets the lazy match run across line breaks inside the row.
            var row = Regex.Match(site.Get(P + "ListMyProjects").Body, name + "</a></td>(.*?)</tr>", RegexOptions.Singleline).Value;
            Assert.Contains("Pending", row);
            Assert.Contains("<td>No</td>", row);
            // Member names are each followed by a period, so both posted members appear on the
            // project page.
            Assert.Contains("Sam Student. Tina Student.", site.Get(P + "PostCommentFunction/" + id).Body);
        }

        [Fact]
        public void CreateWithEmptyFieldsShowsTheFormWithItsMessage()
        {
            // The abstract and team name are not posted at all; the projectName input in the reply
            // shows that the form came back rather than a success page.
            var page = Site.LogIn("student@spm.local").Post(P + "Create", ("projectName", ""), ("projectType", "1"), ("deadId", "1"));
            Assert.Contains("name=\"projectName\"", page.Body);
            Assert.Contains("Required", page.Body);
        }

        [Fact]
        public void EditTwiceKeepsThePostedMembersOnce()
        {
            var (site, name, id) = NewProject("student@spm.local", "student4@spm.local");
            // The edit form preselects the second member chosen at create time.
            Assert.Contains("value=\"student4@spm.local\" selected", site.Get(P + "Edit/" + id).Body);
            // The same edit is posted twice so the final member list can show that members are
            // replaced, not added again on each save.
            for (int i = 0; i < 2; i++)
            {
                var page = site.Post(P + "Edit/" + id, ("pId", id), ("projectName", name + "b"), ("projectAbstract", "New"), ("projectType", "3"),
                    ("deadId", "1"), ("memberEmail", "student@spm.local"), ("memberEmail", "student2@spm.local"), ("objective", "3"));
                Assert.Contains("Edit project is successful", page.Body);
            }
            // A student outside the project gets the refusal text for the same kind of post.
            Assert.Contains("for Student users only", Site.LogIn("student3@spm.local").Post(P + "Edit/" + id, ("pId", id), ("projectName", "Not mine"),
                ("projectAbstract", "New"), ("projectType", "3"), ("deadId", "1"), ("memberEmail", "student3@spm.local"), ("objective", "3")).Body);
            var body = site.Get(P + "PostCommentFunction/" + id).Body;
            Assert.Contains("<h2>" + name + "b</h2>", body);
            // Exactly the two posted members, once each, and the create-time second member is
            // gone.
            Assert.Contains("<td>Sam Student. Sara Student. </td>", body);
        }

        [Fact]
        public void EditWithEmptyNameShowsTheFormWithItsObjectives()
        {
            var (site, _, id) = NewProject("student@spm.local");
            // The empty name fails validation while objective 3 and its content row are posted, so
            // the redisplayed form must keep objective 3 checked.
            var page = site.Post(P + "Edit/" + id, ("pId", id), ("projectName", ""), ("projectAbstract", "A"), ("projectType", "1"), ("deadId", "1"),
                ("memberEmail", "student@spm.local"), ("objective", "3"), ("listobj[0].objectiveId", "3"), ("listobj[0].content", "Test report"));
            Assert.Contains("Required", page.Body);
            Assert.Contains("value=\"3\" checked", page.Body);
            // Edit with no id ends on the NotFound page.
            Assert.Equal("/Student/General/NotFound", site.Get(P + "Edit").Url);
        }

        [Fact]
        public void ObjectiveWithFilesIsKeptAndTheFormSaysSo() // rows: tests/seed_student.sql
        {
            // Project 1700 is a seeded row. The posted objective list leaves out 3, and the
            // expected message shows that removing an objective with files is refused.
            var page = Site.LogIn("student@spm.local").Post(P + "Edit/1700", ("pId", "1700"), ("projectName", "Project with a filed objective"), ("projectAbstract", "A"),
                ("projectType", "1"), ("deadId", "1"), ("memberEmail", "student@spm.local"), ("objective", "1"), ("objective", "2"), ("objective", "4"));
            Assert.Contains("An objective that has files cannot be removed", page.Body);
        }

        /// <summary>
        /// Each case pairs an account with a path it must be refused: another student's project 2,
        /// or Student pages requested by faculty or manager accounts. The last path climbs to the
        /// Milestone controller through the relative segment.
        /// </summary>
        [Theory]
        [InlineData("student@spm.local", "Edit/2")]
        [InlineData("student@spm.local", "PostCommentFunction/2")]
        [InlineData("faculty@spm.local", "ListMyProjects")]
        [InlineData("faculty@spm.local", "PublishedProject")]
        [InlineData("manager@spm.local", "ReportProjectProgress")]
        [InlineData("faculty@spm.local", "../Milestone/Index")]
        public void OthersProjectsAndNonStudentsAreRefused(string email, string path)
        {
            Assert.Contains("for Student users only", Site.LogIn(email).Get(P + path).Body);
        }

        [Fact]
        public void MyProjectsSearchByNameStatusAndMentor()
        {
            var site = Site.LogIn("student@spm.local");
            // All three filters must match together, and partial status and mentor text are
            // enough; a different mentor filter leaves the project out.
            Assert.Contains("Library management system", site.Get(P + "SearchListMyProjects?searchProjectName=management&searchProjectStatus=Pend&searchMentor=Frank").Body);
            Assert.DoesNotContain("Library management system", site.Get(P + "SearchListMyProjects?searchMentor=Fiona").Body);
        }

        [Fact]
        public void CommentsAreShownToTheLeader()
        {
            // The test name treats student3 as the leader of seeded project 2; the comment already
            // stored for that project must appear on its page.
            var body = Site.LogIn("student3@spm.local").Get(P + "PostCommentFunction/2").Body;
            Assert.Contains("Good progress on the lending portal.", body);
        }

        [Fact]
        public void UploadedFileIsLinkedAndDownloadsAndABadNameKeepsIt()
        {
            var (site, _, id) = NewProject("student@spm.local");
            var page = Upload(site, id, "work.txt", "my work");
            Assert.Contains("Upload successful", page.Body);
            Assert.Contains("<td>Sam Student. </td>", page.Body);
            // The first Upload_File link on the page is taken as the stored file; later steps
            // download it to compare contents.
            var href = Regex.Match(page.Body, "href=\"(/Upload_File/[^\"]+)\"").Groups[1].Value;
            // An ampersand in the name is rejected, but the page still lists the earlier file.
            page = Upload(site, id, "a&b.txt", "bad");
            Assert.Contains("File Name do not allow special characters.", page.Body);
            Assert.Contains(href, page.Body);
            Assert.Equal("my work", site.Get(href).Body);
            // Another student's upload is refused, and the next download shows the earlier file
            // unchanged.
            Assert.Contains("for Student users only", Upload(Site.LogIn("student3@spm.local"), id, "other.txt", "not mine").Body);
            Assert.Equal("my work", site.Get(href).Body);
            page = Upload(site, id, "page.aspx", "<%= 1 + 1 %>");
            // The download must return the literal template text, so the expression is served as
            // stored, not run.
            Assert.Equal("<%= 1 + 1 %>", site.Get(Regex.Match(page.Body, "href=\"(/Upload_File/[^\"]+)\"").Groups[1].Value).Body);
            // A post with no content at all carries no file.
            Assert.Contains("Please chose file to upload", site.Post(P + "PostCommentFunction/" + id).Body);
        }

        [Fact]
        public void PublishedProjectsAndTheirSearch()
        {
            var site = Site.LogIn("student@spm.local");
            Assert.Contains("Library book lending portal", site.Get(P + "PublishedProject").Body);
            Assert.Contains("Library book lending portal", site.Get(P + "SearchProjectPublish?searchNameProject=lending&searchStudentName=Steve").Body);
            // With no filters, the published search still leaves out the seeded project 1.
            Assert.DoesNotContain("Library management system", site.Get(P + "SearchProjectPublish").Body);
        }

        [Fact]
        public void ReportIsListedSearchedAndShown()
        {
            var (site, name, id) = NewProject("student@spm.local");
            Assert.Contains("75%", site.Get(P + "ReportProjectProgress").Body);
            // Posting progressID 3 leads to 75% in the detail and in the progress filter below.
            var page = site.Post(P + "ReportProjectProgress", ("projectID", id), ("title", "R " + name), ("contents", "Done a lot"), ("progressID", "3"));
            // The report id comes from its ReportDetail link; an empty match means the report was
            // not listed.
            var rid = Regex.Match(page.Body, "ReportDetail/(\\d+)\">R " + name).Groups[1].Value;
            Assert.NotEqual("", rid);
            Assert.Contains("for Student users only", Site.LogIn("student3@spm.local").Post(P + "ReportProjectProgress", ("projectID", id), ("title", "Not mine " + name),
                ("contents", "x"), ("progressID", "1")).Body);
            // The refused report from the other student never reaches this student's list.
            Assert.DoesNotContain("Not mine " + name, site.Get(P + "ListOfReports").Body);
            // The name is escaped because it contains a space; filtering on 100 instead of 75
            // hides the report.
            Assert.Contains("R " + name, site.Get(P + "SearchListOfReports?searchProjectName=" + Uri.EscapeDataString(name) + "&searchProgress=75").Body);
            Assert.DoesNotContain("R " + name, site.Get(P + "SearchListOfReports?searchProjectName=" + Uri.EscapeDataString(name) + "&searchProgress=100").Body);
            var detail = site.Get(P + "ReportDetail/" + rid).Body;
            Assert.Contains("Done a lot", detail);
            Assert.Contains("75%", detail);
            // Seeded report 1 is refused to this student with its own message.
            Assert.Contains("You may not read this report.", site.Get(P + "ReportDetail/1").Body);
        }
    }
}
