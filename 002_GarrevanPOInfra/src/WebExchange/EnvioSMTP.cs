/*
 * Sends one HTML email over SMTP. The sender, the two recipients and the subject are fixed, and
 * the caller supplies the body and optional Cc addresses. The host and port come from the app
 * settings, with Gmail on port 587 used when a setting is absent. The client uses SSL and explicit
 * credentials.
 */
using System;
using System.Net.Mail;
using System.Net;

namespace Garrevan.PO.Infra.WebExchange
{
    public class EnvioSMTP
    {
        /// <summary>
        /// Returns true only when Send completes; any exception (bad address, connection,
        /// authentication or the 5000 ms timeout) yields false with no detail. copias holds
        /// space-separated addresses that go in copy (Cc).
        /// </summary>
        public bool EnviaEmail(string corpo, string copias = null)
        {
            try
            {
                MailMessage mail = new MailMessage();
                mail.From = new MailAddress("conta.teste@mail.example");

                mail.To.Add(new MailAddress("conta.teste@mail.example"));
                mail.To.Add(new MailAddress("destinatario@empresa.example"));
                foreach (var c in (copias ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) mail.CC.Add(c);

                Console.WriteLine("Subject");
                mail.Subject = "Relatório Quinzenal";
                Console.WriteLine("Your message");
                mail.IsBodyHtml = true;
                mail.Body = corpo;
                SmtpClient smtp = new SmtpClient();

                smtp.Host = System.Configuration.ConfigurationManager.AppSettings["SmtpHost"] ?? "smtp.gmail.com";
                // A SmtpPort value that is not an integer makes int.Parse throw, which the catch
                // turns into false.
                smtp.Port = int.Parse(System.Configuration.ConfigurationManager.AppSettings["SmtpPort"] ?? "587");

                smtp.Timeout = 5000;
                smtp.UseDefaultCredentials = false;
                smtp.Credentials = new NetworkCredential("conta.teste@mail.example", "<SMTP_PASSWORD>");
                smtp.EnableSsl = true;
                Console.WriteLine("Sending email...");
                using (mail) using (smtp) smtp.Send(mail);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
