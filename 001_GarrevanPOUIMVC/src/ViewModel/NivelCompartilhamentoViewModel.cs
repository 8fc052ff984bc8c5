/*
 * Carries one record's id, required description and audit dates between controller and view, and
 * MVC model validation fails when Descricao is empty.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class NivelCompartilhamentoViewModel
    {
        public int IdNivelCompartilhamento { get; set; }
        [Required(ErrorMessage = "Descição obrigatória")]
        [DisplayName("Descição")]
        public string Descricao { get; set; }
        /// <summary>
        /// DataInclusao is not nullable, so it defaults to DateTime.MinValue if never assigned.
        /// </summary>
        public DateTime DataInclusao { get; set; }
        /// <summary>
        /// Null here means no date was set.
        /// </summary>
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public int IdUsuarioInclusao { get; set; }
    }
}
