using Garrevan.PO.Domain.Entities;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class PostNivelCompartUsuarioConfiguration : EntityTypeConfiguration<PostNivelCompartUsuario>
    {
        public PostNivelCompartUsuarioConfiguration()
        {
            // A surrogate key identifies each row, so nothing in this mapping stops the same post
            // and user pair from appearing twice.
            HasKey(p => p.IdPostNivelCompartUsuario);

            HasRequired(p => p.Post)
                .WithMany()
                .HasForeignKey(p => p.IdPost);

            HasRequired(p => p.UsuarioCompartilhado)
                .WithMany()
                .HasForeignKey(p => p.IdUsuarioCompartilhado);
        }
    }
}
