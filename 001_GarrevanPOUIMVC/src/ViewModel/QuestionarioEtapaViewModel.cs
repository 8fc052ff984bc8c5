/*
 * Questionnaire stage form model: an id plus a name that validation requires and caps at 100
 * characters.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class QuestionarioEtapaViewModel
    {
        public int IdQuestionarioEtapa { get; set; }

        [Required(ErrorMessage = "Nome obrigatório")]
        [DisplayName("Nome")]
        [MaxLength(100)]
        public string NomeQuestionarioEtapa { get; set; }
    }
}
