using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.Entities
{
    /// <summary>
    /// Stage lookup, its ids matching EnumsQuestionarioEtapa.
    /// </summary>
    public class QuestionarioEtapa
    {
        public int IdQuestionarioEtapa { get; set; }
        public string NomeQuestionarioEtapa { get; set; }
    }
}
