/*
 * Runs the team, comment-permission and report scenarios against both the Admin and Manager areas
 * by building the route prefix per area, then asserts on rendered table rows. Team tests change
 * seeded projects 1300 and 1301 that both areas share. Reset therefore clears both teams and
 * restores the leader of 1300 first, so leftovers from an earlier case do not change the expected
 * rows.
 */
using Xunit;

namespace SPM.Web.Tests
{
    // Teams, comment permissions and progress reports of the Admin and Manager areas (rows: tests/seed_teams.sql).
    public class TeamsTests
    {
        /// <summary>
        /// Admin logs in with an explicit password, while Manager uses the one-argument LogIn; the
        /// returned prefix ties every later path to that area.
        /// </summary>
        static (Site, string) As(string area) =>
            (area == "Admin" ? Site.LogIn("admin@spm.local", "admin123") : Site.LogIn("manager@spm.local"), "/" + area + "/Project/");

        /// <summary>
        /// Empties both seeded teams and makes 1300 the leader of project 1300 again, giving each
        /// team test the same starting rows.
        /// </summary>
        static void Reset(Site site, string p)
        {
            site.Post(p + "DeleteMembers/1300");
            site.Post(p + "DeleteMembers/1301");
            site.Post(p + "ChangeLeader/1300", ("mId", "1300"));
        }

        [Theory, InlineData("Admin"), InlineData("Manager")]
        public void TeamPageSetsMembersChangesLeaderAndClearsTheTeam(string area)
        {
            var (site, p) = As(area);
            Reset(site, p);
            Assert.Contains("Recycling route planner", site.Get(p + "IndexListTeamMembers").Body);
            Assert.Contains("Recycling route planner", site.Get(p + "SetLeadAndMember").Body);
            Assert.Contains("Ada Teamlead", site.Get(p + "GetLeaderOwnThisProject?projectId=1300").Body);
            // The two posted members appear comma separated beside the unchanged leader.
            var page = site.Post(p + "SetLeadAndMember", ("pId", "1300"), ("SelectedItemId", "1302"), ("SelectedItemId", "1303"));
            Assert.Contains("Set members is successful", page.Body);
            Assert.Contains("<td>Ada Teamlead</td><td>Cal Teammate, Dee Teammate</td>", page.Body);
            Assert.Contains("Dee Teammate", site.Get(p + "ChangeLeader/1300").Body);
            // Making 1302 the leader swaps roles: the former leader moves into the member list.
            page = site.Post(p + "ChangeLeader/1300", ("mId", "1302"));
            Assert.Contains("<td>Cal Teammate</td><td>Ada Teamlead, Dee Teammate</td>", page.Body);
            Assert.Contains("Clear team", site.Get(p + "DeleteMembers/1300").Body);
            // The original leader is restored first, so the cleared row shows that leader beside
            // Empty.
            site.Post(p + "ChangeLeader/1300", ("mId", "1300"));
            page = site.Post(p + "DeleteMembers/1300");
            Assert.Contains("<td>Ada Teamlead</td><td>Empty</td>", page.Body);
            // Once the team is cleared, the delete page has no members to offer.
            Assert.Contains("Nothing was chosen", site.Get(p + "DeleteMembers/1300").Body);
            Assert.Contains("Project teams", site.Get(p + "IndexListTeamMembers").Body);
        }

        [Theory, InlineData("Admin"), InlineData("Manager")]
        public void TeamRulesShowTheirWarnings(string area)
        {
            var (site, p) = As(area);
            Reset(site, p);
            // The array has room for pId plus one SelectedItemId per id; with no ids only pId is
            // sent, which fails as Required.
            string Set(string project, params string[] ids)
            {
                var fields = new (string, string)[ids.Length + 1];
                fields[0] = ("pId", project);
                for (int i = 0; i < ids.Length; i++) fields[i + 1] = ("SelectedItemId", ids[i]);
                return site.Post(p + "SetLeadAndMember", fields).Body;
            }
            // Moves one member from the 1300 team to the 1301 team, with the second slot left
            // empty.
            string Move(string member) =>
                site.Post(p + "ChangeMemberOtherTeam", ("lead1", "1300"), ("lead2", "1301"), ("memberChange1", member), ("memberChange2", "")).Body;

            Assert.Contains("field-validation-error\">Required", Set("1300"));
            Assert.Contains("field-validation-error\">Required", site.Post(p + "ChangeLeader/1300", ("mId", "")).Body);
            Set("1300", "1302", "1303");
            // This post follows the two-member set and is refused with the four-member cap
            // message.
            Assert.Contains("The number of members cannot more than four", Set("1300", "1304", "1305", "1306"));
            Assert.Contains("Set members is failed", Set("1300", "1302"));
            Set("1301", "1303");
            // Both of these moves are refused, each with its own message, before the valid move
            // below.
            Assert.Contains("Leader is invalid", Move("1301"));
            Assert.Contains("Members are duplicated", Move("1303"));
            // After moving 1302, the second team's row lists it and the first team's row no longer
            // does.
            var body = Move("1302");
            Assert.Contains("Change member is successful", body);
            Assert.Contains("<td>Ben Teamlead</td><td>Cal Teammate, Dee Teammate</td>", body);
            Assert.Contains("<td>Ada Teamlead</td><td>Dee Teammate</td>", body);
            Set("1301", "1304", "1305");
            // After the second team is refilled, the next move is refused by the cap of four.
            Assert.Contains("Cannot more than 4 members in a team", Move("1303"));
            // Resetting again leaves the shared teams cleared for the next theory case.
            Reset(site, p);
        }

