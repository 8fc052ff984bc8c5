/*
 * Comment record tied to a post through IdPost and to its author through IdUsuarioComentario, with
 * an optional excluding-user id and nullable dates.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class PostComentarioViewModel
    {
        public int IdPostComentario { get; set; }
        public int IdPost { get; set; }
        public int IdUsuarioComentario { get; set; }
        /// <summary>
        /// [NotMapped] keeps Entity Framework from mapping this property to a column if the class
        /// is used as an entity.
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
