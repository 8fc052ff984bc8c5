// Stand-in for Pechkin and Pechkin.Synchronized, which are not served here. Pechkin wraps the
// wkhtmltopdf engine; this one hands the HTML to Debian's wkhtmltopdf program, with the settings
// mapped to its command-line options, and returns the PDF bytes it writes.
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;

namespace Pechkin
{
    public class GlobalConfig
    {
        internal readonly List<string> Opcoes = new List<string>();

        public GlobalConfig SetPaperSize(PaperKind kind)
        {
            Opcoes.Add("--page-size " + kind);
            return this;
        }

        public GlobalConfig SetPaperOrientation(bool landscape)
        {
            Opcoes.Add("--orientation " + (landscape ? "Landscape" : "Portrait"));
            return this;
        }
    }

    public class ObjectConfig
    {
        internal readonly List<string> Opcoes = new List<string>();

        private ObjectConfig Opcao(bool ligado, string sim, string nao)
        {
            Opcoes.Add(ligado ? sim : nao);
            return this;
        }

        public ObjectConfig SetLoadImages(bool value) { return Opcao(value, "--images", "--no-images"); }
        public ObjectConfig SetPrintBackground(bool value) { return Opcao(value, "--background", "--no-background"); }
        public ObjectConfig SetScreenMediaType(bool value) { return Opcao(value, "--no-print-media-type", "--print-media-type"); }
        public ObjectConfig SetCreateExternalLinks(bool value) { return Opcao(value, "--enable-external-links", "--disable-external-links"); }
        public ObjectConfig SetRunJavascript(bool value) { return Opcao(value, "--enable-javascript", "--disable-javascript"); }
        public ObjectConfig SetAllowLocalContent(bool value) { return Opcao(value, "--enable-local-file-access", "--disable-local-file-access"); }

        public ObjectConfig SetZoomFactor(double value)
        {
            Opcoes.Add("--zoom " + value.ToString(CultureInfo.InvariantCulture));
            return this;
        }
    }
}

namespace Pechkin.Synchronized
{
    public class SynchronizedPechkin
    {
        private static readonly object Trava = new object();
        private readonly GlobalConfig _global;

        public SynchronizedPechkin(GlobalConfig global)
        {
            _global = global ?? new GlobalConfig();
        }

        public byte[] Convert(ObjectConfig objeto, string html)
        {
            var opcoes = new List<string>(_global.Opcoes);
            if (objeto != null) opcoes.AddRange(objeto.Opcoes);
            var entrada = Path.GetTempFileName() + ".html";
            var saida = Path.GetTempFileName() + ".pdf";
            try
            {
                File.WriteAllText(entrada, html, Encoding.UTF8);
                var info = new ProcessStartInfo("wkhtmltopdf", "--quiet " + string.Join(" ", opcoes) + " \"" + entrada + "\" \"" + saida + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardError = true
                };
                if (!info.EnvironmentVariables.ContainsKey("QT_QPA_PLATFORM")) info.EnvironmentVariables["QT_QPA_PLATFORM"] = "offscreen";
                lock (Trava)
                {
                    using (var processo = Process.Start(info))
                    {
                        var erro = processo.StandardError.ReadToEnd();
                        processo.WaitForExit();
                        if (!File.Exists(saida) || new FileInfo(saida).Length == 0) throw new IOException("wkhtmltopdf: " + erro);
                    }
                }
                return File.ReadAllBytes(saida);
            }
            finally
            {
                File.Delete(entrada);
                File.Delete(saida);
            }
        }
    }
}
