/*
 * Name–value parameter form model. Both Nome and Valor are Required, so binding an empty value for
 * either marks ModelState invalid with the matching message. The dates carry no rules.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class ParametroViewModel
    {
        public int Id { get; set; }

        [Required(ErrorMessage = "Nome do parâmetro é obrigatório")]
        [DisplayName("Parâmetro")]
        public string Nome { get; set; }

        [Required(ErrorMessage = "Campo valor obrigatório")]
        [DisplayName("Valor")]
        public string Valor { get; set; }

        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
    }
}
