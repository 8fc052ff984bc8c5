using Garrevan.PO.Domain.Entities;
using Garrevan.ST.Data;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class TemplateDocumentoConfiguration : EntityTypeConfiguration<TemplateDocumento>
    {
        public TemplateDocumentoConfiguration()
        {
            HasKey(t => t.IdTemplateDocumento);

            // WithMany() takes no argument, so a category exposes no collection of its documents,
            // yet every document must reference an existing IdTemplateCategoria.
            HasRequired(t => t.TemplateCategoria)
                .WithMany()
                .HasForeignKey(t => t.IdTemplateCategoria);

            Property(t => t.NomeArquivo)
                .IsRequired();

            Property(t => t.Descricao)
                 .IsRequired();

            Property(t => t.NomeOriginal)
                .IsRequired();

            Property(t => t.Extensao)
                .IsRequired();

            // IsRequired on Tamanho changes the column only if that property is a nullable type,
            // because a non-nullable value type already maps to NOT NULL.
            Property(t => t.Tamanho)
                .IsRequired();

            Property(t => t.ContentType)
                .IsRequired();

            Property(t => t.TemplateDocumentoBin)
               .IsRequired();

            HasRequired(t => t.UsuarioCriacao)
                .WithMany()
                .HasForeignKey(t => t.IdUsuarioCriacao);

            HasOptional(t => t.UsuarioAlteracao)
                .WithMany()
                .HasForeignKey(t => t.IdUsuarioAlteracao);

            HasOptional(t => t.UsuarioExclusao)
                .WithMany()
                .HasForeignKey(t => t.IdUsuarioExclusao);
        }
    }
}
