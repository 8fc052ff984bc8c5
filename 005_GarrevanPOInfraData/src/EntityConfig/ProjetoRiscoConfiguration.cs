/*
 * Maps ProjetoRisco with IdProjetoRisco as key, a required DescricaoProjetoRisco, a required
 * creating user, and optional changing and deleting users.
 */
using Garrevan.PO.Domain.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class ProjetoRiscoConfiguration : EntityTypeConfiguration<ProjetoRisco>
    {
        public ProjetoRiscoConfiguration()
        {
            //Chave primária
            HasKey(p => p.IdProjetoRisco);

            //Propriedades obrigatórias
            Property(p => p.DescricaoProjetoRisco).IsRequired();

            //Relacionamentos 1 para N

            //Usuario
            HasRequired(p => p.UsuarioInclusao).WithMany().HasForeignKey(p => p.IdUsuarioInclusao);
            // None of these Usuario links adds a collection on Usuario, since WithMany() is called
            // without a navigation.
            HasOptional(p => p.UsuarioAlteracao).WithMany().HasForeignKey(p => p.IdUsuarioAlteracao);
            HasOptional(p => p.UsuarioExclusao).WithMany().HasForeignKey(p => p.IdUsuarioExclusao);
        }
    }
}
