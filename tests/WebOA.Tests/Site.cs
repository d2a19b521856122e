/*
 * Acts as a browser session against the site at Root, with one HttpClient and its own cookie
 * container, and gives tests direct SQL access to the database in Db. Get, Post and Upload go
 * through Send, which stores the final Url after redirects and the reply body in Html. Each form
 * Post reads hidden fields and the form action from that Html and resolves the action against Url,
 * so a page must be fetched before posting back to it. Call and GetBytes share the cookies but
 * leave Html and Url unchanged.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;

namespace WebOA.Tests
{
    /// <summary>A browser session on the running site (WEBOA_URL, default the start script's port).</summary>
    public class Site
    {
        /// <summary>
        /// Read once from WEBOA_DB, falling back to a local default.
        /// </summary>
        public static readonly string Db = Environment.GetEnvironmentVariable("WEBOA_DB")
            ?? "Data Source=127.0.0.1,14330;Initial Catalog=WebOA;User ID=weboa;Password=weboa";
        /// <summary>
        /// Trimming then adding one slash leaves exactly one; without it a root ending in app would
        /// resolve Login.aspx beside app rather than inside it.
        /// </summary>
        public static readonly string Root = (Environment.GetEnvironmentVariable("WEBOA_URL") ?? "http://127.0.0.1:8080/").TrimEnd('/') + "/";
        readonly HttpClient client;
        /// <summary>
        /// Empty until the first Send, so a Post before any fetch finds no hidden fields and an
        /// empty action.
        /// </summary>
        public string Html = "";
        /// <summary>
        /// Null until the first Send; the form-post overloads resolve the action against it, so
        /// they need a fetched page first.
        /// </summary>
        public Uri Url;

        public Site()
        {
            // The cookie container keeps the session cookie across every request of this Site.
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromSeconds(120) };
        }

        /// <summary>Runs sql on the site's database, values as @p0, @p1, ...; returns the first value.</summary>
        public static object Scalar(string sql, params object[] values)
        {
            // A new connection per call, closed by the using block.
            using (var conn = new System.Data.SqlClient.SqlConnection(Db))
            {
                conn.Open();
                var cmd = new System.Data.SqlClient.SqlCommand(sql, conn);
                // Values bind by position, values[0] as @p0, values[1] as @p1; AddWithValue infers
                // the SQL type from each .NET value.
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                // In a batch such as INSERT followed by SELECT, the insert yields no result set,
                // so the first value comes from the select.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>A unique text that marks one test's rows.</summary>
        public static string Tag(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 10); }

        /// <summary>A new user of department 0002, password 123456, named prefix and a unique tail; the name.</summary>
        public static string NewUser(string prefix)
        {
            string name = Tag(prefix);
            // The tag serves as both user name and true name.
            Scalar("INSERT INTO system_UserDetail (UserName, TrueName, Password, Kind) VALUES (@p0, @p0, '123456', '0002')", name);
            return name;
        }

        /// <summary>Parses JSON text; throws where it is not valid JSON.</summary>
        public static object Json(string text) { return new System.Web.Script.Serialization.JavaScriptSerializer().DeserializeObject(text); }

        public static Dictionary<string, string> Form(params string[] pairs)
        {
            var form = new Dictionary<string, string>();
            // Keys and values alternate; a repeated key keeps its last value, and an odd count
            // throws when reading the missing last value.
            for (int i = 0; i < pairs.Length; i += 2) form[pairs[i]] = pairs[i + 1];
            return form;
        }

        public static Site Login(string user = "admin", string password = "admin123")
        {
            var site = new Site();
            // The login page is fetched first so its hidden fields go back with the credentials.
            site.Get("Login.aspx");
            // The outcome is not checked, so a refused login still returns a Site showing the
            // login page, which StartTests relies on.
            site.Post(Form("txtUser", user, "txtPassword", password, "btnLogin", "登录"));
            return site;
        }

        public string Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(Root), path)));
        }

        /// <summary>Posts the current page's form back with its hidden fields and the given fields.</summary>
        public string Post(Dictionary<string, string> fields, string path = null)
        {
            var form = new Dictionary<string, string>();
            // The pattern matches only inputs written as type, name, id, value in that order;
            // values are HTML-decoded because the page encodes them in attributes.
            foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            // Given fields override hidden ones of the same name, such as __EVENTTARGET.
            foreach (var f in fields) form[f.Key] = f.Value;
            var action = Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value;
            // A given path posts under Root; otherwise the action, decoded from entities such as
            // &amp;, resolves against the page's own address.
            var url = path != null ? new Uri(new Uri(Root), path) : new Uri(Url, WebUtility.HtmlDecode(action));
            return Send(new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(form) });
        }

        /// <summary>Posts the current page's form back as multipart/form-data, with one file.</summary>
        public string Post(Dictionary<string, string> fields, string fileField, byte[] file, string type)
        {
            var form = new MultipartFormDataContent();
            foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                if (!fields.ContainsKey(m.Groups[1].Value)) form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), "\"" + m.Groups[1].Value + "\"");
            foreach (var f in fields) form.Add(new StringContent(f.Value), "\"" + f.Key + "\"");
            var upload = new ByteArrayContent(file);
            upload.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(type);
            // The file part is named by fileField and sent with the file name upload.
            form.Add(upload, "\"" + fileField + "\"", "\"upload\"");
            var action = Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value;
            return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(Url, WebUtility.HtmlDecode(action))) { Content = form });
        }

        /// <summary>Calls a page's [WebMethod] with a JSON body as the pages' scripts do; returns the "d" text.</summary>
        public string Call(string path, string method, string json)
        {
            // Page methods are reached as the page path, a slash and the method name, posted with
            // a JSON body.
            var request = new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(Root), path + "/" + method))
            { Content = new StringContent(json, Encoding.UTF8, "application/json") };
            var response = client.SendAsync(request).Result;
            var text = response.Content.ReadAsStringAsync().Result;
            // Any non-2xx status throws with method, code and body; the whole body is returned
            // otherwise, envelope included.
            if (!response.IsSuccessStatusCode) throw new Exception(method + ": " + (int)response.StatusCode + " " + text);
            return text;
        }

        /// <summary>A file as bytes (status 404 gives null), with the session's cookie.</summary>
        public byte[] GetBytes(string path)
        {
            var response = client.GetAsync(new Uri(new Uri(Root), path)).Result;
            // Any status outside 2xx gives null.
            return response.IsSuccessStatusCode ? response.Content.ReadAsByteArrayAsync().Result : null;
        }

        /// <summary>Posts files (name, bytes) and fields as multipart form data; returns the reply text.</summary>
        public string Upload(string path, Dictionary<string, string> fields, params Tuple<string, byte[]>[] files)
        {
            var form = new MultipartFormDataContent();
            foreach (var f in fields) form.Add(new StringContent(f.Value), f.Key);
            // Files are named file0, file1 and so on by position, each with its given file name.
            for (int i = 0; i < files.Length; i++) form.Add(new ByteArrayContent(files[i].Item2), "file" + i, files[i].Item1);
            return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(Root), path)) { Content = form });
        }

        string Send(HttpRequestMessage request)
        {
            // Blocks on the task; HttpClientHandler follows redirects by default, so the reply is
            // the final page.
            var response = client.SendAsync(request).Result;
            // After redirects, the reply's request message holds the final address, which Post
            // later resolves actions against.
            Url = response.RequestMessage.RequestUri;
            Html = response.Content.ReadAsStringAsync().Result;
            // The body is read first so the exception carries the server's error page; 4xx replies
            // do not throw and stay in Html for the test.
            if ((int)response.StatusCode >= 500) throw new Exception(request.RequestUri + ": " + Html);
            return Html;
        }
    }
}
