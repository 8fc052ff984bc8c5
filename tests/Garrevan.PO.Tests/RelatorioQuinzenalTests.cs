using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Garrevan.PO.Application.AppServices;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using Xunit;

namespace Garrevan.PO.Tests
{
    /// <summary>
    /// The fortnightly report (ProcessaEnvioRelatorio) sent through the SMTP stand-in (stubs/smtp/servidor.py).
    /// The call runs in a process of its own under faketime (Relatorio.Main), so that its date can be set.
    /// Also the lookup of one questionnaire (BuscarQuestionarioPorID) on the questionnaires made here.
    /// </summary>
    public class RelatorioQuinzenalTests : IClassFixture<BancoFixture>
    {
        private readonly BancoFixture _banco;

        public RelatorioQuinzenalTests(BancoFixture banco)
        {
            _banco = banco;
        }

        [Fact]
        public void Dia15_EnviaUmaMensagemComUmaLinhaPorQuestionarioNaoExcluido()
        {
            var vivos = new[] { Questionario(1, false), Questionario(2, false) };
            var excluido = Questionario(1, true);
            int abertos;
            using (_banco.Escopo())
                abertos = _banco.Container.GetInstance<IQuestionarioEstrategistaAppService>().GetByFilter(q => q.DataExclusao == null).Count();
            using (var smtp = new ServidorSmtp())
            {
                Assert.True(Chamar(15, smtp));
                var mensagem = Assert.Single(smtp.Mensagens());
                Assert.Equal("Relatório Quinzenal", mensagem.Assunto);
                Assert.Equal(new[] { "carlos.souza@example.com", "joana.pereira@example.com" }, mensagem.Copias.Split(',').Select(c => c.Trim()).OrderBy(c => c));
                var corpo = mensagem.Corpo;
                Assert.Equal(abertos, Regex.Matches(corpo, "<tr >").Count);
                foreach (var nome in vivos) Assert.Single(Regex.Matches(corpo, "<td>" + nome + "</td><td>[^<]*</td><td>").Cast<Match>());
                Assert.Contains("<td>20/01/2027 16:45</td>", corpo);
                Assert.DoesNotContain(excluido, corpo);
            }
        }

        [Fact]
        public void ForaDoDia15OuSemServidor_NadaEnviaERetornaFalse()
        {
            Questionario(1, false);
            var smtp = new ServidorSmtp();
            using (smtp)
            {
                Assert.False(Chamar(14, smtp));
                Assert.Empty(smtp.Mensagens());
            }
            Assert.False(Chamar(15, smtp));
        }

        [Fact]
        public void BuscarQuestionarioPorID_SemUsuarioDePriorizacao_EIdDesconhecido()
        {
            var nome = Questionario(1, false);
            using (_banco.Escopo())
            {
                var servico = (QuestionarioEstrategistaAppService)_banco.Container.GetInstance<IQuestionarioEstrategistaAppService>();
                var dto = servico.BuscarQuestionarioPorID(servico.GetByFilter(q => q.NomeQuestionario == nome).Single().IdQuestionarioEstrategista);

                Assert.Equal(nome, dto.NomeQuestionario);
                Assert.Equal("Joana Pereira", dto.NomeUsuarioCriacao);
                Assert.Null(dto.NomeUsuarioPriorizacao);
                Assert.Null(servico.BuscarQuestionarioPorID(-1));
            }
        }

        private string Questionario(int criador, bool excluido)
        {
            var nome = "Relatorio-" + Guid.NewGuid().ToString("N").Substring(0, 12);
            using (_banco.Escopo())
                _banco.Container.GetInstance<IQuestionarioEstrategistaAppService>().Add(new QuestionarioEstrategista
                {
                    NomeQuestionario = nome, Descricao = "Teste do relatório", Prioridade = 1, IdCarteira = 1, IdAssunto = 1,
                    IdQuestionarioRisco = 1, IdQuestionarioEtapa = 5, IdResponsavelParametrizacao = 1, IdResponsavelHomologacao = 2,
                    IdResponsavelImplantacao = 2, IdUsuarioCriacao = criador, DataAbertura = DateTime.Now,
                    DataImplantacao = new DateTime(2027, 1, 20, 16, 45, 0),
                    DataExclusao = excluido ? DateTime.Now : (DateTime?)null, IdUsuarioExclusao = excluido ? 1 : (int?)null
                });
            return nome;
        }

