/*
 * Carries an area record between views and controllers. The Required attributes make model binding
 * mark ModelState invalid, with the given messages, when Nome or Descricao is posted empty. The
 * date fields and the parent id have no validation.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class AreaViewModel
    {
        public Int32 IdArea { get; set; }

        [Required(ErrorMessage = "Nome obrigatório")]
        [DisplayName("Nome")]
        public string Nome { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        /// <summary>
        /// Nullable, so binding leaves it null when the form posts no value instead of recording a
        /// conversion error.
        /// </summary>
        public Int32? IdAreaPai { get; set; }

        [Required(ErrorMessage = "Descrição obrigatória")]
        [DisplayName("Descrição")]
        public string Descricao { get; set; }
    }
}
