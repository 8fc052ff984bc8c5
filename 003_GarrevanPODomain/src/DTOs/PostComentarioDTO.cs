/*
 * Flat carrier for one post comment, with ids, text and audit dates, plus the commenter's display
 * name, which PostComentario itself has no property for.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.DTOs
{
    public class PostComentarioDTO
    {
        public int IdPostComentario { get; set; }

        public int IdPost { get; set; }

        public int IdUsuarioComentario { get; set; }

        /// <summary>
        /// NotMapped makes Entity Framework ignore this property, so it is filled in code and never
        /// stored.
        /// </summary>
        [NotMapped]
        public string NomeUsuarioComentario { get; set; }

        public string Descricao { get; set; }
        public int? IdUsuarioExclusao { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
    }
}
