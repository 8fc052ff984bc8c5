using Garrevan.PO.Domain.Entities;
using Garrevan.ST.Data;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class PostComentarioConfiguration : EntityTypeConfiguration<PostComentario>
    {
        public PostComentarioConfiguration()
        {
            HasKey(p => p.IdPostComentario);

            Property(p => p.Descricao)
                .IsRequired()
                .HasMaxLength(4000);

            HasRequired(p => p.Post)
                .WithMany()
                .HasForeignKey(p => p.IdPost);

            HasRequired(p => p.UsuarioComentario)
                .WithMany()
                .HasForeignKey(p => p.IdUsuarioComentario);

            // HasOptional makes IdUsuarioExclusao nullable, so a null value leaves UsuarioExclusao
            // empty. The two required links above are different: their keys must point at existing
            // rows.
            HasOptional(p => p.UsuarioExclusao)
                .WithMany()
                .HasForeignKey(p => p.IdUsuarioExclusao);
        }
    }
}
