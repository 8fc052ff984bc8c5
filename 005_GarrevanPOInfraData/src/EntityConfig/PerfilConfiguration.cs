using Garrevan.PO.Domain.Entities;
using Garrevan.ST.Data;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class PerfilConfiguration : EntityTypeConfiguration<Perfil>
    {
        public PerfilConfiguration()
        {
            HasKey(c => c.IdPerfil);

            // Same 150-character limit as Usuario.Nome.
            Property(c => c.Nome)
                .IsRequired()
                .HasMaxLength(150);
        }
    }
}
