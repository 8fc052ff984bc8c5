/*
 * Maps QuestionarioEstrategistaReportQuinzenal with IdQuestionarioEstrategistaReportQuinzenal as
 * primary key; all other columns and relationships follow Entity Framework conventions.
 */
using Garrevan.PO.Domain.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class QuestionarioEstrategistaReportQuinzenalConfiguration : EntityTypeConfiguration<QuestionarioEstrategistaReportQuinzenal>
    {
        public QuestionarioEstrategistaReportQuinzenalConfiguration()
        {
            //chave primaria
            HasKey(c => c.IdQuestionarioEstrategistaReportQuinzenal);
        }
    }
}
