/*
 * Maps QuestionarioEstrategistaStatus with IdQuestionarioEstrategistaStatus as primary key; other
 * columns keep Entity Framework's conventional mapping.
 */
using Garrevan.PO.Domain.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class QuestionarioEstrategistaStatusConfiguration : EntityTypeConfiguration<QuestionarioEstrategistaStatus>
    {
        public QuestionarioEstrategistaStatusConfiguration()
        {
            //chave primaria
            HasKey(c => c.IdQuestionarioEstrategistaStatus);
        }
    }
}
