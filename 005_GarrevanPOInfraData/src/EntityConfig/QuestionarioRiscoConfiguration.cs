/*
 * Maps QuestionarioRisco with IdQuestionarioRisco as key and a required NomeQuestionarioRisco, the
 * risk lookup each QuestionarioEstrategista references.
 */
using Garrevan.PO.Domain.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class QuestionarioRiscoConfiguration : EntityTypeConfiguration<QuestionarioRisco>
    {
        public QuestionarioRiscoConfiguration()
        {
            HasKey(t => t.IdQuestionarioRisco);

            Property(t => t.NomeQuestionarioRisco).IsRequired();
        }
    }
}
