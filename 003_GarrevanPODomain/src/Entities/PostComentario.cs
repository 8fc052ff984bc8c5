/*
 * A comment on a post with two user links: the author through IdUsuarioComentario and the deleting
 * user through IdUsuarioExclusao. ForeignKey attributes on the navigation properties name these id
 * columns, as well as IdPost.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.Entities
{
    public class PostComentario
    {
        public int IdPostComentario { get; set; }

        public int IdPost { get; set; }

        public int IdUsuarioComentario { get; set; }

        public string Descricao { get; set; }

        public DateTime DataInclusao { get; set; }
        /// <summary>
        /// Null while the comment has no deleting user, and UsuarioExclusao is then null too.
        /// </summary>
        public int? IdUsuarioExclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }

        /* Usuários */
        [ForeignKey("IdUsuarioComentario")]
        public virtual Usuario UsuarioComentario { get; set; }

        /* Usuários */
        [ForeignKey("IdUsuarioExclusao")]
        public virtual Usuario UsuarioExclusao { get; set; }

        /* Posts */
        [ForeignKey("IdPost")]
        public virtual Post Post { get; set; }
    }
}
