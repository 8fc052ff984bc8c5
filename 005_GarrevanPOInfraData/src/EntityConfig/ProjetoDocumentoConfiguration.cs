/*
 * Maps ProjetoDocumento, keyed by IdProjetoDocumento, with each row tied to one required Projeto
 * and creating user, plus optional changing and deleting users.
 */
using Garrevan.PO.Domain.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class ProjetoDocumentoConfiguration : EntityTypeConfiguration<ProjetoDocumento>
    {
        public ProjetoDocumentoConfiguration()
        {
            //Chave primária
            HasKey(x => x.IdProjetoDocumento);

            //Relacionamentos 1 para N
            //Projeto
            HasRequired(p => p.Projeto).WithMany().HasForeignKey(p => p.IdProjeto);

            HasRequired(p => p.UsuarioInclusao).WithMany().HasForeignKey(p => p.IdUsuarioInclusao);
            // Optional ends let IdUsuarioAlteracao and IdUsuarioExclusao hold null until the
            // document is changed or removed.
            HasOptional(p => p.UsuarioAlteracao).WithMany().HasForeignKey(p => p.IdUsuarioAlteracao);
            HasOptional(p => p.UsuarioExclusao).WithMany().HasForeignKey(p => p.IdUsuarioExclusao);
        }
    }
}
