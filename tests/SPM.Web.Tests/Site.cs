/*
 * Gives tests a browser-like session over HttpClient. Each Site keeps its own cookie jar and
 * follows redirects. Get, Post and Send wait for the response and turn it into a Page holding the
 * status, the final path and the body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SPM.Web.Tests
{
    public record Page(HttpStatusCode Status, string Url, string Body);

    /// <summary>A browser session on the running site: cookies kept, redirects followed.</summary>
    public class Site
    {
        /// <summary>
        /// SPM_URL selects the site under test. Without it, the local address is used.
        /// </summary>
        public static readonly string Root = Environment.GetEnvironmentVariable("SPM_URL") ?? "http://127.0.0.1:8080";
        public const string Password = "secret123";
        private readonly HttpClient client;

        public Site()
        {
            // A new cookie container per Site keeps sessions apart, so two logins in one test act
            // as different users.
            var handler = new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true };
            client = new HttpClient(handler) { BaseAddress = new Uri(Root) };
        }

        /// <summary>
        /// The login response is discarded, so callers judge the outcome from the pages they
        /// request later.
        /// </summary>
        public static Site LogIn(string email, string password = Password)
        {
            var site = new Site();
            site.Post("/User/LogIn", ("email", email), ("pass", password));
            return site;
        }

        public Page Get(string path)
        {
            return Read(client.GetAsync(path).Result);
        }

        public Page Post(string path, params (string Name, string Value)[] fields)
        {
            var form = new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Name, f.Value)));
            return Read(client.PostAsync(path, form).Result);
        }

        public Page Send(HttpRequestMessage request)
        {
            return Read(client.SendAsync(request).Result);
        }

        private static Page Read(HttpResponseMessage response)
        {
            // Url is the path of the last request after redirects, without the query string, and
            // tests compare it with landing pages.
            return new Page(response.StatusCode, response.RequestMessage.RequestUri.AbsolutePath, response.Content.ReadAsStringAsync().Result);
        }
    }
}
