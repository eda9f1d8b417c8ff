/*
 * Drives the running site over HTTP as a browser would. All requests from one Site go through one
 * HttpClient that shares a cookie container, so cookies set by one response are sent on later
 * requests. Post and AsyncPost each first GET the page to collect its ASP.NET hidden fields, then
 * overlay the caller's name/value pairs and send the form. AsyncPost also adds the ScriptManager
 * fields and the header that make the server answer with a partial-update delta instead of a full
 * page. Redirects are not followed, so tests can see the status code and the Location header.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace WeatherStationMonitor.Tests
{
    /// <summary>A browser's part towards the running site (test.sh starts it): cookies, forms and their hidden fields.</summary>
    public class Site
    {
        public const string Root = "http://127.0.0.1:8080/";
        public readonly CookieContainer Cookies = new CookieContainer();
        readonly HttpClient http;

        public Site()
        {
            // With auto-redirect off, a 302 comes back to the caller instead of being followed.
            http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = Cookies });
        }

        public HttpResponseMessage Get(string path)
        {
            // Blocks on the task, so every call finishes before the next one starts.
            return http.GetAsync(Root + path).Result;
        }

        public string Text(string path)
        {
            return Body(Get(path));
        }

        /// <summary>Posts the page's form back, with its hidden fields and the given ones, as a browser does.</summary>
        public HttpResponseMessage Post(string path, params string[] nameValues)
        {
            var fields = HiddenFields(Text(path));
            // nameValues holds name, value pairs; a given name replaces a hidden field of the same
            // name, and an odd count makes nameValues[i + 1] run past the end.
            for (int i = 0; i < nameValues.Length; i += 2) fields[nameValues[i]] = nameValues[i + 1];
            return http.PostAsync(Root + path, new FormUrlEncodedContent(fields)).Result;
        }

        /// <summary>The partial postback of UpdatePanel1 that a click on the button makes.</summary>
        public string AsyncPost(string path, string button, params string[] nameValues)
        {
            // The caller's pairs come first; ScriptManager1 is set to "UpdatePanel1|btnAjax"-style
            // text naming the panel and the trigger, and the button is posted with its own name as
            // its value.
            var fields = new List<string>(nameValues) { "ScriptManager1", "UpdatePanel1|" + button, "__ASYNCPOST", "true", button, button };
            var request = new HttpRequestMessage(HttpMethod.Post, Root + path);
            var form = HiddenFields(Text(path));
            // Later pairs win, so these fields override any hidden field of the same name.
            for (int i = 0; i < fields.Count; i += 2) form[fields[i]] = fields[i + 1];
            request.Content = new FormUrlEncodedContent(form);
            // This header, together with __ASYNCPOST, asks the server for a delta response.
            request.Headers.Add("X-MicrosoftAjax", "Delta=true");
            return Body(http.SendAsync(request).Result);
        }

        public static string Body(HttpResponseMessage response)
        {
            return response.Content.ReadAsStringAsync().Result;
        }

        public static Dictionary<string, string> HiddenFields(string html)
        {
            var fields = new Dictionary<string, string>();
            // Matches only this exact attribute order, and only names that start with two
            // underscores; other hidden inputs are skipped.
            foreach (Match m in Regex.Matches(html, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
            {
                // The value is HTML-decoded because it comes from an attribute; if a name repeats,
                // the last match wins.
                fields[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            }
            return fields;
        }
    }
}
