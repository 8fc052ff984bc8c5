/*
 * Maps ProjetoComentario for Entity Framework with a required description of at most 4000
 * characters, a mandatory project and commenting user, and optional UsuarioAlteracao and
 * UsuarioExclusao users, each tied to its own foreign key column.
 */
using System.Data.Entity.ModelConfiguration;
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class ProjetoComentarioConfiguration : EntityTypeConfiguration<ProjetoComentario>
    {
        public ProjetoComentarioConfiguration()
        {
            HasKey(p => p.IdProjetoComentario);

            Property(p => p.Descricao).IsRequired().HasMaxLength(4000);

            // WithMany() with no argument gives Projeto and Usuario no collection navigation back
            // to their comments.
            HasRequired(p => p.Projeto).WithMany().HasForeignKey(p => p.IdProjeto);
            HasRequired(p => p.UsuarioComentario).WithMany().HasForeignKey(p => p.IdUsuarioComentario);
            HasOptional(p => p.UsuarioAlteracao).WithMany().HasForeignKey(p => p.IdUsuarioAlteracao);
            HasOptional(p => p.UsuarioExclusao).WithMany().HasForeignKey(p => p.IdUsuarioExclusao);
        }

    }
}
