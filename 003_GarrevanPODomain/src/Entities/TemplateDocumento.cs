/*
 * Stored template file in a TemplateCategoria. It keeps the saved name, original name, extension,
 * size, content type and raw bytes together, along with the same audit fields as its category.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.Entities
{
    public class TemplateDocumento
    {
        public int IdTemplateDocumento { get; set; }
        public int IdTemplateCategoria { get; set; }
        public virtual TemplateCategoria TemplateCategoria { get; set; }
        public string NomeArquivo { get; set; }

        /// <summary>
        /// MaxLength(2000) limits the description to 2000 characters, both for validation and for
        /// the column size.
        /// </summary>
        [MaxLength(2000)]
        public string Descricao { get; set; }

        public string NomeOriginal { get; set; }
        public string Extensao { get; set; }
        /// <summary>
        /// An int, so a size above int.MaxValue, which is 2147483647 bytes, cannot be recorded.
        /// </summary>
        public int Tamanho { get; set; }
        public string ContentType { get; set; }
        /// <summary>
        /// Holds the whole file in memory whenever the row is loaded; Tamanho and ContentType
        /// describe these bytes.
        /// </summary>
        public byte[] TemplateDocumentoBin { get; set; }
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime DataInclusao { get; set; }
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? DataExclusao { get; set; }
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? DataAlteracao { get; set; }

        public int IdUsuarioCriacao { get; set; }
        [ForeignKey("IdUsuarioCriacao")]
        public virtual Usuario UsuarioCriacao { get; set; }
        public int? IdUsuarioAlteracao { get; set; }
        [ForeignKey("IdUsuarioAlteracao")]
        public virtual Usuario UsuarioAlteracao { get; set; }
        public int? IdUsuarioExclusao { get; set; }
        [ForeignKey("IdUsuarioExclusao")]
        public virtual Usuario UsuarioExclusao { get; set; }

    }
}
