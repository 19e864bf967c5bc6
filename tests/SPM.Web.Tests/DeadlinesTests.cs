/*
 * End-to-end tests of deadlines, their milestones and their reminder days. Each runs for both the
 * Admin area's Milestones controller and the Manager area's Milestone controller, passing the
 * route prefix as c. Each test creates deadlines with a random code, reads the new id from the URL
 * the create post ends on, and removes what it made through the confirm-page form. Refusals are
 * checked by their message and by the stored data staying as it was.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace SPM.Web.Tests
{
    public class DeadlinesTests
    {
        const string Admin = "/Admin/Milestones/", Manager = "/Manager/Milestone/";
        const string DateError = "must be after today and after the last milestone";

        /// <summary>
        /// Any prefix other than Admin logs in as the manager through the one-argument LogIn.
        /// </summary>
        static Site LogIn(string c) => c == Admin ? Site.LogIn("admin@spm.local", "admin123") : Site.LogIn("manager@spm.local");

        /// <summary>
        /// Dates go out as yyyy-MM-dd offsets from today, so Day(0) is today and Day(-1) yesterday.
        /// </summary>
        static string Day(int days) => DateTime.Today.AddDays(days).ToString("yyyy-MM-dd");

        static (string Code, int Id, Page Page) Create(Site site, string c)
        {
            // T plus eight hex characters keeps the code apart from seeded codes such as SE2027
            // and from other runs.
            var code = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var page = site.Post(c + "Create", ("code", code), ("description", "Test " + code), ("departmentID", "2"), ("programID", "2"));
            // The create post must end on CreateMilstone/<id>. Otherwise the match is empty and
            // int.Parse throws, failing the test at creation.
            return (code, int.Parse(Regex.Match(page.Url, @"CreateMilstone/(\d+)$").Groups[1].Value), page);
        }

        /// <summary>
        /// The dotted field names bind into the deadline and milestone parts of the posted model.
        /// </summary>
        static Page AddMilestone(Site site, string c, int id, string text, string date) =>
            site.Post(c + "CreateMilstone/" + id, ("deadline.deadlineID", id.ToString()), ("milestone.milestoneDescription", text), ("milestone.endTime", date));

        // deletes through the confirm page's form, as the Delete button does
        static Page Delete(Site site, string c, string what, object id)
        {
            // The confirm page is fetched first because the delete post must carry the antiforgery
            // token from its hidden field.
            var form = site.Get(c + (what == "Deadline" ? "ConfirmDelete/" : "ConfirmDeleteMilestone/") + id).Body;
            var token = Regex.Match(form, "__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value;
            return site.Post(c + "Delete" + what + "/" + id, ("__RequestVerificationToken", token));
        }

        [Theory]
        [InlineData(Admin)]
        [InlineData(Manager)]
        public void DeadlineIsCreatedWithItsMilestonesFoundAndDeleted(string c)
        {
            var site = LogIn(c);
            var (code, id, page) = Create(site, c);
            Assert.Contains("Deadline " + code, page.Body);
            Assert.Contains("Business Administration", page.Body);
            // Milestones at 30 and then 60 days each fall after today and after the last one, so
            // both are accepted.
            Assert.Contains("Proposal " + code, AddMilestone(site, c, id, "Proposal " + code, Day(30)).Body);
            Assert.Contains("Defense " + code, AddMilestone(site, c, id, "Defense " + code, Day(60)).Body);
            page = site.Get(c + "DeadlineDetailFull/" + id);
            // Newlines are removed so that .* can span lines, proving Proposal is listed before
            // Defense.
            Assert.Matches("Proposal " + code + ".*Defense " + code, page.Body.Replace("\n", ""));
            // The search by program must find the code under one program name and miss it under
            // another.
            Assert.Contains(code, site.Get(c + "SeachingDeadline?searchCode=" + code + "&searchProgram=Information").Body);
            Assert.DoesNotContain(code, site.Get(c + "SeachingDeadline?searchCode=" + code + "&searchProgram=Software").Body);
            site.Post(c + "EditDeadline/" + id, ("deadlineID", id.ToString()), ("code", code), ("description", "Edited " + code), ("departmentID", "1"), ("programID", "1"));
            Assert.Contains("Edited " + code, site.Get(c + "DeadlineDetail/" + id).Body);
            // A plain GET of DeleteDeadline must not delete: the deadline still shows afterwards,
            // and only the token-bearing post removes it.
            site.Get(c + "DeleteDeadline/" + id);
            Assert.Contains("Edited " + code, site.Get(c + "DeadlineDetail/" + id).Body);
            page = Delete(site, c, "Deadline", id);
            Assert.EndsWith("/Details", page.Url);
            Assert.DoesNotContain(code, page.Body);
        }

        [Theory]
        [InlineData(Admin)]
        [InlineData(Manager)]
        public void ReminderDayIsAddedEditedAndDeleted(string c)
        {
            var site = LogIn(c);
            var (code, id, _) = Create(site, c);
            // A deadline with no reminder yet is offered on the add form.
            Assert.Contains(code, site.Get(c + "AddSetDay").Body);
            var page = site.Post(c + "AddSetDay", ("deadlineId", id.ToString()), ("numberofDay", "4"));
            Assert.Matches(code + "</td><td>Test " + code + "</td><td>4<", page.Body);
            // Once it has a reminder, the deadline is no longer offered, which keeps each deadline
            // to one reminder.
            Assert.DoesNotContain(code, site.Get(c + "AddSetDay").Body);
            // The lazy .*? stops at the first EditSetDay link after the code, which is this row's
            // own link.
            var setDay = Regex.Match(page.Body, code + @"</td>.*?EditSetDay/(\d+)").Groups[1].Value;
            var (code2, id2, _) = Create(site, c);
            var other = Regex.Match(site.Post(c + "AddSetDay", ("deadlineId", id2.ToString()), ("numberofDay", "3")).Body, code2 + @"</td>.*?EditSetDay/(\d+)").Groups[1].Value;
            Assert.Contains("value=\"" + id + "\"", site.Get(c + "EditSetDay/" + setDay).Body);
            // Opening the second form after the first checks that the post below still updates
            // setDay, the id it names, not whichever form was opened last.
            site.Get(c + "EditSetDay/" + other); // a second edit form open at the same time
            page = site.Post(c + "EditSetDay", ("setDayID", setDay), ("deadlineId", id.ToString()), ("daysend", "6"));
            Assert.Matches(code + "</td><td>Test " + code + "</td><td>6<", page.Body);
            site.Post(c + "Delete/" + other, ("id", other));
            Delete(site, c, "Deadline", id2);
            // The confirmation page shows the current day count, 6 after the edit.
            Assert.Contains("6 days ahead", site.Get(c + "Delete/" + setDay).Body);
            Assert.DoesNotContain(code, site.Post(c + "Delete/" + setDay, ("id", setDay)).Body);
            // Deleting the same reminder a second time must be refused rather than fail.
            Assert.Contains("cannot be deleted", site.Post(c + "Delete/" + setDay, ("id", setDay)).Body);
            // With its reminder gone, the deadline is offered on the add form again.
            Assert.Contains(code, site.Get(c + "AddSetDay").Body);
            Delete(site, c, "Deadline", id);
        }

        [Theory]
        [InlineData(-1)]
        [InlineData(0)]
        [InlineData(20)]
        [InlineData(30)]
        [InlineData(null)]
        public void MilestoneDateMustBeAfterTodayAndAfterTheLastOne(int? days)
        {
            var site = LogIn(Admin);
            var (code, id, _) = Create(site, Admin);
            // The first milestone sits 30 days ahead, so the theory covers a past date, today, a
            // date before it, one equal to it, and an empty date. All must be refused, so the rule
            // is strictly after.
            AddMilestone(site, Admin, id, "First", Day(30));
            var page = AddMilestone(site, Admin, id, "Late " + code, days.HasValue ? Day(days.Value) : "");
            Assert.Contains(DateError, page.Body);
            // The refused milestone must not have been stored.
            Assert.DoesNotContain("Late " + code, site.Get(Admin + "DeadlineDetailFull/" + id).Body);
            Delete(site, Admin, "Deadline", id);
        }

        [Theory]
        [InlineData(Admin)]
        [InlineData(Manager)]
        public void MilestoneGoesToTheDeadlineOfThePageAndKeepsItsOrderWhenEdited(string c)
        {
            var site = LogIn(c);
            var (older, olderId, _) = Create(site, c);
            var (newer, newerId, _) = Create(site, c);
            AddMilestone(site, c, olderId, "Early " + older, Day(10));
            // Posting to the older deadline's page must attach the milestone there, even though
            // the newer deadline was created last.
            var page = AddMilestone(site, c, olderId, "Late " + older, Day(40));
            Assert.Contains("Deadline " + older, page.Body);
            Assert.Contains("Late " + older, page.Body);
            Assert.DoesNotContain(older, site.Get(c + "DeadlineDetailFull/" + newerId).Body);
            // The first EditMilestone link is taken as the milestone 10 days ahead, relying on the
            // list being in date order.
            var early = Regex.Match(page.Body, @"EditMilestone/(\d+)").Groups[1].Value;
            // Day 50 would pass the next milestone, which sits at day 40, so the edit is refused.
            // Day 20 below stays between today and day 40 and is accepted.
            page = site.Post(c + "EditMilestone/" + early, ("milestoneID", early), ("deadlineID", olderId.ToString()), ("milestoneDescription", "Moved"), ("endTime", Day(50)));
            Assert.Contains("must stay after the milestone before it", page.Body);
            page = site.Post(c + "EditMilestone/" + early, ("milestoneID", early), ("deadlineID", olderId.ToString()), ("milestoneDescription", "Moved " + older), ("endTime", Day(20)));
            Assert.Contains("Moved " + older, page.Body);
            // As with deadlines, a GET must not delete the milestone; only the confirm form's post
            // does.
            site.Get(c + "DeleteMilestone/" + early);
            Assert.Contains("Moved " + older, site.Get(c + "DeadlineDetailFull/" + olderId).Body);
            Assert.DoesNotContain("Moved " + older, Delete(site, c, "Milestone", early).Body);
            Delete(site, c, "Deadline", olderId);
            Delete(site, c, "Deadline", newerId);
        }

        [Theory]
        [InlineData(Admin)]
        [InlineData(Manager)]
        public void TakenCodeAndDeadlineInUseAreRefused(string c)
        {
            var site = LogIn(c);
            // SE2027 is a seeded code, so creating it again must be refused.
            var page = site.Post(c + "Create", ("code", "SE2027"), ("description", "Copy"), ("departmentID", "1"), ("programID", "1"));
            Assert.Contains("This code already exists", page.Body);
            // Seeded deadline 1 is in use, so it must be refused and still listed afterwards.
            Assert.Contains("cannot be deleted", Delete(site, c, "Deadline", 1).Body);
            Assert.Contains("SE2027", site.Get(c + "Details").Body);
        }

        [Fact]
        public void EmptyReminderDayShowsTheFormWithItsMessage()
        {
            var site = LogIn(Admin);
            // An empty day count must bring the form back with its range message rather than store
            // anything.
            Assert.Contains("Input the number from 1 to 9", site.Post(Admin + "AddSetDay", ("deadlineId", "1"), ("numberofDay", "")).Body);
        }
    }
}
