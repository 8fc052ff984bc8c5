/*
 * Builds HTML tables for email bodies, sends messages through the Exchange helper's fluent
 * builder, saves a local .msg copy through Outlook interop, and splits a recipient string into an
 * array. The two public send methods turn null recipient arrays into empty lists, then choose a
 * private method by whether an attachment array was given. Each private method opens a fresh
 * Exchange connection with a NetworkCredential built from user, password and domain, fills the
 * message and calls Enviar. The class has no fields, so calls share no state and can be made in
 * any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using Garrevan.PO.Infra.WebExchange;

namespace Garrevan.PO.Common.Email
{
    public class Email
    {
        #region CORPO EMAIL

        /// <summary>
        /// Projects each item to one table row with Selecao, then delegates to the array overload.
        /// Row lengths are not checked against Colunas, so a selector returning three cells under
        /// two headers renders three cells in that row.
        /// </summary>
        public string GerarTabulacao<T>(IList<T> Itens, Func<T, string[]> Selecao, params string[] Colunas)
        {
            return GerarTabulacao(Itens.Select<T, string[]>(Selecao).ToArray<string[]>(), Colunas);
        }
        /// <summary>
        /// Every header and cell text goes through HtmlEncode, so markup in the data shows as
        /// literal text instead of changing the table structure.
        /// </summary>
        public string GerarTabulacao(string[][] Dados, params string[] Colunas)  
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("<table border=\"1\" cellspacing=\"0\" bordercolor=\"#EA7125\" style=\"width: 100%; border-collapse: collapse;font-family:Verdana;font-size:xx-small;\">");
            builder.AppendLine("<tr style=\"background-color: #F17721;color:#000000;\">");
            foreach (string coluna in Colunas)
            {
                builder.AppendLine("<td style=\"height:5px;text-align:center;font-weight:bold;color:#FFFFFF;\">" + HttpUtility.HtmlEncode(coluna) + "</td>");
            }
            builder.AppendLine("</tr>");
            int numeroLinha = 0;
            // Each inner array becomes one table row and each string one cell, in the order given;
            // an empty Dados yields a table with only the header row.
            foreach (string[] linha in Dados)
            {
                numeroLinha++;
                builder.AppendLine("<tr>");
                foreach (string celula in linha)
                {
                    builder.AppendLine("<td style=\"height:5px;padding-right:10px;padding-left:5px;\">" + HttpUtility.HtmlEncode(celula) + "</td>");
                }
                builder.AppendLine("</tr>");
            }
            // AppendLine returns the same builder, so Replace strips every line break already
            // appended, not just the last one, and the returned HTML is a single line.
            builder.AppendLine("</table>").Replace(Environment.NewLine, "");
            return builder.ToString();
        }
           
        #endregion
        
        #region ENVIO DE EMAIL OUTLOOK

        /// <summary>
        /// Recipients, copies and attachments may be null; the recipient lists are normalized
        /// first, and the attachment array alone decides which private sender runs.
        /// </summary>
        public void EnviarEmail(string assunto, string tituloMensagem, string mensagem, string[] emailsDestinatarios, string[] emailsCC, string remetente, string usuario, string senha, TipoEnvioEnum tipoEnvio, bool copiarParaPastaEnviadas, bool acionarLembrete, string dominio, string[] caminhoCompletoArquivosParaAnexar)
        {
            List<string> emails = new List<string>(); 
            List<string> emailsCCC = new List<string>(); 

            #region TRATAMENTO DAS LISTAS DE EMAIL

            // A null array becomes an empty list, so the later ToArray calls in the builder chain
            // never run on null.
            if (emailsDestinatarios != null)
            {
                emails = emailsDestinatarios.ToList();
            }
            if (emailsCC != null)
            {
                emailsCCC = emailsCC.ToList(); ;
            }

            #endregion

            // Only null selects the no-attachment path; an empty array still goes through
            // EnviarEmailComAnexo and is passed to Anexar.
            if (caminhoCompletoArquivosParaAnexar == null)
            {
                // The two private senders take dominio and acionarLembrete in different positions,
                // so check the order when editing either call.
                EnviarEmailSemAnexo(emails, mensagem, emailsCCC, assunto, tituloMensagem, remetente, usuario, senha, tipoEnvio, copiarParaPastaEnviadas, dominio, acionarLembrete);
                return;
            }

            EnviarEmailComAnexo(emails, mensagem, emailsCCC, assunto, tituloMensagem, remetente, usuario, senha, tipoEnvio, copiarParaPastaEnviadas, acionarLembrete, dominio, caminhoCompletoArquivosParaAnexar);

        }

        /// <summary>
        /// Builds and sends one message with To, CC and attachments, marked important, on a new
        /// Exchange connection per call.
        /// </summary>
        private void EnviarEmailComAnexo(List<string> emails, string corpo, List<string> emailsCC, string assunto, string titulo, string remetente, string usuario, string senha, TipoEnvioEnum tipoEnvio, bool copiarParaPastaEnviadas, bool acionarLembrete, string dominio, string[] caminhoCompletoArquivosParaAnexar)
        {

            // The Exchange instance is chosen by remetente and authenticated with usuario, senha
            // and dominio; a value outside the enum's two members matches neither branch and sends
            // nothing.
            if (tipoEnvio == TipoEnvioEnum.EnvioTipoTemplate)
            {
                Exchange.getExchangePadrao(remetente, new System.Net.NetworkCredential(usuario, senha, dominio))
                   .CriarMensagemEnvioTemplate()
                       .Assunto(assunto)
                       .Corpo(corpo)
                       .Titulo(titulo)
                       .CopiarPastaEnviada(copiarParaPastaEnviadas)
                       .Importante(true)
                       .Para(emails.ToArray()) // emails para
                       .ComCopia(emailsCC.ToArray()) // emails cc
                       .Anexar(caminhoCompletoArquivosParaAnexar) 
                   .Enviar();
            }
            else if (tipoEnvio == TipoEnvioEnum.EnvioTipoSimples)
            {
                Exchange.getExchangePadrao(remetente, new System.Net.NetworkCredential(usuario, senha, dominio))
                     .CriarMensagemEnvioTemplate()
                         .Assunto(assunto)
                         .Corpo(corpo)
                         .Titulo(titulo)
                         .CopiarPastaEnviada(copiarParaPastaEnviadas)
                         .Importante(true)
                         .Para(emails.ToArray()) // emails para
                         .ComCopia(emailsCC.ToArray()) // emails cc
                         .Anexar(caminhoCompletoArquivosParaAnexar)
                     .Enviar();
            }
        }

        /// <summary>
        /// Same chain as the attachment variant but without calling Anexar.
        /// </summary>
        private void EnviarEmailSemAnexo(List<string> emails, string corpo, List<string> emailsCC, string assunto, string titulo, string remetente, string usuario, string senha, TipoEnvioEnum tipoEnvio, bool copiarParaPastaEnviadas, string dominio, bool acionarLembrete)
        {
            if (tipoEnvio == TipoEnvioEnum.EnvioTipoTemplate)
            {
                Exchange.getExchangePadrao(remetente, new System.Net.NetworkCredential(usuario, senha, dominio))
                     .CriarMensagemEnvioTemplate()
                         .Assunto(assunto)
                         .Corpo(corpo)
                         .Titulo(titulo)
                         .CopiarPastaEnviada(copiarParaPastaEnviadas)
                         .Importante(true)
                         .Para(emails.ToArray()) // emails para
                         .ComCopia(emailsCC.ToArray()) // emails cc
                     .Enviar();

            }
            else if (tipoEnvio == TipoEnvioEnum.EnvioTipoSimples)
            {
                Exchange.getExchangePadrao(remetente, new System.Net.NetworkCredential(usuario, senha, dominio))
                     .CriarMensagemEnvioTemplate()
                         .Assunto(assunto)
                         .Corpo(corpo)
                         .Titulo(titulo)
                         .CopiarPastaEnviada(copiarParaPastaEnviadas)
                         .Importante(true)
                         .Para(emails.ToArray()) // emails para
                         .ComCopia(emailsCC.ToArray()) // emails cc
                     .Enviar();
            }

        }

        /// <summary>
        /// Same normalization and attachment choice as EnviarEmail, but the second list is sent as
        /// blind copies through ComCopiaOculta instead of ComCopia.
        /// </summary>
        public void EnviarEmailCopiaOculta(string assunto, string tituloMensagem, string mensagem, string[] emailsDestinatarios, string[] emailsCC, string remetente, string usuario, string senha, TipoEnvioEnum tipoEnvio, bool copiarParaPastaEnviadas, bool acionarLembrete, string dominio, string[] caminhoCompletoArquivosParaAnexar)
        {
            List<string> emails = new List<string>();
            List<string> emailsCCC = new List<string>();

            #region TRATAMENTO DAS LISTAS DE EMAIL

            if (emailsDestinatarios != null)
            {
                emails = emailsDestinatarios.ToList();
            }
            if (emailsCC != null)
            {
                emailsCCC = emailsCC.ToList(); ;
            }

            #endregion

            if (caminhoCompletoArquivosParaAnexar == null)
            {
                EnviarEmailSemAnexoCopiaOculta(emails, mensagem, emailsCCC, assunto, tituloMensagem, remetente, usuario, senha, tipoEnvio, copiarParaPastaEnviadas, dominio, acionarLembrete);
                return;
            }

            EnviarEmailComAnexoCopiaOculta(emails, mensagem, emailsCCC, assunto, tituloMensagem, remetente, usuario, senha, tipoEnvio, copiarParaPastaEnviadas, acionarLembrete, dominio, caminhoCompletoArquivosParaAnexar);

        }

        /// <summary>
        /// Both send types pass the domain and attach the files.
        /// </summary>
        private void EnviarEmailComAnexoCopiaOculta(List<string> emails, string corpo, List<string> emailsCC, string assunto, string titulo, string remetente, string usuario, string senha, TipoEnvioEnum tipoEnvio, bool copiarParaPastaEnviadas, bool acionarLembrete, string dominio, string[] caminhoCompletoArquivosParaAnexar)
        {

            // The second list reaches ComCopiaOculta, so those recipients are hidden from the To
            // recipients.
            if (tipoEnvio == TipoEnvioEnum.EnvioTipoTemplate)
            {
                Exchange.getExchangePadrao(remetente, new System.Net.NetworkCredential(usuario, senha, dominio))
                   .CriarMensagemEnvioTemplate()
                       .Assunto(assunto)
                       .Corpo(corpo)
                       .Titulo(titulo)
                       .CopiarPastaEnviada(copiarParaPastaEnviadas)
                       .Importante(true)
                       .Para(emails.ToArray()) // emails para
                       .ComCopiaOculta(emailsCC.ToArray()) // emails cc
                       .Anexar(caminhoCompletoArquivosParaAnexar)
                   .Enviar();
            }
            else if (tipoEnvio == TipoEnvioEnum.EnvioTipoSimples)
            {
                Exchange.getExchangePadrao(remetente, new System.Net.NetworkCredential(usuario, senha, dominio))
                    .CriarMensagemEnvioTemplate()
                        .Assunto(assunto)
                        .Corpo(corpo)
                        .Titulo(titulo)
                        .CopiarPastaEnviada(copiarParaPastaEnviadas)
                        .Importante(true)
                        .Para(emails.ToArray()) // emails para
                        .ComCopiaOculta(emailsCC.ToArray()) // emails cc
                        .Anexar(caminhoCompletoArquivosParaAnexar)
                    .Enviar();
            }
        }

        /// <summary>
        /// Blind-copy send without attachments; parameters follow the same order as
        /// EnviarEmailSemAnexo.
        /// </summary>
        private void EnviarEmailSemAnexoCopiaOculta(List<string> emails, string corpo, List<string> emailsCC, string assunto, string titulo, string remetente, string usuario, string senha, TipoEnvioEnum tipoEnvio, bool copiarParaPastaEnviadas, string dominio, bool acionarLembrete)
        {
            if (tipoEnvio == TipoEnvioEnum.EnvioTipoTemplate)
            {
                Exchange.getExchangePadrao(remetente, new System.Net.NetworkCredential(usuario, senha, dominio))
                     .CriarMensagemEnvioTemplate()
                         .Assunto(assunto)
                         .Corpo(corpo)
                         .Titulo(titulo)
                         .CopiarPastaEnviada(copiarParaPastaEnviadas)
                         .Importante(true)
                         .Para(emails.ToArray()) // emails para
                         .ComCopiaOculta(emailsCC.ToArray()) // emails cc
                     .Enviar();

            }
            else if (tipoEnvio == TipoEnvioEnum.EnvioTipoSimples)
            {
                Exchange.getExchangePadrao(remetente, new System.Net.NetworkCredential(usuario, senha, dominio))
                     .CriarMensagemEnvioTemplate()
                         .Assunto(assunto)
                         .Corpo(corpo)
                         .Titulo(titulo)
                         .CopiarPastaEnviada(copiarParaPastaEnviadas)
                         .Importante(true)
                         .Para(emails.ToArray()) // emails para
                         .ComCopiaOculta(emailsCC.ToArray()) // emails cc
                     .Enviar();
            }
        }

        /// <summary>
        /// Selects the branch in the private senders; declared inside Email, so callers refer to it
        /// as Email.TipoEnvioEnum.
        /// </summary>
        public enum TipoEnvioEnum
        {
            EnvioTipoTemplate,
            EnvioTipoSimples
        }

        #endregion

        #region ENVIO DE EMAIL OUTLOOK (COM GERAÇÃO DE CÓPIA DE EMAIL[.MSG])

        /// <summary>
        /// METODO PARA GERAR COPIA LOCAL DO EMAIL (.MSG) NO DIRETORIO DA APLICACAO
        /// </summary>
        /// <returns>Caminho do arquivo .msg gerado</returns>
        public string GeraMSG(string tituloMensagem, string corpoEmail, string[] emailDestino, string[] emailCC, string remetente, string[] pathAnexoCarta)
        { 
            // The .msg copy is written to the application base directory, which also serves as the
            // boundary for the path check below.
            string caminhoCopiaEmail = AppDomain.CurrentDomain.BaseDirectory;

            // A trailing separator is forced so the prefix test cannot accept a sibling folder
            // whose name starts with the same characters.
            string diretorioBase = Path.GetFullPath(caminhoCopiaEmail);
            if (!diretorioBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                diretorioBase += Path.DirectorySeparatorChar;
            }

            // The title becomes the file name, so path characters in it change the location;
            // GetFullPath below resolves segments such as "..".
            caminhoCopiaEmail += @"\" + tituloMensagem + ".msg";

            // Example: title "Relatorio" resolves inside the base directory and passes; title
            // "..\Relatorio" resolves to the parent folder and raises ArgumentException before any
            // file is touched.
            if (!Path.GetFullPath(caminhoCopiaEmail).StartsWith(diretorioBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Título da mensagem inválido para nome de arquivo.", "tituloMensagem");
            }

            // An existing copy with the same title is deleted first, so each call overwrites the
            // previous .msg.
            if (File.Exists(caminhoCopiaEmail))
            {
                File.Delete(caminhoCopiaEmail);
            }

            // Requires Outlook to be installed and reachable through COM on the machine running
            // this code.
            var app = new Microsoft.Office.Interop.Outlook.Application();
            Microsoft.Office.Interop.Outlook.MailItem msg = (Microsoft.Office.Interop.Outlook.MailItem)app.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);

            // Only the first destination is used; a null or empty emailDestino throws here.
            msg.To = emailDestino[0];

            msg.BodyFormat = Microsoft.Office.Interop.Outlook.OlBodyFormat.olFormatHTML;
            msg.Body = corpoEmail;

            // pathAnexoCarta must not be null; an empty array simply adds no attachments.
            foreach (var anexo in pathAnexoCarta)
            {
                msg.Attachments.Add(anexo, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            }

            // CC is optional and, like To, takes only the first entry.
            if (emailCC != null)
            {
                msg.CC = emailCC[0];
            }

            msg.Subject = tituloMensagem;
            // HTMLBody is assigned after Body, so the saved message carries corpoEmail as HTML.
            msg.HTMLBody = corpoEmail;
            // Saves in Outlook .msg format and returns the full path built above, which callers
            // can use to attach or open the copy.
            msg.SaveAs(caminhoCopiaEmail, Microsoft.Office.Interop.Outlook.OlSaveAsType.olMSG);
            return caminhoCopiaEmail;
            
        }
        #endregion

        /// <summary>
        /// Returns null for null input; otherwise returns one entry per separated piece, with no
        /// address format validation.
        /// </summary>
        public string[] EmailValido(string destinatario)
        {
            var emails = new List<string>();

            if (destinatario != null)
            {
                // Commas and slashes are treated as separators like semicolons, and '#' is turned
                // into '@'; for example "a#b,c#d" becomes "a@b;c@d" and splits into "a@b" and
                // "c@d".
                destinatario = destinatario.Replace(",", ";").Replace("/", ";").Replace("#", "@");
                // Split keeps empty pieces, so "a@b;" yields two entries, the second an empty
                // string.
                foreach (var item in destinatario.Split(';'))
                {
                    emails.Add(item);
                }

                return emails.ToArray();
            }
            return null;
        }
    }
}