        [Theory, InlineData("Admin"), InlineData("Manager")]
        public void CommentPermissionsAreGrantedAtMostThreeAndRevoked(string area)
        {
            var (site, p) = As(area);
            // Revoking first removes grants left on project 1302 by the other area's case or an
            // earlier run.
            site.Post(p + "DeletePermission/1302");
            Assert.Contains("Dormitory energy meter", site.Get(p + "SetPermissionComment").Body);
            // The projectName field carries the project id; when empty, it fails as Required.
            Assert.Contains("field-validation-error\">Required", site.Post(p + "SetPermissionComment", ("projectName", ""), ("SelectedItemId", "1310")).Body);
            var page = site.Post(p + "SetPermissionComment", ("projectName", "1302"), ("SelectedItemId", "1310"), ("SelectedItemId", "1311"));
            Assert.Contains("Set permission is successful", page.Body);
            Assert.Contains("<td>Kim Teamsfaculty, Lou Teamsfaculty</td>", page.Body);
            Assert.DoesNotContain("Kim Teamsfaculty", site.Get(p + "GetFacultyNotExistFromProject?sm=1302").Body);
            // Two more grants on top of the two already granted go past the limit of three.
            Assert.Contains("cannot more than three", site.Post(p + "SetPermissionComment", ("projectName", "1302"), ("SelectedItemId", "3"), ("SelectedItemId", "4")).Body);
            Assert.Contains("Kim Teamsfaculty, Lou Teamsfaculty", site.Get(p + "IndexListPermissionComment").Body);
            Assert.Contains("Revoke", site.Get(p + "DeletePermission/1302").Body);
            page = site.Post(p + "DeletePermission/1302");
            // After revoking, the permission cell of the project row reads Empty.
            Assert.Contains("<td>Dormitory energy meter</td><td>Web application</td><td>Approved</td><td>Empty</td>", page.Body);
            Assert.Contains("Nothing was chosen", site.Get(p + "DeletePermission/1302").Body);
        }

        /// <summary>
        /// The areas link the faculty report differently: Admin passes both ids in a query string,
        /// with &amp; encoded as &amp;amp; in the markup, while Manager puts the report id in the
        /// path.
        /// </summary>
        [Theory, InlineData("Admin", "ReportDetailFaculty?reportID=1300&amp;projectID=1302"), InlineData("Manager", "ReportDetail/1300")]
        public void ReportsAreListedByRoleAndOpen(string area, string facultyLink)
        {
            var (site, p) = As(area);
            var page = site.Get(p + "Index");
            Assert.Contains("href=\"" + p + "ReportDetail/1301\">Meter prototype ready</a>", page.Body);
            Assert.Contains("href=\"" + p + facultyLink + "\">Meter review by the instructor</a>", site.Get(p + "ListOfReportsForManager?role=3").Body);
            // The link is decoded back to a plain & before it is requested.
            page = site.Get(p + facultyLink.Replace("&amp;", "&"));
            Assert.Contains("The meters are calibrated.", page.Body);
            Assert.Contains("Dormitory energy meter", page.Body);
            page = site.Get(p + "ReportDetail/1301");
            Assert.Contains("The first meter prototype works.", page.Body);
            // Report 1301's detail also shows a team member's name in a table cell.
            Assert.Contains("<td>Ivy Teammate", page.Body);
        }
    }
}
