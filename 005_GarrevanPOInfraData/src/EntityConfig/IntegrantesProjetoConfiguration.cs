/*
 * Configures how Entity Framework stores IntegrantesProjeto rows: its key, a nullable
 * DataExclusao, and foreign keys to the Projeto and to the three users recorded as including,
 * being, and excluding the member.
 */
using Garrevan.PO.Domain.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class IntegrantesProjetoConfiguration : EntityTypeConfiguration<IntegrantesProjeto>
    {
        public IntegrantesProjetoConfiguration()
        {
            //Chave primária
            HasKey(p => p.IdIntegranteProjeto);

            //Propriedades opcionais
            Property(p => p.DataExclusao).IsOptional();

            //Relacionamentos 1 para N

            //Usuario
            HasRequired(p => p.UsuarioInclusao).WithMany().HasForeignKey(p => p.IdUsuarioInclusao);
            HasRequired(p => p.UsuarioIntegrante).WithMany().HasForeignKey(p => p.IdUsuarioIntegrante);
            // Optional end, so IdUsuarioExclusao stays null until an exclusion is recorded;
            // WithMany() with no argument means Usuario gets no collection back to these rows.
            HasOptional(p => p.UsuarioExclusao).WithMany().HasForeignKey(p => p.IdUsuarioExclusao);

            HasRequired(p => p.Projeto).WithMany().HasForeignKey(p => p.IdProjeto);
        }
    }
}
