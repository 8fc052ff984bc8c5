/*
 * Turns HTML into PDF bytes through Pechkin and merges several PDFs into one with iTextSharp. The
 * parameterized constructor builds the global (paper) and object (rendering) settings. HtmlToPDF
 * hands both to a new SynchronizedPechkin on every call, so an instance made with the
 * parameterless constructor has neither set. The static merge method stands alone: it copies the
 * pages of each input, in list order, into one in-memory document and returns its bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using HtmlAgilityPack;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Pechkin;
using Pechkin.Synchronized;

namespace Garrevan.PO.Common.PDF
{
    public class PDF
    {
        /// <summary>
        /// Both configs are assigned only by the parameterized constructor and are not changed
        /// afterwards.
        /// </summary>
        private GlobalConfig _globalConfig { get; set; }
        private ObjectConfig _objectConfig { get; set; }

        public PDF()
        {
        }

        /// <summary>
        /// FormatoDocumento.Deitado passes true to SetPaperOrientation, which Pechkin takes as
        /// landscape, and EmPe passes false. IndicePrecisaoHtml is the zoom factor, where 1 means
        /// no scaling.
        /// </summary>
        public PDF(PaperKind tamanhoFolha, FormatoDocumento formato, bool rodarJavascript, bool permitirLinksExternos, bool imprimirImagensFundo, double IndicePrecisaoHtml = 1)
        {
            _globalConfig = new GlobalConfig()
                    .SetPaperSize(tamanhoFolha)
                    .SetPaperOrientation(formato == FormatoDocumento.Deitado);
            _objectConfig = new ObjectConfig()
                    .SetLoadImages(true) // Imagens
                    .SetZoomFactor(IndicePrecisaoHtml) // Indice de precisão com que será formado o arquivo, reflete diretamente no tamanho do arquivo
                    .SetPrintBackground(imprimirImagensFundo) // Imprimir imagens ao fundo?
                    .SetScreenMediaType(true)
                    .SetCreateExternalLinks(permitirLinksExternos) // Permitir links no documentos?
                    .SetRunJavascript(rodarJavascript) // Permitir Javascript?
                    .SetAllowLocalContent(true);
        }

        public byte[] HtmlToPDF(HtmlDocument html)
        {
            // InnerHtml of the document node is the markup of the whole parsed document, so edits
            // made to the HtmlDocument before this call are rendered.
            return new SynchronizedPechkin(_globalConfig).Convert(_objectConfig, html.DocumentNode.InnerHtml);
        }

        public static byte[] JuntarMultiplosPDFsBinarios(List<byte[]> arquivosPdf)
        {
            var pdfFinal = new byte[0];

            try
            {
                using (var ms = new MemoryStream())
                {
                    var doc = new Document();
                    // PdfSmartCopy writes each imported page into ms and reuses resources that are
                    // identical across pages, which keeps the merged file smaller than a plain
                    // copy.
                    var copy = new PdfSmartCopy(doc, ms);
                    doc.Open();

                    //Loop through each file and merge it into the final PDF    
                    foreach (var pdf in arquivosPdf)
                    {
                        var reader = new PdfReader(pdf);
                        // PdfReader numbers pages from 1, hence the inclusive upper bound.
                        for (var i = 1; i <= reader.NumberOfPages; i++)
                        {
                            copy.AddPage(copy.GetImportedPage(reader, i));
                        }
                        // FreeReader writes out the data still held for this reader, so the reader
                        // can be closed before the next input is opened.
                        copy.FreeReader(reader);
                        reader.Close();
                    }

                    // Closing the document finishes the PDF in ms, so ToArray must come after it
                    // or the bytes are incomplete.
                    doc.Close();

                    pdfFinal = ms.ToArray();
                }
            }
            catch
            {
                // The exception is rethrown unchanged, so a malformed input reaches the caller
                // from PdfReader with its original stack trace.
                throw;
            }
            return pdfFinal;
        }

        public enum FormatoDocumento
        {
            EmPe,
            Deitado
        }
    }
}
