/*
 * Holds one assunto for forms. Validation requires NomeAssunto and rejects more than 100
 * characters. Ativo and Selecionado are plain flags with no rules attached.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class AssuntoViewModel
    {
        public int IdAssunto { get; set; }

        [Required(ErrorMessage = "Nome obrigatório")]
        [DisplayName("Titulo")]
        [MaxLength(100)]
        public string NomeAssunto { get; set; }

        public DateTime? DataExclusao { get; set; }

        public bool Ativo { get; set; }

        public bool Selecionado { get; set; }
    }
}
