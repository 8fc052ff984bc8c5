/*
 * Maps QuestionarioEtapa with IdQuestionarioEtapa as key and a required NomeQuestionarioEtapa, the
 * lookup that QuestionarioEstrategista must reference.
 */
using Garrevan.PO.Domain.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class QuestionarioEtapaConfiguration : EntityTypeConfiguration<QuestionarioEtapa>
    {
        public QuestionarioEtapaConfiguration()
        {
            //chave primaria
            HasKey(q => q.IdQuestionarioEtapa);

            //propriedades obrigatorias
            Property(q => q.NomeQuestionarioEtapa).IsRequired();
        }
    }
}
