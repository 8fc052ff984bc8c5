/*
 * Configures the Entity Framework mapping for QuestionarioEstrategista: its key, required name,
 * description, priority, training flag and day total, and foreign keys to a required risk,
 * Carteira, etapa and Assunto, required creating and responsible users, and optional deleting,
 * training-responsible and prioritizing users. Most lookup tables referenced here are mapped
 * elsewhere in this folder.
 */
using Garrevan.PO.Domain.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class QuestionarioEstrategistaConfiguration : EntityTypeConfiguration<QuestionarioEstrategista>
    {
        public QuestionarioEstrategistaConfiguration()
        {
            HasKey(t => t.IdQuestionarioEstrategista);

            Property(t => t.NomeQuestionario).IsRequired();
            // Descricao is both required and given a 2000-character column length.
            Property(t => t.Descricao).IsRequired().HasMaxLength(2000);
            Property(t => t.Prioridade).IsRequired();
            Property(t => t.NecessarioTreinamento).IsRequired();
            Property(t => t.DiasTotais).IsRequired();

            //relacionamentos 1 para N

            HasOptional(t => t.UsuarioExclusao).WithMany().HasForeignKey(t => t.IdUsuarioExclusao);
            HasRequired(t => t.UsuarioCriacao).WithMany().HasForeignKey(t => t.IdUsuarioCriacao);
            // The three responsible-user links are required, so IdResponsavelHomologacao,
            // IdResponsavelImplantacao and IdResponsavelParametrizacao must point at existing
            // Usuario rows when saving.
            HasRequired(t => t.UsuarioResponsavelHomologaçao).WithMany().HasForeignKey(t => t.IdResponsavelHomologacao);
            HasRequired(t => t.UsuarioResponsavelImplantacao).WithMany().HasForeignKey(t => t.IdResponsavelImplantacao);
            HasRequired(t => t.UsuarioResponsavelParametrizacao).WithMany().HasForeignKey(t => t.IdResponsavelParametrizacao);
            // Risk, Carteira, etapa and Assunto are required lookups; each foreign key must match
            // an existing row in its table.
            HasRequired(t => t.QuestionarioRisco).WithMany().HasForeignKey(t => t.IdQuestionarioRisco);
            HasRequired(t => t.Carteira).WithMany().HasForeignKey(t => t.IdCarteira);
            HasRequired(t => t.QuestionarioEtapa).WithMany().HasForeignKey(t => t.IdQuestionarioEtapa);
            HasRequired(t => t.Assunto).WithMany().HasForeignKey(t => t.IdAssunto);
            // UsuarioResponsavelTreinamento and UsuarioPriorizacao are optional, so their foreign
            // keys may stay null until someone is assigned.
            HasOptional(t => t.UsuarioResponsavelTreinamento).WithMany().HasForeignKey(t => t.IdResponsavelTreinamento);
            HasOptional(t => t.UsuarioPriorizacao).WithMany().HasForeignKey(t => t.IdUsuarioPriorizacao);
        }
    }
}
