using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace SPM.Web.Tests
{
    public class AdminUsersTests
    {
        /// <summary>
        /// xUnit builds one instance per test, so each test gets its own admin session.
        /// </summary>
        private readonly Site admin = Site.LogIn("au.admin@spm.local");

        private static string Unique(string name) => "au." + name + "." + Guid.NewGuid().ToString("N")[..8] + "@spm.local";

        /// <summary>
        /// The password is "pw" + role + "xyz", e.g. pw4xyz for role 4. The id comes from the first
        /// Edit link in a search by e-mail, and is "" if creation failed.
        /// </summary>
        private string CreateUser(string email, string role, string birthday = "05/04/1999")
        {
            admin.Post("/Admin/User/Create", ("fullName", "New " + role), ("birthday", birthday), ("email", email),
                ("password", "pw" + role + "xyz"), ("departmentName", "1"), ("programName", "1"), ("roleName", role));
            return Regex.Match(admin.Get("/Admin/User/SearchingUser?searchEmail=" + email).Body, @"User/Edit/(\d+)").Groups[1].Value;
        }

        [Fact]
        public void AdminChangesOwnPasswordAndProfile()
        {
            Assert.Contains("Old password is wrong", admin.Post("/Admin/User/ChangePass", ("OldPassword", "wrong1"), ("NewPassword", "newpass1"), ("ConfirmPassword", "newpass1")).Body);
            Assert.Contains("field is required", admin.Post("/Admin/User/ChangePass", ("OldPassword", ""), ("NewPassword", ""), ("ConfirmPassword", "")).Body);
            // Success redirects to Index2; a second session then proves the new password and puts
            // Site.Password back.
            var done = admin.Post("/Admin/User/ChangePass", ("OldPassword", Site.Password), ("NewPassword", "newpass1"), ("ConfirmPassword", "newpass1"));
            Assert.Equal("/Admin/User/Index2", done.Url);
            Assert.Contains("Change password is successful", done.Body);
            var again = Site.LogIn("au.admin@spm.local", "newpass1");
            Assert.Contains("Change password is successful", again.Post("/Admin/User/ChangePass", ("OldPassword", "newpass1"), ("NewPassword", Site.Password), ("ConfirmPassword", Site.Password)).Body);

            // The refused form must still refill the program list, seen by a program name.
            var invalid = admin.Post("/Admin/User/UpdateProfile", ("fullName", ""), ("programName", "2"), ("departmentName", "2"));
            Assert.Contains("Full name field is required", invalid.Body);
            Assert.Contains("Business Administration", invalid.Body);
            var saved = admin.Post("/Admin/User/UpdateProfile", ("fullName", "Ada Admin"), ("birthday", "01/Jun/1985"), ("workPlace", "Office"),
                ("phoneNumber", "0901100100"), ("programName", "1"), ("departmentName", "1"));
            Assert.Contains("Update is successful", saved.Body);
        }

        [Theory]
        [InlineData("2", "/Manager/Project/ListProjectsByDepartment")]
        [InlineData("3", "/Faculty")]
        [InlineData("4", "/Student/Milestone")]
        public void CreatedAccountLogsIn(string role, string home)
        {
            var email = Unique("new" + role);
            Assert.NotEqual("", CreateUser(email, role));
            var page = new Site().Post("/User/LogIn", ("email", email), ("pass", "pw" + role + "xyz"));
            Assert.Contains(email, page.Body);
            Assert.Equal(home, page.Url);
        }

        [Fact]
        public void CreateRefusesEmptyFieldsAndUsedEmail()
        {
            var empty = admin.Post("/Admin/User/Create", ("fullName", ""), ("email", ""), ("password", ""), ("departmentName", ""), ("programName", ""), ("roleName", ""));
            Assert.Contains("Required", empty.Body);
            // The refused form must still refill the role list, seen by the Faculty entry.
            Assert.Contains("Faculty", empty.Body);
            var used = admin.Post("/Admin/User/Create", ("fullName", "Dup"), ("email", "student@spm.local"), ("password", "abcd"),
                ("departmentName", "1"), ("programName", "1"), ("roleName", "4"));
            Assert.Contains("Email address is already exists", used.Body);
        }

        [Fact]
        public void AdminSearchesEditsAndDeletesAUser()
        {
            var email = Unique("edit");
            // An empty birthday must be accepted when the user is created.
            var id = CreateUser(email, "4", "");
            Assert.Contains("value=\"New 4\"", admin.Get("/Admin/User/Edit/" + id).Body);
            var invalid = admin.Post("/Admin/User/Edit", ("uId", id), ("fullName", ""), ("birthday", ""), ("departmentName", "1"), ("roleName", "4"), ("programName", "1"));
            Assert.Contains("Required", invalid.Body);
            Assert.Contains("Information Systems", invalid.Body);
            admin.Post("/Admin/User/Edit", ("uId", id), ("fullName", "Edited " + id), ("birthday", "03/04/2001"), ("departmentName", "2"), ("roleName", "3"), ("programName", "2"));
            // The search combines name, role and program filters, and the edited user must match
            // all three.
            var found = admin.Get("/Admin/User/SearchingUser?searchNameUser=Edited " + id + "&searchRoleUser=Faculty&SearchProgram=Information");
            Assert.Contains(email, found.Body);
            // The posted 03/04/2001 shows as 04/03/2001, so post and display order day and month
            // differently.
            Assert.Contains("04/03/2001", admin.Get("/Admin/User/UserDetail?userId=" + id).Body);

            Assert.Contains("Delete the account of Edited " + id, admin.Get("/Admin/User/Delete/" + id).Body);
            Assert.DoesNotContain(email, admin.Post("/Admin/User/Delete", ("id", id)).Body);
            // A deleted account must fail log-in with the generic message.
            Assert.Contains("Username or password invalid", new Site().Post("/User/LogIn", ("email", email), ("pass", "pw4xyz")).Body);
        }

        [Theory]
        [InlineData("/Admin/User/Delete/1", "An Admin account cannot be deleted")]
        [InlineData("/Admin/User/Delete/1101", "is in 1 project team")]
        [InlineData("/Admin/User/Delete/1102", "owns 1 project")]
        [InlineData("/Admin/User/Edit/1", "An Admin account cannot be edited")]
        [InlineData("/Admin/User/Delete", "Nothing was chosen")]
        [InlineData("/Admin/User/UserDetail?userId=1", "admin@spm.local")]
        public void RefusalsAndAdminCard(string path, string text)
        {
            Assert.Contains(text, admin.Get(path).Body);
        }

        // An .xlsx whose Sheet1 holds the rows: a DateTime is a date cell, an int a number cell, anything else a text cell.
        private static byte[] Xlsx(params object[][] rows)
        {
            const string main = "xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"";
            // A date becomes a serial day count from 1899-12-30, so the row birthday becomes
            // 37716; style 1 (numFmtId 14) marks it as a date.
            string Cell(object v) => v is DateTime d ? $"<c s=\"1\"><v>{(d - new DateTime(1899, 12, 30)).TotalDays}</v></c>" : v is int n ? $"<c><v>{n}</v></c>" : $"<c t=\"inlineStr\"><is><t>{v}</t></is></c>";
            var parts = new Dictionary<string, string>
            {
                ["xl/workbook.xml"] = $"<workbook {main} xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
                ["xl/_rels/workbook.xml.rels"] = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>",
                ["xl/styles.xml"] = $"<styleSheet {main}><cellXfs><xf numFmtId=\"0\"/><xf numFmtId=\"14\" applyNumberFormat=\"1\"/></cellXfs></styleSheet>",
                ["xl/worksheets/sheet1.xml"] = $"<worksheet {main}><sheetData>{string.Concat(rows.Select(r => "<row>" + string.Concat(r.Select(Cell)) + "</row>"))}</sheetData></worksheet>",
            };
            // ZipArchive writes its central directory on dispose, so ToArray must follow the
            // using; it still works on the disposed stream.
            var file = new MemoryStream();
            using (var zip = new ZipArchive(file, ZipArchiveMode.Create))
                foreach (var part in parts)
                    using (var writer = new StreamWriter(zip.CreateEntry(part.Key).Open()))
                        writer.Write(part.Value);
            return file.ToArray();
        }

        private Page Import(params object[][] users)
        {
            // The header comes first, and Row fills the same nine columns in the same order.
            var rows = new[] { new object[] { "FULL_NAME", "BIRTHDAY", "WORK_PLACE", "EMAIL", "PHONE_NUMBER", "DEPARTMENT_ID", "ROLE_ID", "PROGRAM_ID", "PASSWORD" } };
            // The form field must be named excelFile for the upload to be read.
            var form = new MultipartFormDataContent { { new ByteArrayContent(Xlsx(rows.Concat(users).ToArray())), "excelFile", "users.xlsx" } };
            return admin.Send(new HttpRequestMessage(HttpMethod.Post, "/Admin/User/Import") { Content = form });
        }

        // The import's e-mail rule takes a top-level domain of 2 to 4 letters.
        private static string SheetEmail() => Unique("imp").Replace(".local", ".edu");

        /// <summary>
        /// The name takes the first seven characters of the e-mail, so a shorter e-mail throws.
        /// Department 1, role 4 and program 1 are sent as text cells.
        /// </summary>
        private static object[] Row(string email, string phone = "0901100200", string password = "sheetpw1") =>
            new object[] { "Imported " + email[..7], new DateTime(2003, 4, 5), "Class SE3", email, phone, "1", "4", "1", password };

        [Fact]
        public void AdminImportsUsersFromASheet()
        {
            Assert.Contains("name=\"excelFile\"", admin.Get("/Admin/User/Import").Body);
            string first = SheetEmail(), second = SheetEmail();
            var numberIds = Row(second, "0901100201");
            // This shows that number cells import like text cells.
            numberIds[5] = 1; numberIds[6] = 4; numberIds[7] = 1; // ids typed as numbers
            var done = Import(Row(first), numberIds);
            Assert.Contains("Imported users", done.Body);
            Assert.Contains(first, done.Body);
            Assert.Contains(second, done.Body);
            // The date cell's birthday must show month first.
            Assert.Contains("04/05/2003", done.Body);
            Assert.Equal("/Student/Milestone", new Site().Post("/User/LogIn", ("email", second), ("pass", "sheetpw1")).Url);
            // A post with no file must be refused.
            Assert.Contains("The users were not imported", admin.Post("/Admin/User/Import").Body);
        }

        [Theory]
        [InlineData("twice", "0901100200", "sheetpw1", "The users were not imported")]
        [InlineData("student@spm.local", "0901100200", "sheetpw1", "The users were not imported")]
        [InlineData("no.domain@spm", "0901100200", "sheetpw1", "e-mail address in the file is not valid")]
        [InlineData("new", "12ab", "sheetpw1", "phone number in the file")]
        [InlineData("new", "0901100200", "pw1", "password in the file")]
        public void ImportOfAFaultySheetAddsNobody(string secondEmail, string phone, string password, string message)
        {
            var first = SheetEmail();
            // "twice" repeats the first e-mail, "new" makes a fresh valid one, and anything else
            // is used as given.
            var second = secondEmail == "twice" ? first : secondEmail == "new" ? SheetEmail() : secondEmail;
            Assert.Contains(message, Import(Row(first), Row(second, phone, password)).Body);
            Assert.DoesNotContain(first, admin.Get("/Admin/User/SearchingUser?searchEmail=" + first).Body);
        }

        [Fact]
        public void AdminAddsEditsAndDeletesAnEvent()
        {
            // The refused form must still refill the event types, seen by Workshop.
            Assert.Contains("Workshop", admin.Post("/Admin/Event/AddNewEvent", ("eventTypeName", ""), ("eventTitle", ""), ("eventContent", "")).Body);
            var title = "AU event " + Guid.NewGuid().ToString("N")[..8];
            var list = admin.Post("/Admin/Event/AddNewEvent", ("eventTypeName", "2"), ("eventTitle", title), ("eventContent", "Bring laptops"));
            Assert.Equal("/Admin/Event/IndexListEvent", list.Url);
            // The id is read from the list link just before the title.
            var id = Regex.Match(list.Body, @"eID=(\d+)"">" + title).Groups[1].Value;
            Assert.Contains("Bring laptops", admin.Get("/Admin/Event/DetailsEvent?eID=" + id).Body);
            var invalid = admin.Post("/Admin/Event/EditEvent", ("eventId", id), ("eventTypeName", "3"), ("eventTitle", ""), ("eventContent", "x"), ("eventDate", "05/06/2026"));
            Assert.Contains("Required", invalid.Body);
            Assert.Contains("Defense", invalid.Body);
            var edited = admin.Post("/Admin/Event/EditEvent", ("eventId", id), ("eventTypeName", "3"), ("eventTitle", title + " edited"), ("eventContent", "x"), ("eventDate", "05/06/2026"));
            Assert.Contains(title + " edited", edited.Body);
            Assert.Contains("Delete the event", admin.Get("/Admin/Event/Delete/" + id).Body);
            Assert.DoesNotContain(title, admin.Post("/Admin/Event/Delete", ("id", id)).Body);
            // Editing a deleted event must redirect to the NotFound page.
            Assert.Equal("/Admin/General/NotFound", admin.Get("/Admin/Event/EditEvent/" + id).Url);
        }

        [Theory]
        [InlineData("student@spm.local", "/Admin/User/Index2")]
        [InlineData("manager@spm.local", "/Admin/User/Import")]
        [InlineData("faculty@spm.local", "/Admin/Event/IndexListEvent")]
        public void NonAdminGetsTheAdminRefusalPage(string email, string path)
        {
            // Each non-admin role gets the refusal text instead of the page.
            Assert.Contains("for Admin users only", Site.LogIn(email).Get(path).Body);
        }
    }
}
