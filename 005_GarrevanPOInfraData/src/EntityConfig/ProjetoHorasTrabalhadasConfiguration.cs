/*
 * Maps ProjetoHorasTrabalhadas, keyed by IdProjetoHorasTrabalhadas, linking each entry to a
 * required Projeto and creating user and to optional changing and deleting users.
 */
using Garrevan.PO.Domain.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class ProjetoHorasTrabalhadasConfiguration : EntityTypeConfiguration<ProjetoHorasTrabalhadas>
    {
        public ProjetoHorasTrabalhadasConfiguration()
        {
            //Chave primária
            HasKey(p => p.IdProjetoHorasTrabalhadas);

            //Relacionamentos 1 para N

            //Usuario
            HasRequired(p => p.Projeto).WithMany().HasForeignKey(p => p.IdProjeto);
            HasRequired(p => p.UsuarioInclusao).WithMany().HasForeignKey(p => p.IdUsuarioInclusao);
            // Only creation is required; the changing and deleting user foreign keys stay null
            // until those actions happen.
            HasOptional(p => p.UsuarioAlteracao).WithMany().HasForeignKey(p => p.IdUsuarioAlteracao);
            HasOptional(p => p.UsuarioExclusao).WithMany().HasForeignKey(p => p.IdUsuarioExclusao);
        }
    }
}
