/*
 * Holds one comment on a project: its text, the commenting user's id, and audit dates and user
 * ids. The alteration and exclusion fields are nullable, so they can stay empty. It also carries a
 * display-only commenter name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class ProjetoComentarioViewModel
    {
        public int IdProjetoComentario { get; set; }
        public int IdProjeto { get; set; }
        public string Descricao { get; set; }
        public int IdUsuarioComentario { get; set; }
        /// <summary>
        /// The day-month-year-with-dashes format also applies in edit mode, so an edit box shows
        /// the same text. The posted string must then parse back under the request culture.
        /// </summary>
        [DataType(DataType.Date)]
        [DisplayName("Data:")]
        [DisplayFormat(DataFormatString = "{0:dd-MM-yyyy}", ApplyFormatInEditMode = true)]
        public DateTime DataInclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public int? IdUsuarioAlteracao { get; set; }
        public int? IdUsuarioExclusao { get; set; }

        /// <summary>
        /// NotMapped tells Entity Framework to skip this property if the class is mapped, so the
        /// name exists only for display.
        /// </summary>
        [NotMapped]
        public string NomeUsuarioComentario { get; set; }
    }
}
