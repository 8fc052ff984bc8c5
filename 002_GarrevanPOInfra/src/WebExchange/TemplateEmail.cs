/*
 * Supplies an HTML email layout as one string. It is a centered table with an orange border: a
 * header image, spacer rows, an orange title row, a body row and a footer image, followed by a
 * signature. #TITULO#, #CORPO# and #ASSINATURA# are literal markers in the returned text, and
 * nothing here fills them in. Both images are referenced by cid: content IDs taken from
 * HTMLConstante, so a mail client shows them only when the message carries inline parts with
 * matching IDs.
 */
using System.Windows.Forms;

namespace Garrevan.PO.Infra.WebExchange
{
    public class TemplateEmail
    {
        /// <summary>
        /// Paths under the Resources folder beside the running executable, built from
        /// Application.StartupPath once when the class is first used.
        /// </summary>
        private static string ImagemInicio = Application.StartupPath + "\\Resources\\Comeco.gif";
        private static string ImagemFinal = Application.StartupPath + "\\Resources\\Final.gif";
        /// <summary>
        /// The getter concatenates the whole string on every access, so each caller gets its own
        /// text to run replacements on.
        /// </summary>
        public static string Template1
        {
            get{
                // The text starts with HTMLConstante.HTML_CONST and ends with the closing body and
                // html tags, so edits to either part must keep the document balanced. The body
                // sits in the middle cell of a three-column grid, with empty side cells giving the
                // margins.
                return HTMLConstante.HTML_CONST
+
"<div style=\"text-align:center;\"><center>\r\n" +
"<table border=\"1\" cellspacing=\"0\" cellpadding=\"0\" width=\"700\" style='width: 450.0pt; border: solid #EA7125 1.0pt;'>\r\n" +
"<tr><td colspan=\"3\" align=\"center\" style='border: none; padding: 0cm 0cm 0cm 0cm'><p>\r\n" +
"<span style='font-size: 10.0pt; font-family: " + '"' + "Arial" + '"' + "," + '"' +"sans-serif" + '"' + ";'>\r\n" +
"<img width=\"700\" height=\"100\" src=\"cid:" + HTMLConstante.ImagemInicio + "\"/></span></p></td></tr>"+
"<tr>\r\n" +
"<td width=\"80\" style='width: 60.0pt; border: none; padding: 0cm 0cm 0cm 0cm; height: 15.0pt'>&nbsp;</td>\r\n" +
"<td width=\"650\" style='width: 352.5pt; border: none; padding: 0cm 0cm 0cm 0cm; height: 15.0pt'>&nbsp;</td>\r\n" +
"<td width=\"50\" style='width: 37.5pt; border: none; padding: 0cm 0cm 0cm 0cm; height: 15.0pt'>&nbsp;</td>" +
"</tr>" +
"<tr>\r\n" +
"<td width=\"80\" style='width: 60.0pt; border: none; padding: 0cm 0cm 0cm 0cm'>&nbsp;</td>\r\n" +
"<td width=\"650\" valign=\"top\" style='width: 352.5pt; border: none; padding: 0cm 0cm 0cm 0cm'><p>\r\n" +
"<span style='font-size: 19.5pt; font-family: " + '"' + "Arial" + '"' + "," + '"' +"sans-serif" + '"' + ";" +
"color: #EA7125'>#TITULO#</span></p></td>\r\n" +
"<td width=\"50\" style='width: 37.5pt; border: none; padding: 0cm 0cm 0cm 0cm'>&nbsp;</td>" +
"</tr>"+
"<tr>\r\n" +
"<td width=\"80\" style='width: 60.0pt; border: none; padding: 0cm 0cm 0cm 0cm; height: 30.0pt'>&nbsp;</td>\r\n" +
"<td width=\"650\" style='width: 352.5pt; border: none; padding: 0cm 0cm 0cm 0cm; height: 30.0pt'>&nbsp;</td>\r\n" +
"<td width=\"50\" style='width: 37.5pt; border: none; padding: 0cm 0cm 0cm 0cm; height: 30.0pt'>&nbsp;</td>" +
"</tr>" +
"<tr>\r\n" +
"<td width=\"80\" style='width: 60.0pt; border: none; padding: 0cm 0cm 0cm 0cm'>&nbsp;</td>\r\n" +
"<td width=\"650\" valign=\"top\" style='width: 352.5pt; border: none; padding: 0cm 0cm 0cm 0cm'><p>\r\n" +
"<span style='font-size: 10.0pt; font-family: " + '"' + "Arial" + '"' + "," + '"' +"sans-serif" + '"' + ";" +
"color: black'>#CORPO#<br>&nbsp;</span></p></td>\r\n" +
"<td width=\"50\" style='width: 37.5pt; border: none; padding: 0cm 0cm 0cm 0cm'>&nbsp;</td>" +
"</tr>" +
"<tr>\r\n" +
"<td width=\"80\" style='width: 60.0pt; border: none; padding: 0cm 0cm 0cm 0cm'>&nbsp;</td>\r\n" +
"<td width=\"650\" valign=\"top\" style='width: 352.5pt; border: none; padding: 0cm 0cm 0cm 0cm'></td>\r\n" +
"<td width=\"50\" style='width: 37.5pt; border: none; padding: 0cm 0cm 0cm 0cm'>&nbsp;</td>" +
"</tr>\r\n" +
"<tr style='height: 22.5pt'>" +
"<td align=\"right\" width=\"80\" colspan=\"3\" style='width: 100%; border: none; background: white;" +
"padding: 0cm 0cm 0cm 0cm; height: 22.5pt;" +
"text-align:right;'><p>\r\n" +
"<img border=\"0\" align=\"right\" width=\"700\" height=\"176\" src=\"cid:" + HTMLConstante.ImagemFinal + "\" /></p>\r\n"+
"</td>" +
"</tr></table></center></div>" +
"<br /><br />" +
"#ASSINATURA#" +
"</body></html>";
            }
        }
    }
}
