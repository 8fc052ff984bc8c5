namespace Garrevan.PO.Domain.Entities
{
    /// <summary>
    /// Lookup holding only its key.
    /// </summary>
    public class QuestionarioEstrategistaStatus
    {
        public int IdQuestionarioEstrategistaStatus { get; set; }
    }
}
