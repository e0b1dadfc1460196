/*
 * Starts the web site once for the "Site" test collection and shares it with every test class in
 * that collection. The constructor runs start.sh, reads the connection string from the deployed
 * web.config and polls the login page until it answers. Dispose runs stop.sh on the same run
 * folder. Browser plays one visitor with its own cookie jar. It sends raw requests without
 * following redirects and records each response's Location header. Exec and LogIn build on Send to
 * call the site's AJAX endpoint.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Velrebex.Web.Tests
{
    /// <summary>
    /// Starts the site (nginx + mono-fastcgi-server4, 021_Velrebex/host/start.sh) on 127.0.0.1 for the tests and stops
    /// it at the end. The port comes from VELREBEX_SITE_PORT (default 8021), the database server from VELREBEX_SQL
    /// (default 127.0.0.1, where .ci/test runs the SQL Server stand-in with the project's scripts).
    /// </summary>
    public class SiteFixture : IDisposable
    {
        /// <summary>
        /// Root, Site and Run are fixed for the fixture's whole life. Run is handed to both
        /// start.sh and stop.sh.
        /// </summary>
        public readonly string Root, Site, Run, BaseUrl, ConnectionString;

        public SiteFixture()
        {
            // Root is three directory levels above the folder that holds the test assembly.
            Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(SiteFixture).Assembly.Location), "..", "..", ".."));
            Site = Path.Combine(Root, "out", "site");
            // The process id keeps separate test runs on one machine in separate run folders.
            Run = Path.Combine(Path.GetTempPath(), "velrebex-site-test-" + Process.GetCurrentProcess().Id);
            string port = Environment.GetEnvironmentVariable("VELREBEX_SITE_PORT") ?? "8021";
            string sql = Environment.GetEnvironmentVariable("VELREBEX_SQL") ?? "127.0.0.1";
            BaseUrl = "http://127.0.0.1:" + port + "/";
            // The port, run folder and database server are joined with spaces into one command
            // line, so none of them may contain a space.
            Script("start.sh", port + " " + Run + " " + sql);
            string config = File.ReadAllText(Path.Combine(Site, "web.config"));
            // Group 1 is empty when web.config has no ValnoLorConnectionString entry. Scalar then
            // cannot open a connection.
            ConnectionString = Regex.Match(config, "name=\"ValnoLorConnectionString\" connectionString=\"([^\"]*)\"").Groups[1].Value;
            // the first request compiles the page: give it time, bounded
            for (int i = 0; ; i++)
            {
                // The site counts as up once the page holds the PWD field. Refused connections and
                // error statuses throw WebException and are simply retried.
                try { if (new Browser(this).Get("Login.aspx").Contains("name=\"PWD\"")) break; }
                catch (WebException) { }
                // The fixture gives up after 122 tries, half a second apart (about a minute plus
                // request time). It then stops the site and puts the fastcgi log in the exception.
                if (i > 120)
                {
                    Dispose();
                    throw new Exception("the site did not answer at " + BaseUrl + ": " + File.ReadAllText(Path.Combine(Run, "fastcgi.log")));
                }
                Thread.Sleep(500);
            }
        }

        void Script(string name, string args)
        {
            // bash runs the named script from 021_Velrebex/host, with the arguments appended to
            // the command line.
            var p = Process.Start(new ProcessStartInfo("bash", Path.Combine(Root, "021_Velrebex", "host", name) + " " + args) { UseShellExecute = false });
            // A script still running after 60 seconds is killed, and the exit code is never read.
            if (!p.WaitForExit(60000)) p.Kill();
        }

        /// <summary>
        /// The constructor also calls Dispose on timeout, so stop.sh can run for a site that never
        /// answered.
        /// </summary>
        public void Dispose() { Script("stop.sh", Run); }

        public object Scalar(string sql, params SqlParameter[] ps)
        {
            using (var cn = new SqlConnection(ConnectionString))
            using (var cmd = new SqlCommand(sql, cn))
            {
                cmd.Parameters.AddRange(ps);
                cn.Open();
                // Returns the first column of the first row, or null when no row comes back.
                return cmd.ExecuteScalar();
            }
        }
    }

    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }

    /// <summary>One visitor of the site: keeps the session cookie, as a phone's browser does.</summary>
    public class Browser
    {
        readonly SiteFixture site;
        readonly CookieContainer cookies = new CookieContainer();
        /// <summary>
        /// Holds the redirect target of the last response, or null when there was none. Follow
        /// reads it.
        /// </summary>
        public string Location;

        public Browser(SiteFixture site) { this.site = site; }

        public string Get(string url) { return Send(url, null, null); }

        /// <summary>
        /// The form string must already be URL-encoded, and Exec builds it that way.
        /// </summary>
        public string Post(string url, string form) { return Send(url, Encoding.UTF8.GetBytes(form), "application/x-www-form-urlencoded; charset=UTF-8"); }

        /// <summary>Exec.aspx, the pages' AJAX endpoint, with the fields given as name, value pairs.</summary>
        public string Exec(string action, params string[] nv)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < nv.Length; i += 2)
                sb.Append(i == 0 ? "" : "&").Append(nv[i]).Append('=').Append(Uri.EscapeDataString(nv[i + 1]));
            return Post("Exec.aspx?Action=" + action, sb.ToString());
        }

        public string Send(string url, byte[] body, string contentType)
        {
            var req = (HttpWebRequest)WebRequest.Create(site.BaseUrl + url);
            req.CookieContainer = cookies;
            // With redirects off, the caller gets the redirecting response itself together with
            // its Location.
            req.AllowAutoRedirect = false;
            // The two-minute timeout leaves room for pages that are compiled on their first
            // request.
            req.Timeout = 120000;
            if (body != null)
            {
                req.Method = "POST";
                req.ContentType = contentType;
                using (var s = req.GetRequestStream()) s.Write(body, 0, body.Length);
            }
            // GetResponse throws WebException on error statuses, so only answers without an error
            // reach this point.
            using (var resp = (HttpWebResponse)req.GetResponse())
            using (var r = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
            {
                Location = resp.Headers["Location"];
                // The body is always decoded as UTF-8, whatever charset the response declares.
                return r.ReadToEnd();
            }
        }

        /// <summary>Follows the site's redirects (to its own pages only) and returns the last page.</summary>
        public string Follow(string url)
        {
            string page = Get(url);
            // Follows at most five redirects, and only site-relative ones that start with "/". The
            // slash is dropped because BaseUrl already ends with one.
            for (int i = 0; i < 5 && Location != null && Location.StartsWith("/"); i++) page = Get(Location.Substring(1));
            return page;
        }

        public void LogIn(string number, string password)
        {
            // A good login answers with digits only, and anything else fails the test. The fields
            // w and h are sent as 400 and 700.
            Assert.Matches("^[0-9]+$", Exec("LOGIN", "ID", number, "PWD", password, "w", "400", "h", "700"));
        }
    }
}
