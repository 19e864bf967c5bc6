/*
 * Checks the login form: each role's credentials must redirect to that role's home page, which
 * must show data from that role's view, and wrong or empty input must redisplay the form with its
 * message.
 */
using System.Net;
using Xunit;

namespace SPM.Web.Tests
{
    public class LogInTests
    {
        [Theory]
        [InlineData("admin@spm.local", "admin123", "/Admin/User/Index2", "admin@spm.local")]
        [InlineData("manager@spm.local", Site.Password, "/Manager/Project/ListProjectsByDepartment", "Library book lending portal")]
        [InlineData("faculty@spm.local", Site.Password, "/Faculty", "Library management system")]
        [InlineData("student@spm.local", Site.Password, "/Student/Milestone", "Library management system")]
        public void EachRoleLandsOnItsHomePage(string email, string password, string home, string data)
        {
            // Url is the final path after redirects, so comparing it with home confirms where the
            // login sent the session.
            var page = new Site().Post("/User/LogIn", ("email", email), ("pass", password));
            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.Equal(home, page.Url);
            Assert.Contains(data, page.Body);
        }

        [Fact]
        public void WrongPasswordShowsTheFormWithItsMessage()
        {
            var page = new Site().Post("/User/LogIn", ("email", "student@spm.local"), ("pass", "wrong"));
            Assert.Equal("/User/LogIn", page.Url);
            Assert.Contains("Username or password invalid", page.Body);
        }

        [Fact]
        public void EmptyFieldShowsTheFormWithItsMessage()
        {
            // With both fields empty the response still holds the password field, so the form was
            // shown again, here with the required-field message.
            var page = new Site().Post("/User/LogIn", ("email", ""), ("pass", ""));
            Assert.Contains("name=\"pass\"", page.Body);
            Assert.Contains("Required", page.Body);
        }

        [Fact]
        public void AnotherRoleGetsTheAreaRefusalPage()
        {
            var page = Site.LogIn("student@spm.local").Get("/Faculty/Project/ListProjectsByPermission");
            Assert.Contains("for Faculty users only", page.Body);
        }
    }
}
