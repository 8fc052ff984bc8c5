/*
 * Stores a file attached to a questionnaire record. It keeps the stored and original names,
 * extension, size, content type and the raw bytes, plus audit users and dates. The three dates
 * display as month/day/year through DisplayFormat. The creator and the parent questionnaire ids
 * are required, while alteration and exclusion ids are nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Garrevan.PO.Domain.Entities
{
    public class QuestionarioDocumentos
    {
        public int IdQuestionarioDocumentos { get; set; }
        public string NomeArquivo { get; set; }
        public string Descricao { get; set; }
        public string NomeOriginal { get; set; }
        public string Extensao { get; set; }
        /// <summary>
        /// Held as int, so the largest size it can record is int.MaxValue.
        /// </summary>
        public int Tamanho { get; set; }
        public string ContentType { get; set; }
        /// <summary>
        /// The whole file content is held in this array on the entity itself.
        /// </summary>
        public byte[] QuestionarioDocumentoBin { get; set; }
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime DataInclusao { get; set; }
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? DataExclusao { get; set; }
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? DataAlteracao { get; set; }

        public int IdUsuarioCriacao { get; set; }
        public virtual Usuario UsuarioCriacao { get; set; }
        public int? IdUsuarioAlteracao { get; set; }
        public virtual Usuario UsuarioAlteracao { get; set; }
        public int? IdUsuarioExclusao { get; set; }
        public virtual Usuario UsuarioExclusao { get; set; }

        public int IdQuestionarioEstrategista { get; set; }
        public virtual QuestionarioEstrategista QuestionarioEstrategista { get; set; }
    }
}
