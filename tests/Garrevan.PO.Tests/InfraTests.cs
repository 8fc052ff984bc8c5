using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Garrevan.PO.Infra.WebExchange;
using Microsoft.Exchange.WebServices.Data;
using Xunit;

namespace Garrevan.PO.Tests
{
    /// <summary>The Exchange stand-in's mailbox store: EWS_STORE (test.runsettings), else its default.</summary>
    internal static class Ews
    {
        /// <summary>
        /// A relative EWS_STORE is taken from the application's base directory; an absolute one is
        /// used as it is, because Path.Combine returns a rooted second path unchanged.
        /// </summary>
        public static string Raiz => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            Environment.GetEnvironmentVariable("EWS_STORE") ?? Path.Combine(Path.GetTempPath(), "ews-store")));

        public static string Caixa(string nome) => nome + "-" + Guid.NewGuid().ToString("N").Substring(0, 10) + "@teste";

        /// <summary>
        /// Uses the mailbox itself as the user name, with the password "x".
        /// </summary>
        public static Exchange Servico(string caixa) => Exchange.getExchangePadrao(caixa, new NetworkCredential(caixa, "x"));

        public static XElement[] Itens(string caixa, string pasta)
        {
            var dir = Path.Combine(Raiz, caixa, pasta);
            // A folder that does not exist gives an empty array, so counts such as Assert.Single
            // also work for mailboxes that never received anything.
            return Directory.Exists(dir) ? Directory.GetFiles(dir, "*.xml").Select(XElement.Load).ToArray() : new XElement[0];
        }

        /// <summary>
        /// Single throws when no Inbox item, or more than one, has that subject; fresh mailboxes
        /// and distinct subjects keep it exact.
        /// </summary>
        public static XElement Item(string caixa, string assunto) => Itens(caixa, "Inbox").Single(i => (string)i.Element("Subject") == assunto);

        /// <summary>
        /// Returns the text of each child of the named list element, such as Cc; an item without
        /// that element throws NullReferenceException.
        /// </summary>
        public static string[] Enderecos(XElement item, string lista) => item.Element(lista).Elements().Select(a => a.Value).ToArray();

        /// <summary>
        /// The stored attachment content is Base64; it is decoded and read as UTF-8 text, and
        /// Single throws if the name is missing or repeated.
        /// </summary>
        public static string Anexo(XElement item, string nome) => Encoding.UTF8.GetString(Convert.FromBase64String(
            item.Element("Attachments").Elements().Single(a => (string)a.Attribute("Name") == nome).Value));

        public static string ArquivoTemp(string conteudo)
        {
            var caminho = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(caminho, conteudo);
            return caminho;
        }
    }

    public class InfraTests
    {
        [Fact]
        public void GetExchangePadrao_EmParalelo_UmaInstanciaPorCaixa()
        {
            // 2000 new mailboxes; obtidas[t, i] keeps what worker t got for mailbox i.
            var caixas = Enumerable.Range(0, 2000).Select(i => Ews.Caixa("par")).ToArray();
            var obtidas = new Exchange[4, caixas.Length];

            // Four workers ask for the same new mailboxes in the same order, so they meet on each one.
            Parallel.For(0, 4, t => { for (var i = 0; i < caixas.Length; i++) obtidas[t, i] = Exchange.getExchangePadrao(caixas[i]); });

            // Every worker must hold the very instance a later call returns, so no racing call
            // created a second instance for any mailbox.
            for (var i = 0; i < caixas.Length; i++)
                for (var t = 0; t < 4; t++) Assert.Same(Exchange.getExchangePadrao(caixas[i]), obtidas[t, i]);
        }

        [Fact]
        public void EmailTemplate1_EntregaTituloLogoCopiasRespostaImportanciaEAnexo()
        {
            string de = Ews.Caixa("de"), para = Ews.Caixa("para"), cc = Ews.Caixa("cc"), cco = Ews.Caixa("cco"), resp = Ews.Caixa("resp");
            var anexo = Ews.ArquivoTemp("planilha");
            var ex = Ews.Servico(de);

            ex.CriarMensagemEnvioTemplate().Assunto("Aviso").Titulo("Título do aviso").Corpo("linha 1" + Environment.NewLine + "linha 2")
                .Para(para).ComCopia(cc).ComCopiaOculta(cco).ResponderPara(resp).NoReply(true).Importante(true)
                .CopiarPastaEnviada(true).Anexar(anexo).Enviar();
            File.Delete(anexo);

            var m = Ews.Item(para, "Aviso");
            var corpo = (string)m.Element("Body");
            Assert.Equal(de, (string)m.Element("From"));
            Assert.Contains("Título do aviso", corpo);
            // A line break in the body is turned into "<br />".
            Assert.Contains("linha 1<br />linha 2", corpo);
            // The logo is taken as the only attachment with a non-empty ContentId, and the body
            // must refer to it with a "cid:" source.
            var logo = m.Element("Attachments").Elements().Single(a => (string)a.Attribute("ContentId") != "");
            Assert.Contains("src=\"cid:" + (string)logo.Attribute("ContentId") + "\"", corpo);
            Assert.Equal("planilha", Ews.Anexo(m, Path.GetFileName(anexo)));
            Assert.Equal(new[] { cc }, Ews.Enderecos(m, "Cc"));
            // The reply-to list expected is the copy, the recipient and the reply address, in that
            // order.
            Assert.Equal(new[] { cc, para, resp }, Ews.Enderecos(m, "ReplyTo"));
            Assert.Equal("High", (string)m.Element("Importance"));
            Assert.Single(Ews.Itens(cco, "Inbox"));
            Assert.Single(Ews.Itens(de, "Sent Items"));

            // EnviarEmailTemplate1 reports success with this exact text; this call passes false in
            // the argument whose true value in the third send adds a second Sent Items copy.
            Assert.Equal("MENSAGEM ENVIADA COM SUCESSO!", ex.EnviarEmailTemplate1("Segundo", "T", "C", new[] { para }, null, null, false, false));
            // Without Importante the message is stored with Normal importance.
            Assert.Equal("Normal", (string)Ews.Item(para, "Segundo").Element("Importance"));
            Assert.Single(Ews.Itens(de, "Sent Items"));
            Assert.Equal("MENSAGEM ENVIADA COM SUCESSO!", ex.EnviarEmailTemplate1("Terceiro", "T", "C", new[] { para }, null, null, true, false));
            Assert.Equal(2, Ews.Itens(de, "Sent Items").Length);
        }

        [Fact]
        public void Compromisso_ConvidaComAnexo_ECancelarAvisaOsConvidados()
        {
            string org = Ews.Caixa("org"), obrigatorio = Ews.Caixa("obr"), opcional = Ews.Caixa("opc");
            var inicio = new DateTime(2030, 5, 6, 14, 0, 0);

            var compromisso = Ews.Servico(org).CriarEnvioCompromisso().Assunto("Comitê").Corpo("Pauta").Inicio(inicio).Fim(inicio.AddHours(1))
                .Local("Sala 3").ConvidadosObrigatorios(obrigatorio).ConvidadosOpcionais(opcional)
                .Anexar("pauta.txt", Encoding.UTF8.GetBytes("itens")).Enviar();

            // The organizer's calendar holds exactly one item, whose Id is the one Enviar returned
            // and whose start round-trips unchanged.
            var agenda = Ews.Itens(org, "Calendar").Single();
            Assert.Equal(compromisso.Id, (string)agenda.Attribute("Id"));
            Assert.Equal(inicio, (DateTime)agenda.Element("Start"));
            // Only the optional attendee is in OptionalAttendees, while the required attendee's
            // invitation carries the attachment.
            Assert.Equal(new[] { opcional }, Ews.Enderecos(agenda, "OptionalAttendees"));
            Assert.Equal("itens", Ews.Anexo(Ews.Item(obrigatorio, "Comitê"), "pauta.txt"));

            // The body set before Cancelar becomes the cancellation text: the calendar item is
            // marked cancelled, and each attendee gets "Canceled: " plus the subject with that
            // body.
            compromisso.Corpo("Adiado").Cancelar();

            Assert.True((bool)Ews.Itens(org, "Calendar").Single().Element("IsCancelled"));
            foreach (var convidado in new[] { obrigatorio, opcional })
                Assert.Equal("Adiado", (string)Ews.Item(convidado, "Canceled: Comitê").Element("Body"));
        }

        [Fact]
        public void ListarEmails_MoverParaSubpasta_EBaixarComoXeml()
        {
            string de = Ews.Caixa("de"), dono = Ews.Caixa("caixa");
            Ews.Servico(de).EnviarEmailTemplate1("Re: Fatura #12", "T", "C", new[] { dono }, null, null, false, false);
            // The store is plain folders, so the target subfolder is created on disk before the
            // move.
            Directory.CreateDirectory(Path.Combine(Ews.Raiz, dono, "Inbox", "Clientes", "2030"));
            var ex = Ews.Servico(de); // another account, reading and moving in the mailbox dono

            // Without a folder, ListarEmails reads the Inbox; the move takes a subfolder path with
            // '/' separators, after which the Inbox is empty.
            var email = ex.ListarEmails(dono).Single();
            ex.MoverEmail(email, dono, WellKnownFolderName.Inbox, "Clientes/2030");
            Assert.Empty(ex.ListarEmails(dono));
            var movido = ex.ListarEmails(dono, WellKnownFolderName.Inbox, "Clientes/2030").Single();
            var pasta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "po-xeml-" + Guid.NewGuid().ToString("N"))).FullName;
            ex.BaixarEmail(movido, pasta);

            var arquivo = Directory.GetFiles(pasta).Single();
            var mime = File.ReadAllText(arquivo);
            Directory.Delete(pasta, true);
            // The file name is 8 digits, '_', 4 digits, '-', the sender, '-', then the subject
            // with its punctuation changed: "Re: Fatura #12" becomes "Re_Fatura_12", plus the
            // ".xeml" extension.
            Assert.Matches(@"^\d{8}_\d{4}-" + de + @"-Re_Fatura_12\.xeml$", Path.GetFileName(arquivo));
            Assert.Contains("Subject: Re: Fatura #12\r\n", mime);
            // Without a folder, MoverEmail moves the message back to the Inbox, which then lists
            // it again.
            ex.MoverEmail(movido, dono);
            Assert.Single(ex.ListarEmails(dono));
        }
    }
}
