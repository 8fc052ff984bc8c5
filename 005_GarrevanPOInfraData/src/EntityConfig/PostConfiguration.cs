using Garrevan.PO.Domain.Entities;
using Garrevan.ST.Data;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class PostConfiguration : EntityTypeConfiguration<Post>
    {
        public PostConfiguration()
        {
            HasKey(p => p.IdPost);

            Property(p => p.Titulo)
                .IsRequired();

            // ntext gives Descricao no schema length limit, unlike the 4000-character comment
            // text.
            Property(p => p.Descricao)
                .IsRequired()
                .HasColumnType("ntext");

            HasRequired(p => p.NivelCompartilhamento)
                .WithMany()
                .HasForeignKey(p => p.IdNivelCompartilhamento);

            HasRequired(p => p.UsuarioCriacao)
                .WithMany()
                .HasForeignKey(p => p.IdUsuarioCriacao);
        }
    }
}
