using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.Entities
{
    /// <summary>
    /// Risk lookup, its ids matching EnumsQuestionarioRisco.
    /// </summary>
    public class QuestionarioRisco
    {
        public int IdQuestionarioRisco { get; set; }
        public string NomeQuestionarioRisco { get; set; }
    }
}
