/*
 * End-to-end xUnit tests that drive the running site through Site and Page requests and check both
 * successes and refusals. They cover forgotten and changed passwords, profile updates, log-out,
 * user types and the chart. New passwords are read from .eml files in run/mail. Tests that change
 * stored data either use Guid-based names that cannot collide across runs, or restore what they
 * changed, so the seeded accounts keep Site.Password.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace SPM.Web.Tests
{
    public class AccountTests
    {
        private static string LastMailTo(string email)
        {
            // Walks up from the test binary's folder to the first ancestor holding start.sh. If
            // none holds it, dir becomes null and the next FullName access throws.
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "start.sh"))) dir = dir.Parent;
            // Takes the first message, in descending file-name order, whose text has a To header
            // for the address. First throws when no mail matches, which fails the calling test.
            return new DirectoryInfo(Path.Combine(dir.FullName, "run", "mail")).GetFiles("*.eml")
                .OrderByDescending(f => f.Name).Select(f => File.ReadAllText(f.FullName)).First(m => m.Contains("To: " + email));
        }

        private static Page ChangePass(Site site, string old, string next, string confirm)
        {
            return site.Post("/User/ChangePass", ("OldPassword", old), ("NewPassword", next), ("ConfirmPassword", confirm));
        }

        [Fact]
        public void ForgotPasswordMailsANewPasswordThatLogsIn()
        {
            // The request is anonymous, since a forgotten password is asked for before logging in.
            var page = new Site().Post("/User/ForgotPassword", ("Email", "forgot@account.local"));
            Assert.Contains("New password sent", page.Body);
            // The password is read as exactly ten word characters after the fixed phrase. Any
            // other shape leaves an empty match, so the log-in below fails.
            var password = Regex.Match(LastMailTo("forgot@account.local"), @"Your new password is (\w{10})").Groups[1].Value;
            // Logging in from a fresh Site with the mailed password must land on the student
            // milestone page.
            Assert.Equal("/Student/Milestone", new Site().Post("/User/LogIn", ("email", "forgot@account.local"), ("pass", password)).Url);
        }

        [Fact]
        public void ChangePasswordMakesTheNewOneLogIn()
        {
            // The account shares its password with the refusal theory below. xUnit runs one
            // class's tests one at a time, and the final change back restores Site.Password for
            // it.
            Assert.Contains("Password changed", ChangePass(Site.LogIn("changepass@account.local"), Site.Password, "newpass77", "newpass77").Body);
            var site = new Site();
            Assert.Equal("/Student/Milestone", site.Post("/User/LogIn", ("email", "changepass@account.local"), ("pass", "newpass77")).Url);
            Assert.Contains("Password changed", ChangePass(site, "newpass77", Site.Password, Site.Password).Body);
        }

        [Fact]
        public void UpdateProfileShowsAndSavesTheStoredValues()
        {
            var site = Site.LogIn("profile@account.local");
            // A Guid suffix makes the name new on every run, so the form check cannot pass on a
            // value left by an earlier run.
            var name = "Pam " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The birthday is posted in dd/MMM/yyyy form and must come back in the form in exactly
            // that text.
            var page = site.Post("/User/UpdateProfile", ("fullName", name), ("birthday", "03/Jun/2001"), ("workPlace", "Lab 7"), ("phoneNumber", "0901000002"));
            Assert.Contains("Profile saved", page.Body);
            var form = site.Get("/User/UpdateProfile").Body;
            Assert.Contains($"value=\"{name}\"", form);
            Assert.Contains("value=\"03/Jun/2001\"", form);
            Assert.Contains("value=\"Lab 7\"", form);
        }

        [Theory]
        [InlineData("/User/LogOut")]
        [InlineData("/Student/Home/LogOut")]
        public void LogOutEndsTheSessionOnTheLogInPage(string path)
        {
            var site = Site.LogIn("student@spm.local");
            var page = site.Get(path);
            Assert.Equal("/User/LogIn", page.Url);
            // The pass field marks the page as the log-in form. The next check shows that no
            // signed-in email lingers once the session has ended.
            Assert.Contains("name=\"pass\"", page.Body);
            Assert.DoesNotContain("student@spm.local", site.Get("/User/LogIn").Body);
        }

        [Fact]
        public void UserTypesAreCreatedEditedAndDeleted()
        {
            // The user type pages are reached here with no log-in at all.
            var site = new Site();
            Assert.Contains("New user type", site.Get("/TypeUser/Index").Body);
            var name = "Type " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var list = site.Post("/TypeUser/Create", ("typeUser", name)).Body;
            // The new row's id is scraped from the edit link right after its name cell. This ties
            // the test to that exact table markup; a miss leaves the id empty.
            var id = Regex.Match(list, $"<td>{name}</td><td><a href=\"/TypeUser/Edit/(\\d+)\"").Groups[1].Value;
            Assert.Contains($"value=\"{name}\"", site.Get("/TypeUser/Edit/" + id).Body);
            Assert.Contains($"<td>{name} 2</td>", site.Post("/TypeUser/Edit", ("id", id), ("typeUser", name + " 2")).Body);
            // The delete confirmation shows the current name in quotes followed by a question
            // mark. Posting the delete must then drop every trace of the name from the list.
            Assert.Contains($"\"{name} 2\"?", site.Get("/TypeUser/Delete/" + id).Body);
            Assert.DoesNotContain(name, site.Post("/TypeUser/Delete", ("id", id)).Body);
        }

        [Theory]
        [InlineData("/Chart/Index")]
        [InlineData("/Admin/Chart/Index")]
        public void ChartShowsTheSevenValues(string path)
        {
            // Every numeric table cell is collected in page order. Assert.Equal on the sequences
            // then demands these seven values, in this order, and no others.
            var values = Regex.Matches(new Site().Get(path).Body, @"<td>(\d+)</td>").Select(m => m.Groups[1].Value);
            Assert.Equal(new[] { "30", "60", "10", "15", "35", "25", "35" }, values);
        }

        [Theory]
        [InlineData("", "Required")]
        [InlineData("nobody@account.local", "Please input your email!")]
        public void ForgotPasswordWithoutAKnownEmailShowsTheForm(string email, string message)
        {
            // An empty email hits the Required rule; an unknown one passes validation but is
            // refused with its own message. Either way the form must come back.
            var page = new Site().Post("/User/ForgotPassword", ("Email", email));
            Assert.Contains("name=\"Email\"", page.Body);
            Assert.Contains(message, page.Body);
        }

        [Theory]
        [InlineData("", "newpass77", "newpass77", "The Current password field is required.")]
        [InlineData(Site.Password, "newpass77", "other777", "do not match")]
        [InlineData("wrong", "newpass77", "newpass77", "Old password is wrong")]
        public void ChangePasswordRefusalKeepsTheOldPassword(string old, string next, string confirm, string message)
        {
            // Three refusals: a missing current password, a confirmation that differs, and a wrong
            // current password. The log-in that follows proves the stored password stayed
            // Site.Password.
            Assert.Contains(message, ChangePass(Site.LogIn("changepass@account.local"), old, next, confirm).Body);
            Assert.Equal("/Student/Milestone", new Site().Post("/User/LogIn", ("email", "changepass@account.local"), ("pass", Site.Password)).Url);
        }

        [Fact]
        public void UpdateProfileWithoutANameShowsTheFormAndKeepsTheStoredOne()
        {
            var site = Site.LogIn("profile@account.local");
            var before = site.Get("/User/UpdateProfile").Body;
            // An empty name must fail validation even though the other fields are posted too, and
            // nothing must be saved.
            var page = site.Post("/User/UpdateProfile", ("fullName", ""), ("birthday", ""), ("workPlace", ""), ("phoneNumber", "0"));
            Assert.Contains("Full name field is required", page.Body);
            // Comparing the whole page before and after shows that none of the posted values
            // reached storage.
            Assert.Equal(before, site.Get("/User/UpdateProfile").Body);
        }

        [Theory]
        [InlineData("/TypeUser/Create")]
        [InlineData("/TypeUser/Edit")]
        public void UserTypeWithoutANameIsRefused(string path)
        {
            // Create and Edit get the same fields, id 0 and an empty name. Without a table in the
            // reply, the form was shown again rather than the list.
            var page = new Site().Post(path, ("id", "0"), ("typeUser", ""));
            Assert.Contains("The typeUser field is required.", page.Body);
            Assert.DoesNotContain("<table>", page.Body);
        }
    }
}
