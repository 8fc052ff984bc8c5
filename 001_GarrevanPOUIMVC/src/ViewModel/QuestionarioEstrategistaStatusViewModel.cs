/*
 * Holds only an id field; no validation or other fields exist.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class QuestionarioEstrategistaStatusViewModel
    {
        public int IdQuestionarioEstrategistaStatus { get; set; }
    }
}
