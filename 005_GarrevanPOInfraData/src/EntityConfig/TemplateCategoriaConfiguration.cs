using Garrevan.PO.Domain.Entities;
using Garrevan.ST.Data;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class TemplateCategoriaConfiguration : EntityTypeConfiguration<TemplateCategoria>
    {
        public TemplateCategoriaConfiguration()
        {
            HasKey(c => c.IdCategoria);

            Property(c => c.Nome)
                .IsRequired();

            Property(c => c.Descricao)
                .IsRequired();

            HasRequired(c => c.UsuarioCriacao)
                .WithMany()
                .HasForeignKey(c => c.IdUsuarioCriacao);

            // The alteration and exclusion links are optional, so their foreign keys are nullable
            // and a category can be saved with only IdUsuarioCriacao set.
            HasOptional(c => c.UsuarioAlteracao)
                .WithMany()
                .HasForeignKey(c => c.IdUsuarioAlteracao);

            HasOptional(c => c.UsuarioExclusao)
                .WithMany()
                .HasForeignKey(c => c.IdUsuarioExclusao);
        }
    }
}
