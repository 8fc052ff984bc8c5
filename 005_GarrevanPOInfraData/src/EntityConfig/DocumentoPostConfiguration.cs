using Garrevan.PO.Domain.Entities;
using Garrevan.ST.Data;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class DocumentoPostConfiguration : EntityTypeConfiguration<DocumentoPost>
    {
        public DocumentoPostConfiguration()
        {
            HasKey(d => d.IdDocumentoPost);

            Property(d => d.DocumentoBin)
                .IsRequired();

            // WithMany() with no argument means neither Post nor Usuario exposes a collection of
            // these documents, so the relationship is navigable from the document side only.
            HasRequired(d => d.Post)
                .WithMany()
                .HasForeignKey(d => d.IdPost);

            HasRequired(d => d.Usuario)
                .WithMany()
                .HasForeignKey(d => d.IdUsuario);
        }
    }
}
