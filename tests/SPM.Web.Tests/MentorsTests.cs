/*
 * Exercises the Manager's mentor-assignment pages and account pages with one dedicated manager
 * account. Each mentor test first deletes any assignment on its project so it starts unassigned,
 * then sets mentors and reads the result from the table row returned by the SetMentor post. The
 * password test changes the account's password and then changes it back, because every other test
 * here logs in with the shared password.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace SPM.Web.Tests
{
    public class MentorsTests
    {
        const string Manager = "mentors.manager@spm.local", Mentors = "/Manager/SetMentor/";

        /// <summary>
        /// Finds the table row whose first cell is exactly the project name and matches lazily to
        /// that row's first &lt;/tr&gt;. Singleline lets the dot span line breaks. Returns an empty
        /// string when no row matches, which the deletion check relies on.
        /// </summary>
        static string Row(Page page, string project)
        {
            return Regex.Match(page.Body, "<tr>\\s*<td>" + project + "</td>.*?</tr>", RegexOptions.Singleline).Value;
        }

        [Fact]
        public void ManagerSetsTwoMentorsAndDeletesThem()
        {
            var site = Site.LogIn(Manager);
            // Clears any assignment left on 1500, so the project is offered again as unassigned.
            site.Post(Mentors + "DeleteSetMentor", ("id", "1500"));
            Assert.Contains("<option value=\"1500\">Campus parking finder</option>", site.Get(Mentors + "SetMentorCustom").Body);
            // The leader lookup answers with JSON, so the full name is matched as a quoted key and
            // value.
            Assert.Contains("\"FULL_NAME\":\"Lena Leader\"", site.Get(Mentors + "GetLeaderOwnThisProject?projectId=1500").Body);
            // The second-mentor list for faculty 3 must leave faculty 3 out, so one person cannot
            // fill both slots.
            var two = site.Get(Mentors + "GetMentorOne?facultyId=3").Body;
            Assert.Contains("Fiona Faculty", two);
            Assert.DoesNotContain("Frank Faculty", two);

            // Assigns faculty 3 and 4. The returned row must link the leader and each mentor to
            // their detail pages by user id.
            var row = Row(site.Post(Mentors + "SetMentor", ("projectID", "1500"), ("mentorOneID", "3"), ("mentorTwoID", "4")), "Campus parking finder");
            Assert.Contains("<a href=\"/Manager/User/UserDetail?userId=1501\">Lena Leader</a>", row);
            Assert.Contains("<a href=\"/Manager/User/UserDetail?userId=3\">Frank Faculty</a>", row);
            Assert.Contains("<a href=\"/Manager/User/UserDetail?userId=4\">Fiona Faculty</a>", row);
            // Once assigned, 1500 drops out of the project choices, while faculty are still
            // offered as first mentors.
            Assert.DoesNotContain("\"1500\"", site.Get(Mentors + "ReGetProject").Body);
            Assert.Contains("Frank Faculty", site.Get(Mentors + "ReGetMentorOne").Body);

            // The GET only shows a confirmation form carrying the id. The POST deletes and
            // redirects to the assignment page, where the row is gone and 1500 is offered again.
            Assert.Contains("name=\"id\" value=\"1500\"", site.Get(Mentors + "DeleteSetMentor/1500").Body);
            var page = site.Post(Mentors + "DeleteSetMentor", ("id", "1500"));
            Assert.Equal("/Manager/SetMentor/SetMentorCustom", page.Url);
            Assert.Equal("", Row(page, "Campus parking finder"));
            Assert.Contains("<option value=\"1500\">", page.Body);
        }

        [Fact]
        public void MentorTwoMayBeLeftEmpty()
        {
            var site = Site.LogIn(Manager);
            site.Post(Mentors + "DeleteSetMentor", ("id", "1501"));
            // An empty mentorTwoID is accepted and leaves an empty cell right after the first
            // mentor's link. The trailing delete puts 1501 back to unassigned.
            var row = Row(site.Post(Mentors + "SetMentor", ("projectID", "1501"), ("mentorOneID", "4"), ("mentorTwoID", "")), "Lab booking planner");
            Assert.Matches("Fiona Faculty</a></td>\\s*<td></td>", row);
            site.Post(Mentors + "DeleteSetMentor", ("id", "1501"));
        }

        [Fact]
        public void ManagerChangesPasswordAndLandsOnHomeWithNotice()
        {
            var site = Site.LogIn(Manager);
            // A successful change redirects to the manager home with the notice. A new session
            // using the new password then reaches the same home from /Manager.
            var page = site.Post("/Manager/User/ChangePass", ("OldPassword", Site.Password), ("NewPassword", "mentors99"), ("ConfirmPassword", "mentors99"));
            Assert.Equal("/Manager/Project/ListProjectsByDepartment", page.Url);
            Assert.Contains("Change password is successful", page.Body);
            Assert.Equal("/Manager/Project/ListProjectsByDepartment", Site.LogIn(Manager, "mentors99").Get("/Manager").Url);
            // Restores the shared password and confirms that it works, since the other tests log
            // this account in with it.
            site.Post("/Manager/User/ChangePass", ("OldPassword", "mentors99"), ("NewPassword", Site.Password), ("ConfirmPassword", Site.Password));
            Assert.Equal("/Manager/Project/ListProjectsByDepartment", Site.LogIn(Manager).Get("/Manager").Url);
        }

        /// <summary>
        /// Cases are all fields empty, a wrong current password, new and confirm differing by one
        /// letter, and a 3-character new password against the 6-character minimum. Each case
        /// redisplays the form at its own path.
        /// </summary>
        [Theory]
        [InlineData("", "", "", "The Current password field is required.")]
        [InlineData("wrong", "abcdef", "abcdef", "Old password is wrong")]
        [InlineData(Site.Password, "abcdef", "abcdeg", "do not match")]
        [InlineData(Site.Password, "abc", "abc", "must be at least 6 characters")]
        public void BadPasswordFormShowsTheFormWithItsMessage(string old, string pass, string confirm, string message)
        {
            var page = Site.LogIn(Manager).Post("/Manager/User/ChangePass", ("OldPassword", old), ("NewPassword", pass), ("ConfirmPassword", confirm));
            Assert.Equal("/Manager/User/ChangePass", page.Url);
            Assert.Contains(message, page.Body);
        }

        [Fact]
        public void ManagerUpdatesProfileAndSeesIt()
        {
            var site = Site.LogIn(Manager);
            Assert.Contains("value=\"Mona Mentorsetter\"", site.Get("/Manager/User/UpdateProfile").Body);
            // Posts the prefilled name again with a fixed place and birthday. The input
            // 02/Jun/1981 must come back on the detail page as 02/06/1981.
            var page = site.Post("/Manager/User/UpdateProfile", ("fullName", "Mona Mentorsetter"), ("birthday", "02/Jun/1981"), ("workPlace", "Room 7"),
                ("phoneNumber", "0901500000"), ("programName", "1"), ("departmentName", "1"));
            Assert.Equal("/Manager/Project/ListProjectsByDepartment", page.Url);
            Assert.Contains("Update profile is successful", page.Body);
            var detail = site.Get("/Manager/User/UserDetail?userId=1500").Body;
            Assert.Contains("<td>Room 7</td>", detail);
            Assert.Contains("<td>02/06/1981</td>", detail);
        }

        [Fact]
        public void EmptyNameShowsTheProfileFormWithItsMessage()
        {
            var page = Site.LogIn(Manager).Post("/Manager/User/UpdateProfile", ("fullName", ""), ("birthday", ""), ("workPlace", ""),
                ("phoneNumber", ""), ("programName", "1"), ("departmentName", "1"));
            Assert.Equal("/Manager/User/UpdateProfile", page.Url);
            Assert.Contains("Full name field is required", page.Body);
        }

        [Fact]
        public void ProfileOfAPersonShowsTheirCard()
        {
            var site = Site.LogIn(Manager);
            // User 1501's card shows the birthday as day/month/year along with the email and
            // program. User 1 is shown under the Administrator heading.
            var page = site.Get("/Manager/User/UserDetail?userId=1501").Body;
            Assert.Contains("<h2>Lena Leader</h2>", page);
            Assert.Contains("<td>19/05/2002</td>", page);
            Assert.Contains("<td>mentors.leader@spm.local</td>", page);
            Assert.Contains("<td>Software Engineering</td>", page);
            Assert.Contains("<h2>Administrator</h2>", site.Get("/Manager/User/UserDetail?userId=1").Body);
        }
    }
}
