/*
 * Holds one uploaded document attached to a questionnaire. It carries the stored and original file
 * names, extension, size, content type and the full file bytes, plus audit dates and user ids.
 * IdQuestionarioEstrategista links each document to its questionnaire.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class QuestionarioDocumentosViewModel
    {
        public int IdQuestionarioDocumentos { get; set; }
        public string NomeArquivo { get; set; }
        public string Descricao { get; set; }
        public string NomeOriginal { get; set; }
        public string Extensao { get; set; }
        public int Tamanho { get; set; }
        public string ContentType { get; set; }
        /// <summary>
        /// Holds the whole file content in memory, so a large file costs its full size per
        /// instance.
        /// </summary>
        public byte[] QuestionarioDocumentoBin { get; set; }
        /// <summary>
        /// The month-first format applies only on display, because ApplyFormatInEditMode is not
        /// set. The slash is replaced by the current culture's date separator.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime DataInclusao { get; set; }
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? DataExclusao { get; set; }
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? DataAlteracao { get; set; }
        public int IdUsuarioCriacao { get; set; }
        public int? IdUsuarioAlteracao { get; set; }
        public int? IdUsuarioExclusao { get; set; }
        public int IdQuestionarioEstrategista { get; set; }
    }
}
