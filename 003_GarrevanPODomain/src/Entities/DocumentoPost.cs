/*
 * Attaches a stored document to a post and records the user who added it. The file content is kept
 * in DocumentoBin, and the two ForeignKey attributes tie IdPost and IdUsuario to their navigation
 * properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.Entities
{
    public class DocumentoPost
    {
        public int IdDocumentoPost { get; set; }
        public int Titulo { get; set; }
        public string Descricao { get; set; }

        /// <summary>
        /// Holds the whole file as bytes and is loaded together with the row.
        /// </summary>
        public byte[] DocumentoBin { get; set; }

        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }

        /* Posts */
        public int IdPost { get; set; }
        [ForeignKey("IdPost")]
        public virtual Post Post { get; set; }

        /* Usuários */
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
    }
}
