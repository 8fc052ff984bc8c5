/*
 * A post with a title, a long description, a Terceiros flag, a creator and a sharing level. The
 * creator link is set by a ForeignKey attribute, while NivelCompartilhamento has none.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.Entities
{
    public class Post
    {
        public int IdPost { get; set; }
        public string Titulo { get; set; }
        /// <summary>
        /// MaxLength with no size, plus the ntext type, stores Descricao as unbounded text.
        /// </summary>
        [MaxLength]
        [Column(TypeName = "ntext")]
        public string Descricao { get; set; }

        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }

        public bool Terceiros { get; set; }

        /* Usuários */
        public int IdUsuarioCriacao { get; set; }
        [ForeignKey("IdUsuarioCriacao")]
        public virtual Usuario UsuarioCriacao { get; set; }

        /* Nivel Compartilhamento */
        public int IdNivelCompartilhamento { get; set; }
        public virtual NivelCompartilhamento NivelCompartilhamento { get; set; }

    }
}
