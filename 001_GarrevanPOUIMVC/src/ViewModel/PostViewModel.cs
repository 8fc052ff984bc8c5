/*
 * Post model for forms and display. Titulo and Descricao are required and Titulo is capped at 100
 * characters. It also holds the author's id and a name, a level id, a comment list and a user
 * list, so one object can feed the whole page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class PostViewModel
    {
        public int IdPost { get; set; }
        [Required(ErrorMessage = "Título obrigatório")]
        [DisplayName("Titulo")]
        [MaxLength(100)]
        public string Titulo { get; set; }
        /// <summary>
        /// A validation failure here shows the ErrorMessage text instead of the default message.
        /// </summary>
        [Required(ErrorMessage = "Descrição obrigatória")]
        [DisplayName("Descrição")]
        [MaxLength]
        public string Descricao { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public bool Terceiros { get; set; }
        public int IdUsuarioCriacao { get; set; }
        /// <summary>
        /// Excluded from Entity Framework mapping, so it has to be filled by code rather than
        /// loaded as a column.
        /// </summary>
        [NotMapped]
        public string NomeUsuarioCriacao { get; set; }
        public int IdNivelCompartilhamento { get; set; }
        [NotMapped]
        public List<UsuarioViewModel> lstUsuariosGerencia { get; set; }
        [NotMapped]
        public List<PostComentarioViewModel> lstPostComentario { get; set; }
        /// <summary>
        /// Unlike the [NotMapped] members, urlFoto and usuarioNome carry no attributes.
        /// </summary>
        public string urlFoto { get; set; }
        public string usuarioNome { get; set; }
    }
}
