using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Util;
using Garrevan.PO.Common.Arquivo;
using Garrevan.PO.Common.Email;
using Garrevan.PO.Common.PDF;
using Garrevan.PO.Common.ReTry;
using Garrevan.PO.Common.Threads;
using Garrevan.PO.Infra.WebExchange;
using HtmlAgilityPack;
using Xunit;

namespace Garrevan.PO.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// Wraps the fragment in html and body tags, loads it with HtmlAgilityPack and renders it
        /// as an A4 page in the given orientation; the three flags are passed as false, false and
        /// true.
        /// </summary>
        private static byte[] Pdf(string corpo, PDF.FormatoDocumento formato)
        {
            var html = new HtmlDocument();
            html.LoadHtml("<html><body>" + corpo + "</body></html>");
            return new PDF(PaperKind.A4, formato, false, false, true).HtmlToPDF(html);
        }

        /// <summary>What pdfinfo or pdftotext (poppler-utils) prints for the PDF.</summary>
        private static string Poppler(string programa, byte[] pdf)
        {
            // The PDF goes through a temporary file because both programs take a path. pdftotext
            // is given "-" as its output so the text comes to standard output. Output is read to
            // the end before WaitForExit, so a full pipe cannot block the child process while the
            // test waits on it.
            var arquivo = Path.GetTempFileName();
            File.WriteAllBytes(arquivo, pdf);
            var info = new ProcessStartInfo(programa, arquivo + (programa == "pdftotext" ? " -" : "")) { UseShellExecute = false, RedirectStandardOutput = true };
            using (var p = Process.Start(info))
            {
                var saida = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                File.Delete(arquivo);
                return saida;
            }
        }

        [Fact]
        public void EnviarEmail_ComCopiaEAnexo_EEnviarEmailCopiaOculta_PeloExchange()
        {
            // Each mailbox gets a random suffix, so its folders in the store start empty and
            // counts such as Single stay exact.
            string rem = Ews.Caixa("rem"), para = Ews.Caixa("para"), cc = Ews.Caixa("cc"), oculta = Ews.Caixa("oculta");
            var anexo = Ews.ArquivoTemp("dados");

            // Three sends: a template with a copy and an attachment, a blind-copy send, and a
            // simple send with no copy list.
            new Email().EnviarEmail("Relatório", "Título", "Corpo", new[] { para }, new[] { cc }, rem, rem, "senha",
                Email.TipoEnvioEnum.EnvioTipoTemplate, true, false, "DOM", new[] { anexo });
            new Email().EnviarEmailCopiaOculta("Oculto", "Título", "Corpo", new[] { para }, new[] { oculta }, rem, rem, "senha",
                Email.TipoEnvioEnum.EnvioTipoSimples, false, false, "DOM", null);
            new Email().EnviarEmail("Simples", "Título", "Corpo", new[] { para }, null, rem, rem, "senha",
                Email.TipoEnvioEnum.EnvioTipoSimples, false, false, "DOM", new[] { anexo });
            // The attachment is deleted before any check, so the later content asserts show that
            // sending had already copied its bytes.
            File.Delete(anexo);

            var m = Ews.Item(para, "Relatório");
            Assert.Equal(rem, (string)m.Element("From"));
            Assert.Equal(new[] { cc }, Ews.Enderecos(m, "Cc"));
            Assert.Equal("dados", Ews.Anexo(m, Path.GetFileName(anexo)));
            // Only one of the three sends leaves a copy in the sender's Sent Items, and the first
            // call is the only one that passes true in the argument right after the send type.
            Assert.Single(Ews.Itens(rem, "Sent Items"));
            // The blind-copy message shows no Cc list to its To recipient, yet it reaches the
            // hidden recipient's Inbox.
            Assert.Empty(Ews.Enderecos(Ews.Item(para, "Oculto"), "Cc"));
            Assert.Single(Ews.Itens(oculta, "Inbox"));
            Assert.Equal("dados", Ews.Anexo(Ews.Item(para, "Simples"), Path.GetFileName(anexo)));
        }

        [Fact]
        public void GeraMSG_GravaAMensagemComAnexoNaPastaDaAplicacao()
        {
            var anexo = Ews.ArquivoTemp("carta assinada");
            var titulo = "Carta " + Guid.NewGuid().ToString("N");
            var email = new Email();

            email.GeraMSG(titulo, "<p>Prezado cliente</p>", new[] { "cliente@teste", "outro@teste" }, new[] { "gerente@teste" }, "po@teste", new[] { anexo });

            // GeraMSG writes "<titulo>.msg" into the application's base directory; the random
            // title keeps runs from clashing.
            var arquivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, titulo + ".msg");
            var texto = File.ReadAllText(arquivo);
            File.Delete(arquivo);
            File.Delete(anexo);
            Assert.Contains("To: cliente@teste\r\nCc: gerente@teste\r\nSubject: " + titulo + "\r\n", texto);
            Assert.Contains("<p>Prezado cliente</p>", texto);
            // The attachment part is located by its file name, followed by base64 transfer
            // encoding and then its encoded content.
            Assert.Contains("name=\"" + Path.GetFileName(anexo) + "\"\r\nContent-Transfer-Encoding: base64\r\n\r\nY2FydGEgYXNzaW5hZGE=", texto);
            // A title holding "..\" throws ArgumentException, so a title cannot lead the file
            // outside that directory.
            Assert.Throws<ArgumentException>(() => email.GeraMSG("..\\fora", "x", new[] { "a@teste" }, null, "po@teste", new string[0]));
        }

        [Fact]
        public void EmailValido_SeparaPorVirgulaBarraEPontoEVirgula_ETrocaCerquilhaPorArroba()
        {
            // Commas, slashes and semicolons all separate addresses, and '#' becomes '@', so the
            // input yields four addresses; null input yields null.
            Assert.Equal(new[] { "a@b.com", "c@d.com", "e@f.com", "g@h.com" }, new Email().EmailValido("a#b.com,c@d.com/e@f.com;g@h.com"));
            Assert.Null(new Email().EmailValido(null));
        }

        [Fact]
        public void GerarTabulacao_TabelaNumaLinhaComCabecalhoECelulasCodificadas()
        {
            // The encoder HttpUtility picks anyway; picking it from the configuration makes Mono's System.Web put the
            // web configuration in place of this assembly's .config for the rest of the run.
            HttpEncoder.Current = HttpEncoder.Default;
            var itens = new List<string[]> { new[] { "<Ana & Bia>", "3" } };

            // The row selector returns each string array unchanged. The pattern requires the whole
            // table on one line, since [^\n] and the anchors allow no line breaks, with cell text
            // HTML-encoded: "<Ana & Bia>" becomes "&lt;Ana &amp; Bia&gt;". Exchange's
            // GerarTabulacao must give exactly the same string.
            var tabela = new Email().GerarTabulacao(itens, i => i, "Nome", "Qtd");

            Assert.Matches("^<table [^\n]*>Nome</td><td [^\n]*>Qtd</td></tr><tr><td [^>]*>&lt;Ana &amp; Bia&gt;</td><td [^>]*>3</td></tr></table>$", tabela);
            Assert.Equal(tabela, Exchange.GerarTabulacao(itens, i => i, "Nome", "Qtd"));
        }

        [Fact]
        public void HtmlToPDF_GeraPaginasA4DeitadasComOTexto()
        {
            // The page break should give two pages. Landscape A4 is 842 by 595 points, width
            // first, and pdftotext separates the pages with a form feed (\f).
            var pdf = Pdf("<h1>Report Quinzenal</h1><div style=\"page-break-before:always\">Segunda folha</div>", PDF.FormatoDocumento.Deitado);

            var info = Poppler("pdfinfo", pdf);
            Assert.Matches(@"Pages:\s+2\n", info);
            Assert.Matches(@"Page size:\s+842 x 595 pts \(A4\)", info);
            Assert.Matches(@"Report Quinzenal\s+\fSegunda folha", Poppler("pdftotext", pdf));
        }

        [Fact]
        public void JuntarMultiplosPDFsBinarios_JuntaAsPaginasEmOrdem()
        {
            // A two-page portrait PDF merged with a one-page landscape PDF must give three pages,
            // with the text in input order.
            var juntos = PDF.JuntarMultiplosPDFsBinarios(new List<byte[]>
            {
                Pdf("Primeiro<div style=\"page-break-before:always\">Segundo</div>", PDF.FormatoDocumento.EmPe),
                Pdf("Terceiro", PDF.FormatoDocumento.Deitado)
            });

            Assert.Matches(@"Pages:\s+3\n", Poppler("pdfinfo", juntos));
            Assert.Matches(@"Primeiro\s+\fSegundo\s+\fTerceiro", Poppler("pdftotext", juntos));
        }

        [Fact]
        public void Retry_AcertaNaUltimaTentativa_EDesisteQuandoTodasFalham()
        {
            int vezes = 0;
            // With 3 attempts, the first two calls throw and the third returns "ok", so the
            // function runs exactly 3 times and no error remains. The last argument is passed as 0
            // throughout.
            Assert.Equal("ok", Retry.Try(() => ++vezes < 3 ? throw new InvalidOperationException() : "ok", 3, 0));
            Assert.Equal(3, vezes);
            Assert.False(Retry.HasError());

            // When all 3 attempts throw, Try returns the default, null, and keeps one error per
            // attempt.
            Assert.Null(Retry.Try<string>(() => throw new InvalidOperationException("fora"), 3, 0));
            Assert.Equal(3, Retry.GetAllErrors().Count());

            vezes = 0;
            // TryException with 2 attempts: the first throws, the second returns 7, and the
            // success leaves no recorded error even though the previous call failed.
            Assert.Equal(7, Retry.TryException(() => ++vezes < 2 ? throw new IOException() : 7, 2, 0));
            Assert.False(Retry.HasError());

            // Both attempts fail, so the result is the default 0 and only the two errors of this
            // call remain.
            Assert.Equal(0, Retry.TryException<int>(() => throw new IOException("fora"), 2, 0));
            Assert.Equal(new[] { "fora", "fora" }, Retry.GetAllErrors().Select(e => e.Message));
        }

        [Fact]
        public void ThreadService_ExecutaNoIntervaloAteParar()
        {
            int vezes = 0;
            // Each run increments the counter atomically, and the interval is 50 ms; the loop
            // below waits at most 200 × 50 ms, 10 s, for three runs.
            var servico = new ThreadService { ProcessoExecucao = () => Interlocked.Increment(ref vezes) }
                .IntervaloProcessamento(TimeSpan.FromMilliseconds(50)).Iniciar();
            for (var i = 0; i < 200 && Volatile.Read(ref vezes) < 3; i++) Thread.Sleep(50);

            // The 100 ms after Parar lets a run already started finish. The count taken then must
            // not grow over the next 300 ms, six intervals.
            servico.Parar();
            Thread.Sleep(100);
            var aoParar = Volatile.Read(ref vezes);
            Thread.Sleep(300);

            Assert.True(aoParar >= 3);
            Assert.Equal(aoParar, Volatile.Read(ref vezes));
        }

        [Fact]
        public void ThreadService_PararDuranteAExecucao_NaoRearma_EIniciarRetoma()
        {
            int vezes = 0;
            // rodando signals that the first run has started, and solta holds that run inside its
            // body until the test releases it.
            ManualResetEventSlim rodando = new ManualResetEventSlim(), solta = new ManualResetEventSlim();
            var servico = new ThreadService { ProcessoExecucao = () => { Interlocked.Increment(ref vezes); rodando.Set(); solta.Wait(); } }
                .IntervaloProcessamento(TimeSpan.FromMilliseconds(100)).Iniciar();
            Assert.True(rodando.Wait(10000));

            // Parar is called while a run is blocked. The run is then released, and 500 ms later
            // the count must still be 1, so a stop that arrives during a run keeps it from
            // scheduling another.
            servico.Parar();
            solta.Set();
            Thread.Sleep(500);
            Assert.Equal(1, Volatile.Read(ref vezes));

            // Iniciar after that stop must resume, giving a second run within the same 10 s
            // polling bound.
            servico.Iniciar();
            for (var i = 0; i < 200 && Volatile.Read(ref vezes) < 2; i++) Thread.Sleep(50);
            servico.Parar();
            Assert.True(Volatile.Read(ref vezes) >= 2);
        }

        /// <summary>
        /// Overrides only InputStream, over a MemoryStream of the given bytes; the other members of
        /// HttpPostedFileBase throw NotImplementedException, so the last assert holds only if the
        /// conversion reads nothing but InputStream.
        /// </summary>
        private class Upload : HttpPostedFileBase
        {
            private readonly Stream _conteudo;
            public Upload(byte[] conteudo) { _conteudo = new MemoryStream(conteudo); }
            public override Stream InputStream => _conteudo;
        }

        [Fact]
        public void ManipulacaoArquivo_SalvaBuscaRemoveELeUpload()
        {
            var pasta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "po-arq-" + Guid.NewGuid().ToString("N"))).FullName;
            // The bytes cycle 0 to 255 over 40000 positions, so a dropped, repeated or misplaced
            // chunk changes the content and fails the equality checks.
            var conteudo = Enumerable.Range(0, 40000).Select(i => (byte)i).ToArray();

            Assert.True(ManipulacaoArquivo.SalvarNoDiretorioFisico(pasta, "123_contrato.pdf", conteudo));
            // A name holding "../" is refused with false, and the later empty-folder check shows
            // only the one accepted file was written.
            Assert.False(ManipulacaoArquivo.SalvarNoDiretorioFisico(pasta, "../fora.pdf", conteudo));
            // The file is found by its "123_" prefix among the folder's files; removing the file
            // found leaves the folder empty, and the folder itself is then deleted.
            var achado = ManipulacaoArquivo.BuscaArquivoDiretorio("123_", new DirectoryInfo(pasta).GetFiles());
            Assert.Equal(conteudo, File.ReadAllBytes(Path.Combine(pasta, "123_contrato.pdf")));
            ManipulacaoArquivo.RemoveArquivoDiretorio(achado);
            Assert.Empty(Directory.GetFiles(pasta));
            Directory.Delete(pasta);
            Assert.Equal(conteudo, ManipulacaoArquivo.ConverteArquivoStreamParaBinario(new Upload(conteudo)));
        }
    }
}
