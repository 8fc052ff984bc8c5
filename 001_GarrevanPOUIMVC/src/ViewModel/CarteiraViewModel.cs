/*
 * Holds one carteira for forms. NomeCarteira must be present and at most 100 characters. The
 * exclusion date is nullable, and the two flags carry no validation.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class CarteiraViewModel
    {
        public int IdCarteira { get; set; }

        [Required(ErrorMessage = "Nome obrigatório")]
        [DisplayName("Titulo")]
        [MaxLength(100)]
        public string NomeCarteira { get; set; }

        public DateTime? DataExclusao { get; set; }

        public bool Ativo { get; set; }

        public bool Selecionado { get; set; }
    }
}
