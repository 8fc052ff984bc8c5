using System;
using System.Diagnostics;
using System.IO;
using SimpleInjector;
using SimpleInjector.Lifestyles;

namespace Garrevan.PO.Tests
{
    /// <summary>
    /// In-process tests: a fresh database made from the shipped .sql in a folder of its own, and the
    /// container the IoC part builds (thread-scoped here, as the site's hybrid lifestyle does outside
    /// a web request). Each test opens its own scope with Escopo().
    /// </summary>
    public class BancoFixture : IDisposable
    {
        public Container Container { get; } = new Container();
        public string Pasta { get; } = Path.Combine(Path.GetTempPath(), "po-banco-" + Guid.NewGuid().ToString("N"));

        public BancoFixture()
        {
            Directory.CreateDirectory(Pasta);
            var sql = Path.Combine(SiteFixture.Raiz, "001_GarrevanPOUIMVC", "App_Data", "PortalOperacoes.sql");
            var info = new ProcessStartInfo("sqlite3", "\"" + Path.Combine(Pasta, "PortalOperacoes.db") + "\"")
            {
                UseShellExecute = false, RedirectStandardInput = true
            };
            using (var p = Process.Start(info))
            {
                p.StandardInput.Write(File.ReadAllText(sql));
                p.StandardInput.Close();
                p.WaitForExit();
            }
            AppDomain.CurrentDomain.SetData("DataDirectory", Pasta);
            Container.Options.DefaultScopedLifestyle = new ThreadScopedLifestyle();
            IoC.Bootstraper.Register(Container);
        }

        public Scope Escopo()
        {
            return ThreadScopedLifestyle.BeginScope(Container);
        }

        public void Dispose()
        {
            Container.Dispose();
        }
    }
}
