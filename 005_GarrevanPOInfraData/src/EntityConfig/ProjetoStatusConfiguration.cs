/*
 * Maps ProjetoStatus with IdProjetoStatus as key, a required DescricaoProjetoStatus, a required
 * creating user, and optional changing and deleting users.
 */
using Garrevan.PO.Domain.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class ProjetoStatusConfiguration : EntityTypeConfiguration<ProjetoStatus>
    {
        public ProjetoStatusConfiguration()
        {
            //Chave primária
            HasKey(p => p.IdProjetoStatus);

            //Propriedades obrigatórias
            Property(p => p.DescricaoProjetoStatus).IsRequired();

            //Relacionamentos 1 para N

            //Usuario
            HasRequired(p => p.UsuarioInclusao).WithMany().HasForeignKey(p => p.IdUsuarioInclusao);
            // Optional ends, so the matching foreign key properties must be nullable and stay
            // empty until a change or deletion.
            HasOptional(p => p.UsuarioAlteracao).WithMany().HasForeignKey(p => p.IdUsuarioAlteracao);
            HasOptional(p => p.UsuarioExclusao).WithMany().HasForeignKey(p => p.IdUsuarioExclusao);
        }
    }
}
