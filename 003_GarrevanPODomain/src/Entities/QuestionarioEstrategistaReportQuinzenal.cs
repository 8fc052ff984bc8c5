/*
 * Entity whose only data is its integer identifier.
 */
namespace Garrevan.PO.Domain.Entities
{
    public class QuestionarioEstrategistaReportQuinzenal
    {
        public int IdQuestionarioEstrategistaReportQuinzenal { get; set; }
    }
}
