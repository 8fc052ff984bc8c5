/*
 * Wraps an Exchange Web Services connection to send templated HTML mail, create and cancel meeting
 * requests, list and move messages by folder path, and save a message's MIME content to disk. A
 * static cache, guarded by a lock, hands out one Exchange per mailbox string, each built against
 * the fixed server URL with the local time zone. Mail flows from the fluent ExchangeMail builder
 * or the EnviarEmailTemplate1 overload chain into the one full overload that builds the
 * EmailMessage, then into EnviarEmail, which retries failed requests. Certificate and TLS settings
 * are written to ServicePointManager, so they apply to the whole process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Net;
using Microsoft.Exchange.WebServices.Data;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.IO;
namespace Garrevan.PO.Infra.WebExchange
{
    public class Exchange
    {
        /// <summary>
        /// Cache of one Exchange per mailbox string, shared by every caller in the process and
        /// never emptied. Read and filled only under TravaLstExchange.
        /// </summary>
        private static Dictionary<String, Exchange> LstExchange { get; set; }
        private static readonly object TravaLstExchange = new object();
        /// <summary>
        /// Passes no credential, so the credential given by the first call for this mailbox string,
        /// if any, stays in effect.
        /// </summary>
        public static  Exchange getExchangePadrao(String CaixaAnalisar)
        {
            return getExchangePadrao(CaixaAnalisar, null);
        }
        /// <summary>
        /// Takes effect only when it is the first call for this mailbox string; if an entry already
        /// exists, nc is ignored and the cached instance keeps its original credential.
        /// </summary>
        public static void IniciarCaixaComCredencial (String CaixaAnalisar, NetworkCredential nc)
        {
            getExchangePadrao(CaixaAnalisar, nc);
        }
        /// <summary>
        /// Keys are compared exactly, so " a@x" and "a@x" get separate instances. A null string
        /// makes ContainsKey throw ArgumentNullException. The lock covers the check and the insert,
        /// so two threads asking for the same new key build only one instance.
        /// </summary>
        public static Exchange getExchangePadrao(String CaixaAnalisar, NetworkCredential nc)
        {
            lock (TravaLstExchange)
            {
                if (LstExchange == null)
                {
                    LstExchange = new Dictionary<String, Exchange>();
                }

                if (!LstExchange.ContainsKey(CaixaAnalisar))
                {
                    // A blank or whitespace-only string passes null as the mailbox, so the
                    // instance has no MbAnalisar and sends set no explicit From. Any other string
                    // is used untrimmed.
                    LstExchange.Add(CaixaAnalisar, new Exchange(nc, CaixaAnalisar.Trim().Length > 0 ? CaixaAnalisar : null, EnderecoPadraoGARREVAN, System.TimeZoneInfo.Local));
                }

                return LstExchange[CaixaAnalisar];
            }
        }
        #region PROPRIEDADES DE AMBIENTE
        /// <summary>
        /// Set only when the constructor gets a non-empty mailbox string; ExchangeMail and the
        /// shorter EnviarEmailTemplate1 overload read its Address as the default sender.
        /// </summary>
        internal Mailbox MbAnalisar { get; set; }
        /// <summary>
        /// Holds the mailbox string passed to the constructor, not the server URL; stays empty when
        /// no mailbox was given.
        /// </summary>
        public String _Endereco = String.Empty;
        private ExchangeService _Servico { get; set; }
        private ExchangeService Servico { get { return _Servico; } set { _Servico = value; } }
        public static string EnderecoPadraoGARREVAN { get { return "https://mail.corp.example/ews/exchange.asmx"; } }
        #endregion
        #region INICIALIZAÇÃO
        /// <summary>
        /// Accepts a server certificate only when SslPolicyErrors reports no error.
        /// </summary>
        private static bool ValidarCertificado(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert,
System.Security.Cryptography.X509Certificates.X509Chain chain,
System.Net.Security.SslPolicyErrors error)
        {
            return error == System.Net.Security.SslPolicyErrors.None;
        }
        private NetworkCredential Credencial;
        public String Endereco { get { return this._Endereco; } internal set { this._Endereco = value; } }
        private TimeZoneInfo Zone;
        private void InicializarServico(String Endereco, TimeZoneInfo Zone)
        {
            this.Zone = Zone;
            // Installed only when no callback is registered yet, so a handler already set
            // elsewhere in the process is left in place.
            if (ServicePointManager.ServerCertificateValidationCallback == null)
            {
                ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(ValidarCertificado);
                

            }
            // The time zone given here is the one the service uses to convert DateTime values,
            // such as appointment start and end.
            Servico = new ExchangeService(ExchangeVersion.Exchange2010_SP1, Zone);
            Servico.Url = new Uri(Endereco);
        }
        private void ConfigurarCredencial(NetworkCredential Credencial)
        {
            
            this.Credencial = Credencial;
            // Servico must already exist, which is why the constructor calls InicializarServico
            // before this.
            this.Servico.Credentials = Credencial;
        }
        public Exchange(NetworkCredential CredencialLogin, string CaixaAnalisar, String Endereco, TimeZoneInfo Zone)
        {
            this.InicializarServico(Endereco, Zone);
            if (CredencialLogin != null)
            {
                this.ConfigurarCredencial(CredencialLogin);
            }

            // With no mailbox, Endereco stays empty and MbAnalisar stays null; ListarEmails and
            // MoverEmail then need Caixa to target a mailbox other than the service's default.
            if (String.IsNullOrEmpty(CaixaAnalisar)) return;
            this.Endereco = CaixaAnalisar;
            this.MbAnalisar = new Mailbox(CaixaAnalisar);
        }
        /// <summary>
        /// Connects to the given server URL with no credential and no mailbox, using the local time
        /// zone.
        /// </summary>
        public Exchange(String Endereco) : this(null, String.Empty, Endereco, TimeZoneInfo.Local) { }
        #endregion
        #region ENVIO DE EMAIL
        /// <summary>
        /// The builder captures this instance and its mailbox address as the sender.
        /// </summary>
        public ExchangeTemplateMailMessage CriarMensagemEnvioTemplate() { return new ExchangeTemplateMailMessage(this); }
        private String EnviarEmail(EmailMessage MensagemEnviar, bool CopiarPastaEnviada, bool CarregarComprovacao)
        {
            // Both settings are process-wide and are reset on every send, replacing any callback
            // installed earlier.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            // Only ServiceRequestException is retried, every 5 seconds. Trace: failures raise
            // tentativas 0→1→…→6, and the seventh failure sees 6 > 5 and rethrows, so there are at
            // most seven attempts and six waits.
            Int32 tentativas = 0;
            String resultado = String.Empty;
            while (true)
            {
                try
                {

                    if (CopiarPastaEnviada)
                    {
                        MensagemEnviar.SendAndSaveCopy();
                        resultado = "MENSAGEM ENVIADA COM SUCESSO!";
                        break;
                    }
                    MensagemEnviar.Send();
                    resultado = "MENSAGEM ENVIADA COM SUCESSO!";

                }
                catch (ServiceRequestException ex)
                {
                    // A message containing 401 is treated as a login failure and rethrown at once,
                    // without waiting.
                    if (ex.Message.Contains("401")) throw;
                    if (tentativas > 5) throw;
                    tentativas++;
                    Thread.Sleep(TimeSpan.FromSeconds(5));
                    continue;

                }
                // Reached after a plain Send; the SendAndSaveCopy branch leaves the loop on its
                // own.
                break;
            }

            // The only value ever returned is the success text; every failure ends in an
            // exception.
            return resultado;

        
        }

        /// <summary>
        /// Selecao maps each item to one row of cell texts; row length is not checked against
        /// Colunas.
        /// </summary>
        public static String GerarTabulacao<T>(IList<T> Itens, Func<T, String[]> Selecao, params String[] Colunas)
        {
            return GerarTabulacao(Itens.Select(Selecao).ToArray(), Colunas);
        }

        /// <summary>
        /// Builds an inline HTML table: one bold header row from Colunas, then one row per entry of
        /// Dados, with every cell HTML-encoded. Rows may differ in length and are not padded.
        /// Example: Colunas "A","B" with two rows gives three tr elements of two cells each.
        /// </summary>
        public static String GerarTabulacao(String[][] Dados, params String[] Colunas)
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine("<table border=\"1\" cellspacing=\"0\" bordercolor=\"#EA7125\" style=\"width: 100%; border-collapse: collapse;font-family:Verdana;font-size:xx-small;\">");
            sb.AppendLine("<tr style=\"background-color: #F17721;color:#000000;\">");
            foreach (var col in Colunas) sb.AppendLine("<td style=\"height:5px;text-align:center;font-weight:bold;color:#FFFFFF;\">" + HttpUtility.HtmlEncode(col) + "</td>");
            sb.AppendLine("</tr>");
            Int32 l = 0;
            foreach (var item in Dados)
            {
                l++;
                sb.AppendLine("<tr>");

                foreach (var col in item)
                {
                    
                    sb.AppendLine("<td style=\"height:5px;padding-right:10px;padding-left:5px;\">" + HttpUtility.HtmlEncode(col) + "</td>");
                }
                sb.AppendLine("</tr>");
            }
            // Removing Environment.NewLine joins the markup into one line; HtmlEncode leaves line
            // breaks as they are, so breaks inside cell values are removed too.
            sb.AppendLine("</table>").Replace(Environment.NewLine, "");
            return sb.ToString();
        }
        #region Template1
        /// <summary>
        /// Uses the instance's mailbox address as the sender, or none when it has no mailbox.
        /// </summary>
        public  String EnviarEmailTemplate1(String Assunto, String Titulo, String Corpo, String[] Para, string[] CC, string[] CCO, bool CopiarPastaEnviada, bool NoReply, String[] ReplyTo, Boolean Importante, params String[] Anexos)
        {
            return (this.EnviarEmailTemplate1(MbAnalisar == null || String.IsNullOrEmpty(MbAnalisar.Address) ? String.Empty : MbAnalisar.Address, Assunto, Titulo, Corpo, Para, CC, CCO, CopiarPastaEnviada, NoReply, ReplyTo, Importante, Anexos));
        }
        public  String EnviarEmailTemplate1(String Assunto, String Titulo, String Corpo, String[] Para, string[] CC, string[] CCO, bool CopiarPastaEnviada, bool NoReply, String[] ReplyTo, params String[] Anexos)
        {
            return (this.EnviarEmailTemplate1(Assunto, Titulo, Corpo, Para, CC, CCO, CopiarPastaEnviada, NoReply, ReplyTo, false, Anexos));
        }
        public  String EnviarEmailTemplate1(String Assunto, String Titulo, String Corpo, String[] Para, string[] CC, string[] CCO, bool CopiarPastaEnviada, bool NoReply, params String[] Anexos)
        {
            return (this.EnviarEmailTemplate1(Assunto, Titulo, Corpo, Para, CC, CCO, CopiarPastaEnviada, NoReply, null, Anexos));
        }
        /// <summary>
        /// The full overload that every other EnviarEmailTemplate1 overload reaches. An empty
        /// emailDe leaves From unset.
        /// </summary>
        public String EnviarEmailTemplate1(String emailDe, String Assunto, String Titulo, String Corpo, String[] Para, string[] CC, string[] CCO, bool CopiarPastaEnviada, bool NoReply, String[] ReplyTo, Boolean Importante, Boolean RetornarComprovacao, string Assinatura, String[] Anexos)
        {
            // Only a null recipient list is rejected here; an empty array gets past this check.
            if (Para == null) throw new ArgumentException("Não é possível enviar o email para ninguém");
            try
            {
                EmailMessage msg = new EmailMessage(Servico);
                if (!String.IsNullOrEmpty(emailDe)) msg.From = new EmailAddress(emailDe.Trim());
                // Body line breaks become <br /> before the body is placed into the shared
                // template's #TITULO#, #CORPO# and #ASSINATURA# markers; the title and signature
                // are inserted unchanged.
                Corpo = Garrevan.PO.Infra.WebExchange.TemplateEmail.Template1.Replace("#TITULO#",Titulo).Replace("#CORPO#", Corpo.Replace(Environment.NewLine, "<br />")).Replace("#ASSINATURA#", Assinatura);

                // Importante raises importance to High and also marks sensitivity Confidential.
                if (Importante)
                {
                    msg.Importance = Importance.High;
                    msg.Sensitivity = Sensitivity.Confidential;
                }

                
                msg.Subject = Assunto;
                msg.Body = new MessageBody(BodyType.HTML, Corpo);
                foreach (string p in Para) msg.ToRecipients.Add(p.Trim());



                // The finished body is checked for one content ID. When found, one image resource
                // is embedded as an inline PNG under that ID; otherwise the other image is
                // embedded under its own ID, so HTML that refers to the matching content ID can
                // show the image.
                if (Corpo.Contains("AMLv2420811042604163857753959440"))
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        
                        Garrevan.PO.Infra.WebExchange.Properties.Resources.Template2_garrevan.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

                        FileAttachment fileAttachment = msg.Attachments.AddFileAttachment("AMLv2420811042604163857753959440@SCWT298CTO", ms.ToArray());
                        fileAttachment.ContentId = "AMLv2420811042604163857753959440@SCWT298CTO";
                        fileAttachment.ContentType = "image/png";

                        
                    }
                }
                else
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        Garrevan.PO.Infra.WebExchange.Properties.Resources.Template1_garrevan.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

                        FileAttachment fileAttachment = msg.Attachments.AddFileAttachment("AMLv2420811042604163857763898532@SCWT298CTO", ms.ToArray());
                        fileAttachment.ContentId = "AMLv2420811042604163857763898532@SCWT298CTO";
                        fileAttachment.ContentType = "image/png";
                    }
                }
                    



                    
                if (CC != null) foreach (string c in CC) msg.CcRecipients.Add(c.Trim());
                if (CCO != null) foreach (string co in CCO) msg.BccRecipients.Add(co.Trim());
                // Runs after CC and To are filled, so replies go to the current CC and To
                // recipients; BCC recipients are not added.
                if (NoReply)
                {
                    msg.ReplyTo.AddRange(msg.CcRecipients);
                    msg.ReplyTo.AddRange(msg.ToRecipients);
                }
                // Explicit reply addresses are appended after any added by NoReply.
                if (ReplyTo != null) foreach (string r in ReplyTo) msg.ReplyTo.Add(r.Trim());
                // Each entry is a file path read from disk by AddFileAttachment.
                if (Anexos != null) foreach (string a in Anexos) msg.Attachments.AddFileAttachment(a);

                // CopiarPastaEnviada picks SendAndSaveCopy over Send inside EnviarEmail.
                return EnviarEmail(msg, CopiarPastaEnviada, RetornarComprovacao);
            }
            catch (Exception)
            {

                throw;
            }
        }
        public  String EnviarEmailTemplate1(String emailDe, String Assunto, String Titulo, String Corpo, String[] Para, string[] CC, string[] CCO, bool CopiarPastaEnviada, bool NoReply, String[] ReplyTo, Boolean Importante, Boolean RetornarComprovacao, String[] Anexos)
        {
            // Same as the full overload with an empty signature.
            return (this.EnviarEmailTemplate1(emailDe, Assunto, Titulo, Corpo, Para, CC, CCO, CopiarPastaEnviada, NoReply, ReplyTo, Importante, RetornarComprovacao, string.Empty,  Anexos));
        }
        public  String EnviarEmailTemplate1(String emailDe, String Assunto, String Titulo, String Corpo, String[] Para, string[] CC, string[] CCO, bool CopiarPastaEnviada, bool NoReply, String[] ReplyTo, Boolean Importante, params String[] Anexos)
        {
            return (this.EnviarEmailTemplate1(emailDe, Assunto, Titulo, Corpo, Para, CC, CCO, CopiarPastaEnviada, NoReply, ReplyTo, Importante, false, Anexos));
        }
        public  String EnviarEmailTemplate1(String emailDe, String Assunto, String Titulo, String Corpo, String[] Para, string[] CC, string[] CCO, bool CopiarPastaEnviada, bool NoReply, String[] ReplyTo, params String[] Anexos)
        {
            return (this.EnviarEmailTemplate1(emailDe, Assunto, Titulo, Corpo, Para, CC, CCO, CopiarPastaEnviada, NoReply, ReplyTo, false, false,  Anexos));
        }
        public  String EnviarEmailTemplate1(String emailDe, String Assunto, String Titulo, String Corpo, String[] Para, string[] CC, string[] CCO, bool CopiarPastaEnviada, bool NoReply, params String[] Anexos)
        {
            return (this.EnviarEmailTemplate1(emailDe, Assunto, Titulo, Corpo, Para, CC, CCO, CopiarPastaEnviada, NoReply, null, Anexos));
        }
        #endregion
        #endregion
        #region ENVIO DE COMPROMISSO
        /// <summary>
        /// Both this and the parameterless CancelarCompromisso return a new template object bound
        /// to this instance.
        /// </summary>
        public ExchangeAppointmentTemplate CriarEnvioCompromisso()  { return new ExchangeAppointmentTemplate(this); }
        public ExchangeAppointmentTemplate CancelarCompromisso()    { return new ExchangeAppointmentTemplate(this); }
        /// <summary>
        /// Creates and sends a meeting request. Each Anexos pair carries the file bytes in Key and
        /// the attachment name in Value.
        /// </summary>
        public Appointment CriarCompromisso(String Assunto, String Corpo, DateTime DataInicio, DateTime DataFim, String Local, List<String> ConvidadosObrigatorios, List<String> ConvidadosOpcionais, List<KeyValuePair<byte[], string>> Anexos)
        {
            Appointment compromisso = new Appointment(this._Servico);

            // At least one required attendee is needed; optional attendees and attachments may be
            // null or empty.
            if (ConvidadosObrigatorios == null || ConvidadosObrigatorios.Count == 0) throw new ArgumentException("Você deve informar um destinatario obrigatório.");
            compromisso.Subject = Assunto;

            compromisso.Body = new MessageBody(Corpo);
            compromisso.Start = DataInicio;
            compromisso.End = DataFim;
            compromisso.Location = Local;
            foreach (String s in ConvidadosObrigatorios) compromisso.RequiredAttendees.Add(s);
            if (ConvidadosOpcionais != null && ConvidadosOpcionais.Count > 0)
            {
                foreach (String s in ConvidadosOpcionais) compromisso.OptionalAttendees.Add(s);
            }
            if (Anexos != null && Anexos.Count > 0)
            {
                foreach (var anexo in Anexos)
                {
                    compromisso.Attachments.AddFileAttachment(anexo.Value, anexo.Key);
                }
            }
            // SendToAllAndSaveCopy sends invitations to every attendee and stores the meeting in
            // the organizer's calendar. The returned appointment's Id is what CancelarCompromisso
            // expects.
            compromisso.Save(SendInvitationsMode.SendToAllAndSaveCopy);
            return compromisso;
        }
        /// <summary>
        /// Binds the meeting by its EWS item id, sends a cancellation with the given body and a
        /// read receipt request, and keeps a copy.
        /// </summary>
        public void CancelarCompromisso (String id, String Corpo)
        {
            CancelMeetingMessage cancelMsg =
        Appointment.Bind(
            this._Servico,
            new ItemId(id)).CreateCancelMeetingMessage();

            cancelMsg.Body = new MessageBody(Corpo);
            cancelMsg.IsReadReceiptRequested = true;

            cancelMsg.SendAndSaveCopy();
        }
        #endregion
        #region LEITURA DE EMAIL
        /// <summary>
        /// Returns every item in the chosen folder, each fully loaded and cast to EmailMessage, so
        /// a non-mail item there throws InvalidCastException. With no Caixa the folder is looked up
        /// without naming a mailbox.
        /// </summary>
        public List<EmailMessage> ListarEmails(String Caixa, WellKnownFolderName MainFolder, String FolderPath)
        {
            List<EmailMessage> L = null;
            FolderId folder = null;
            if (String.IsNullOrEmpty(Caixa)) folder = new FolderId(MainFolder); else folder = new FolderId(MainFolder, new Mailbox(Caixa));

            

            if (!String.IsNullOrEmpty(FolderPath))
            {
                Folder ff = null;
                // Example: "Clientes/Ativos" finds Clientes among the children of MainFolder, then
                // Ativos among Clientes' children. At the first level an unmatched name leaves ff
                // null, so the next name is again searched at the top; deeper, an unmatched name
                // leaves ff on the parent.
                foreach (var p in FolderPath.Split('/'))
                {
                    if (ff == null)
                    {

                        foreach (Folder f in this.Servico.FindFolders(folder, new FolderView(Int32.MaxValue)))
                        {
                            
                            // Without a break, the last folder with a matching display name wins.
                            if (f.DisplayName == p)
                            {
                                ff = f;
                            }
                            
                            
                        }
                    }
                    else
                    {
                        foreach (Folder f in ff.FindFolders(new FolderView(Int32.MaxValue)))
                        {
                        
                            if (f.DisplayName == p)
                            {
                                ff = f;
                            }
                        
                         
                        }
                    }
                    
                }

                // When no folder on the path matched, the method returns null rather than an empty
                // list.
                if (ff != null)
                {
                    L = new List<EmailMessage>();
                    foreach (Item item in ff.FindItems(new ItemView(Int32.MaxValue)))
                    {
                        // Each item costs one extra Load request to fetch its full properties.
                        item.Load();
                        L.Add((EmailMessage)item);
                    }
                }
            }
            else
            {
                L = new List<EmailMessage>();
                foreach (var item in this.Servico.FindItems(folder, new ItemView(Int32.MaxValue)))
                {
                    item.Load();
                    L.Add((EmailMessage)item);
                }
            }

            return L;

        }
        public List<EmailMessage> ListarEmails(String Caixa, WellKnownFolderName MainFolder)
        {
            return ListarEmails(Caixa, MainFolder, String.Empty);
        }
        /// <summary>
        /// Reads the Inbox of the given mailbox.
        /// </summary>
        public List<EmailMessage> ListarEmails(String Caixa)
        {
            return ListarEmails(Caixa, WellKnownFolderName.Inbox);
        }
        public List<EmailMessage> ListarEmails()
        {
            return ListarEmails(String.Empty, WellKnownFolderName.Inbox);
        }

        /// <summary>
        /// Moves the message to MainFolder, or to a subfolder under it found by a slash-separated
        /// display-name path.
        /// </summary>
        public void MoverEmail(EmailMessage Email, String Caixa, WellKnownFolderName MainFolder, String FolderPath)
        {
            FolderId folder = null;
            if (String.IsNullOrEmpty(Caixa)) folder = new FolderId(MainFolder); else folder = new FolderId(MainFolder, new Mailbox(Caixa));



            if (!String.IsNullOrEmpty(FolderPath))
            {
                Folder ff = null;
                foreach (var p in FolderPath.Split('/'))
                {
                    String fp = p;
                    // FirstOrDefault keeps the first match, unlike ListarEmails which keeps the
                    // last. An unmatched name sets ff to null, and the next name is then searched
                    // at the top again.
                    ff = ff != null ? ff.FindFolders(new FolderView(Int32.MaxValue)).FirstOrDefault(f => f.DisplayName == fp) :
                        this.Servico.FindFolders(folder, new FolderView(Int32.MaxValue)).FirstOrDefault(f => f.DisplayName == fp);
                }
                // If the final name matched nothing, ff is null here and this line throws
                // NullReferenceException.
                Email.Move(new FolderId(ff.Id.UniqueId));
            }
            else
            {
                Email.Move(folder);
            }

            
        }
        public void MoverEmail(EmailMessage Email, String Caixa, WellKnownFolderName MainFolder)
        {
            this.MoverEmail(Email, Caixa, MainFolder, String.Empty);
        }
        public void MoverEmail(EmailMessage Email, String Caixa)
        {
            // Moves to the Inbox of the given mailbox.
            this.MoverEmail(Email, Caixa, WellKnownFolderName.Inbox);
        }
        /// <summary>
        /// Saves the message as a .xeml file in path, named from received time, sender name and
        /// subject.
        /// </summary>
        public void BaixarEmail(EmailMessage Email, String path)
        {
            Email.Load();
            FileStream f = null;
            int i = 1;
            String sufixo = String.Empty;
            // Builds a yyyyMMdd HHmm stamp from the received time, padding single digits with a
            // zero: month 3 becomes 03, month 11 stays 11.
            String dataRecebimento = String.Format("{0}{1}{2}{3}{4} {5}{6}{7}{8}", Email.DateTimeReceived.Year.ToString(), Email.DateTimeReceived.Month > 9 ? "" : "0", Email.DateTimeReceived.Month.ToString(), Email.DateTimeReceived.Day > 9 ? "" : "0", Email.DateTimeReceived.Day.ToString(), Email.DateTimeReceived.Hour > 9 ? "" : "0", Email.DateTimeReceived.Hour.ToString(), Email.DateTimeReceived.Minute > 9 ? "" : "0", Email.DateTimeReceived.Minute.ToString());
            while (f == null)
            {
                // Each listed character, including the space in the stamp, becomes an underscore.
                // Example: subject "Re: Pedido" becomes "Re__Pedido" here.
                String nomeArquivo = String.Format("{0}-{1}-{2}", dataRecebimento, Email.Sender.Name, Email.Subject).Replace("~","_").Replace("#", "_").Replace("%", "_").Replace("&", "_").Replace("*", "_").Replace(":", "_").Replace("<", "_").Replace(">", "_").Replace("?", "_").Replace("/", "_").Replace("{", "_").Replace("|", "_").Replace("}", "_").Replace(" ", "_").Replace(".", "_").Replace("\\", "_").Replace("\"", "_");                
                // The replacements run over the whole path in one pass: "_." becomes "." and "__"
                // becomes "_", so "Re__Pedido" ends as "Re_Pedido", while "___" only shrinks to
                // "__".
                String FileName = String.Format("{0}\\{1}{2}.xeml", path, nomeArquivo, sufixo).Replace("_.",".").Replace("__","_");
                try
                {
                    // CreateNew fails when the file exists. Only that failure retries, with the
                    // suffix _(1), _(2) and so on, up to i = 99; any other error is thrown.
                    f = new FileStream(FileName, FileMode.CreateNew, FileAccess.ReadWrite);
                }
                catch (IOException) when (File.Exists(FileName))
                {
                    sufixo = String.Format("_({0})", i.ToString());
                    i++;
                }
                if (i > 99) break;
            }
                // The raw MIME content is written as-is, so the .xeml file is the full message,
                // including its attachments. The file is closed even if the load or the write throws.
                using (f)
                {
                    Email.Load(new PropertySet(ItemSchema.MimeContent));
                    f.Write(Email.MimeContent.Content, 0, Email.MimeContent.Content.Length);
                }
        }
        #endregion
        
    }
    #region CLASSES AUXILIARES
    /// <summary>
    /// Fluent builder for one message: each setter stores a value and returns the same object for
    /// chaining, and Enviar in a subclass sends what was collected.
    /// </summary>
    public abstract class ExchangeMail
    {
        #region PROPRIEDADES
        protected Exchange ex;
        protected String emailDe;
        public String AssuntoEmail { get; set; }
        public String CorpoEmail { get; set; }
        public String TituloEmail { get; set; }
        public Boolean CopiarPastaEnviadaEmail { get; set; }
        public Boolean NoReplyEmail { get; set; }
        public Boolean ImportanteEmail { get; set; }

        public List<String> EmailPara { get; set; }
        public List<String> EmailCC { get; set; }
        public List<String> EmailCCO { get; set; }
        public List<String> EmailResponderPara { get; set; }
        public List<String> EmailAnexos { get; set; }
        #endregion
        #region AUXILIARES
        /// <summary>
        /// Paths are attached from disk at send time, not when added here.
        /// </summary>
        public ExchangeMail Anexar(params String[] Arquivos) { this.EmailAnexos.AddRange(Arquivos); return this; }
        public ExchangeMail CopiarPastaEnviada(Boolean valor) { this.CopiarPastaEnviadaEmail = valor; return this; }
        public ExchangeMail NoReply(Boolean valor) { this.NoReplyEmail = valor; return this; }
        public ExchangeMail Importante(Boolean valor) { this.ImportanteEmail = valor; return this; }
        public ExchangeMail Assunto(String Assunto) { this.AssuntoEmail = Assunto; return this; }
        public ExchangeMail Corpo(String Corpo) { this.CorpoEmail = Corpo; return this; }
        /// <summary>
        /// A null title is ignored and the earlier value kept.
        /// </summary>
        public ExchangeMail Titulo(String Titulo) { if (Titulo != null) this.TituloEmail = Titulo; return this; }
        /// <summary>
        /// Unlike ComCopia and the other recipient methods, a null array is not skipped, so
        /// AddRange throws ArgumentNullException.
        /// </summary>
        public ExchangeMail Para(params String[] Email) { this.EmailPara.AddRange(Email); return this; }

        public ExchangeMail ComCopia(params String[] Email) { if (Email != null) this.EmailCC.AddRange(Email); return this; }
        public ExchangeMail ComCopiaOculta(params String[] Email) { if (Email != null) this.EmailCCO.AddRange(Email); return this; }
        public ExchangeMail ResponderPara(params String[] Email) { if (Email != null) this.EmailResponderPara.AddRange(Email); return this; }
        #endregion

        public abstract ExchangeMail Enviar();

        internal ExchangeMail(Exchange _ex)
        {
            this.ex = _ex;
            // The sender is read once here; later changes to the Exchange's mailbox do not reach
            // this builder.
            this.emailDe = _ex.MbAnalisar == null || String.IsNullOrEmpty(_ex.MbAnalisar.Address) ? String.Empty : _ex.MbAnalisar.Address;
            this.EmailPara = new List<string>();
            this.EmailCC = new List<string>();
            this.EmailCCO = new List<string>();
            this.EmailResponderPara = new List<string>();
            this.EmailAnexos = new List<string>();
        }
    }
    public class ExchangeTemplateMailMessage : ExchangeMail
    {
        internal ExchangeTemplateMailMessage(Exchange ex) : base(ex) { }

        /// <summary>
        /// Empty lists are passed as null, so a builder with no Para recipient fails with
        /// ArgumentException from EnviarEmailTemplate1. The status text from the send is discarded
        /// and the builder is returned.
        /// </summary>
        public override ExchangeMail Enviar()
        {
            this.ex.EnviarEmailTemplate1(this.emailDe, this.AssuntoEmail, this.TituloEmail, this.CorpoEmail,
                this.EmailPara == null || this.EmailPara.Count <= 0 ? null : this.EmailPara.ToArray(),
                this.EmailCC == null || this.EmailCC.Count <= 0 ? null : this.EmailCC.ToArray(),
                this.EmailCCO == null || this.EmailCCO.Count <= 0 ? null : this.EmailCCO.ToArray(),
                this.CopiarPastaEnviadaEmail, this.NoReplyEmail,
                this.EmailResponderPara == null || this.EmailResponderPara.Count <= 0 ? null : this.EmailResponderPara.ToArray(),
                ImportanteEmail, false,
                this.EmailAnexos == null || this.EmailAnexos.Count <= 0 ? null : this.EmailAnexos.ToArray());
            return this;
        }
    }
    #endregion
    /// <summary>
    /// Event data pairing an EWS item with a DateTime.
    /// </summary>
    public class NovoEmailEventArgs : EventArgs
    {
        public Item EmailNovo { get; set; }
        public DateTime Timestamp { get; set; }
    }
}
