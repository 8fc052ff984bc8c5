/*
 * Holds one template document for upload and display forms. NomeArquivo and Descricao are
 * Required, and Descricao is capped at 2000 characters. File metadata and raw bytes are stored
 * alongside the audit fields. Virtual Usuario navigation properties sit next to their ids.
 * NotMapped members hold the parent category entity and the uploaded file.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class TemplateDocumentoViewModel
    {
        public int IdTemplateDocumento { get; set; }
        public int IdTemplateCategoria { get; set; }


        [Required(ErrorMessage = "Nome obrigatório")]
        [DisplayName("Nome")]
        public string NomeArquivo { get; set; }

        [Required(ErrorMessage = "Descrição obrigatória")]
        [DisplayName("Descrição")]
        [MaxLength(2000)]
        public string Descricao { get; set; }
        public string NomeOriginal { get; set; }
        public string Extensao { get; set; }
        public int Tamanho { get; set; }
        public string ContentType { get; set; }
        /// <summary>
        /// The file's bytes are held whole in memory.
        /// </summary>
        public byte[] TemplateDocumentoBin { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public int IdUsuarioCriacao { get; set; }
        /// <summary>
        /// These navigation properties stay null unless code assigns them, since model binding has
        /// no posted values for them.
        /// </summary>
        public virtual Usuario UsuarioCriacao { get; set; }
        public int? IdUsuarioAlteracao { get; set; }
        public virtual Usuario UsuarioAlteracao { get; set; }
        public int? IdUsuarioExclusao { get; set; }
        public virtual Usuario UsuarioExclusao { get; set; }

        /// <summary>
        /// Domain entity, not a view model, kept out of any mapping by NotMapped.
        /// </summary>
        [NotMapped]
        public TemplateCategoria TemplateCategoria { get; set; }
        /// <summary>
        /// Receives the uploaded file; the form must use multipart/form-data, or this stays null.
        /// </summary>
        [NotMapped]
        public HttpPostedFileBase ArquivoAnexo { get; set; }
    }
}
