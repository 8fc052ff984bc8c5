using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Garrevan.PO.Tests
{
    /// <summary>
    /// Starts the site the way the README does (site.sh), on a fresh database made from the shipped
    /// .sql, and stops it after the tests of the "Site" collection.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public static readonly int Port = int.Parse(Environment.GetEnvironmentVariable("TEST_PORT") ?? "8090");
        public static readonly string Raiz = AcharRaiz();
        public HttpClient Http { get; }
        private readonly Process _site;

        public SiteFixture()
        {
            var info = new ProcessStartInfo("bash", "site.sh") { WorkingDirectory = Raiz, UseShellExecute = false };
            info.EnvironmentVariables["PORT"] = Port.ToString();
            info.EnvironmentVariables["FRESH_DB"] = "1";
            info.EnvironmentVariables["SKIP_BUILD"] = "1";
            _site = Process.Start(info);
            Http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true })
            {
                BaseAddress = new Uri("http://127.0.0.1:" + Port + "/"),
                Timeout = TimeSpan.FromSeconds(120)
            };
            for (var i = 0; i < 120; i++)
            {
                try
                {
                    if (Http.GetAsync("Login/Index").Result.IsSuccessStatusCode) return;
                }
                catch (AggregateException) { }
                Thread.Sleep(1000);
            }
            throw new Exception("O site não respondeu.");
        }

        /// <summary>The anti-forgery token of the form in the page at url, with its cookie kept.</summary>
        public string Token(string url)
        {
            var html = Http.GetStringAsync(url).Result;
            return Regex.Match(html, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
        }

        /// <summary>Posts a form of name/value pairs, as a browser does.</summary>
        public HttpResponseMessage Post(string url, params string[] pares)
        {
            var campos = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
            for (var i = 0; i < pares.Length; i += 2) campos.Add(new System.Collections.Generic.KeyValuePair<string, string>(pares[i], pares[i + 1]));
            return Http.PostAsync(url, new FormUrlEncodedContent(campos)).Result;
        }

        /// <summary>Posts a form with the anti-forgery token of the page at pagina, as that page's form does.</summary>
        public HttpResponseMessage PostComToken(string url, string pagina, params string[] pares)
        {
            return Post(url, new[] { "__RequestVerificationToken", Token(pagina) }.Concat(pares).ToArray());
        }

        /// <summary>Runs one SQL statement against the site's database and returns what sqlite3 prints.</summary>
        public static string Sql(string sql)
        {
            var info = new ProcessStartInfo("sqlite3", "\"" + Path.Combine(Raiz, "001_GarrevanPOUIMVC", "App_Data", "PortalOperacoes.db") + "\"")
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            };
            using (var p = Process.Start(info))
            {
                p.StandardInput.WriteLine(sql);
                p.StandardInput.Close();
                var saida = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                return saida;
            }
        }

        private static string AcharRaiz()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "site.sh"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public void Dispose()
        {
            var info = new ProcessStartInfo("bash", "site.sh stop") { WorkingDirectory = Raiz, UseShellExecute = false };
            info.EnvironmentVariables["PORT"] = Port.ToString();
            Process.Start(info).WaitForExit();
            _site.WaitForExit(10000);
        }
    }

    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }
}
