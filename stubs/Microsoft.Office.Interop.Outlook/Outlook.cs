// Stand-in for Microsoft.Office.Interop.Outlook: there is no Outlook and no COM here. CreateItem gives a
// MailItem whose SaveAs writes the message (recipients, subject, HTML body, attachments) to the path
// given, as a plain MIME message.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }
    public enum OlBodyFormat { olFormatUnspecified = 0, olFormatPlain = 1, olFormatHTML = 2 }
    public enum OlSaveAsType { olMSG = 3 }

    public class Application
    {
        public object CreateItem(OlItemType itemType)
        {
            return new MailItem();
        }
    }

    public class Attachments : List<string>
    {
        public object Add(object source, object type, object position, object displayName)
        {
            // The type, position and displayName arguments are ignored; only the path is kept.
            Add((string)source);
            return source;
        }
    }

    public class MailItem
    {
        public string To { get; set; }
        public string CC { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string HTMLBody { get; set; }
        public OlBodyFormat BodyFormat { get; set; }
        public Attachments Attachments { get; } = new Attachments();

        public void SaveAs(string path, object type)
        {
            const string limite = "----=_Parte";
            var texto = new StringBuilder();
            texto.Append("To: " + To + "\r\n");
            if (CC != null) texto.Append("Cc: " + CC + "\r\n");
            texto.Append("Subject: " + Subject + "\r\nMIME-Version: 1.0\r\n");
            texto.Append("Content-Type: multipart/mixed; boundary=\"" + limite + "\"\r\n\r\n");
            texto.Append("--" + limite + "\r\nContent-Type: text/html; charset=utf-8\r\n\r\n");
            texto.Append((BodyFormat == OlBodyFormat.olFormatHTML ? HTMLBody : Body) + "\r\n");
            foreach (var anexo in Attachments)
            {
                texto.Append("--" + limite + "\r\nContent-Type: application/octet-stream; name=\"" + Path.GetFileName(anexo) + "\"\r\n");
                texto.Append("Content-Transfer-Encoding: base64\r\n\r\n");
                texto.Append(Convert.ToBase64String(File.ReadAllBytes(anexo), Base64FormattingOptions.InsertLineBreaks) + "\r\n");
            }
            texto.Append("--" + limite + "--\r\n");
            // The type argument is ignored: a MIME text file is written even for olMSG, where
            // Outlook writes its own .msg format.
            File.WriteAllText(path, texto.ToString(), new UTF8Encoding(false));
        }
    }
}