        /// <summary>Runs the call under faketime on that day of next month (the stand-in's certificate is valid from today).</summary>
        private bool Chamar(int dia, ServidorSmtp smtp)
        {
            var mes = DateTime.Today.AddMonths(1);
            var data = new DateTime(mes.Year, mes.Month, dia, 12, 0, 0);
            var info = new ProcessStartInfo("faketime", "\"" + data.ToString("yyyy-MM-dd HH:mm:ss") + "\" mono \""
                + typeof(RelatorioQuinzenalTests).Assembly.Location + "\" \"" + _banco.Pasta + "\" " + smtp.Porta)
            { UseShellExecute = false, RedirectStandardOutput = true };
            info.EnvironmentVariables["HOME"] = smtp.Pasta;
            info.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            using (var p = Process.Start(info))
            {
                var saida = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                return bool.Parse(saida.Split('\n').Last());
            }
        }
    }

    /// <summary>
    /// The program of this assembly: the call in a process of its own, for faketime to set its date (see Chamar).
    /// Args: the database folder and the stand-in's port. The default domain runs it again in a domain whose
    /// configuration is App.config with that SmtpPort (Mono's appSettings are read-only). Prints what
    /// ProcessaEnvioRelatorio returns.
    /// </summary>
    public static class Relatorio
    {
        public static void Main(string[] args)
        {
            if (AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                var eu = typeof(Relatorio).Assembly.Location;
                var config = Path.Combine(args[0], "relatorio-" + args[1] + ".config");
                File.WriteAllText(config, Regex.Replace(File.ReadAllText(eu + ".config"), "(key=\"SmtpPort\" value=\")\\d+", "${1}" + args[1]));
                AppDomain.CreateDomain("relatorio", null, new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(eu), ConfigurationFile = config })
                    .ExecuteAssembly(eu, args);
                return;
            }
            AppDomain.CurrentDomain.SetData("DataDirectory", args[0]);
            var container = new Container();
            container.Options.DefaultScopedLifestyle = new ThreadScopedLifestyle();
            IoC.Bootstraper.Register(container);
            using (ThreadScopedLifestyle.BeginScope(container))
                Console.WriteLine(container.GetInstance<IQuestionarioEstrategistaAppService>().ProcessaEnvioRelatorio());
        }
    }

    /// <summary>
    /// stubs/smtp/servidor.py on a free port of 127.0.0.1, keeping messages in a folder of its own; its certificate
    /// is trusted by Mono for processes whose HOME is that folder (cert-sync --user).
    /// </summary>
    public class ServidorSmtp : IDisposable
    {
        public string Pasta { get; } = Path.Combine(Path.GetTempPath(), "po-smtp-" + Guid.NewGuid().ToString("N"));
        public int Porta { get; }
        private readonly Process _servidor;

        public ServidorSmtp()
        {
            var livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            Porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            _servidor = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "\"" + Path.Combine(SiteFixture.Raiz, "stubs", "smtp", "servidor.py") + "\" \"" + Pasta + "\" " + Porta) { UseShellExecute = false });
            for (var i = 0; i < 100 && !Escuta(); i++) Thread.Sleep(200);
            var confia = new ProcessStartInfo("cert-sync", "--quiet --user \"" + Path.Combine(Pasta, "cert.pem") + "\"") { UseShellExecute = false };
            confia.EnvironmentVariables["HOME"] = Pasta;
            confia.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            Process.Start(confia).WaitForExit();
        }

        private bool Escuta()
        {
            try { using (new TcpClient("127.0.0.1", Porta)) return true; }
            catch (SocketException) { return false; }
        }

        /// <summary>The messages received: the subject (its =?utf-8?Q? word decoded), the Cc header and the HTML body (base64, as Mono sends it).</summary>
        public (string Assunto, string Copias, string Corpo)[] Mensagens()
        {
            return Directory.GetFiles(Pasta, "*.eml").Select(File.ReadAllText).Select(eml => (
                Uri.UnescapeDataString(Regex.Match(eml, @"^Subject: =\?utf-8\?Q\?(.*)\?=\r$", RegexOptions.Multiline).Groups[1].Value.Replace('=', '%')),
                Regex.Match(eml, @"^Cc: (.*)\r$", RegexOptions.Multiline).Groups[1].Value,
                Encoding.UTF8.GetString(Convert.FromBase64String(eml.Substring(eml.IndexOf("\r\n\r\n") + 4))))).ToArray();
        }

        public void Dispose()
        {
            if (!_servidor.HasExited) _servidor.Kill();
            _servidor.WaitForExit();
        }
    }
}
