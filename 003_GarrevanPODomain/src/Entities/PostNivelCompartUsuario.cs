/*
 * Join row linking one post to one user it is shared with.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.Entities
{
    public class PostNivelCompartUsuario
    {
        public int IdPostNivelCompartUsuario { get; set; }
        public int IdPost { get; set; }

        /// <summary>
        /// Post and UsuarioCompartilhado are not virtual, so proxy-based lazy loading does not
        /// reach them; load them explicitly when they are needed.
        /// </summary>
        [ForeignKey("IdPost")]
        public Post Post { get; set; }
        public int IdUsuarioCompartilhado { get; set; }

        [ForeignKey("IdUsuarioCompartilhado")]
        public Usuario UsuarioCompartilhado { get; set; }

    }
}
