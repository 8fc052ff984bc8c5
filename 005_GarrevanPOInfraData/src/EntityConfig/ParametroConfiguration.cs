using Garrevan.PO.Domain.Entities;
using Garrevan.ST.Data;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class ParametroConfiguration : EntityTypeConfiguration<Parametro>
    {
        public ParametroConfiguration()
        {
            HasKey(c => c.Id);

            // HasMaxLength(150) sizes the column, and validation rejects names longer than 150
            // characters.
            Property(c => c.Nome)
                .IsRequired()
                .HasMaxLength(150);

            // Valor is stored as ntext, so the schema puts no practical length cap on it.
            Property(c => c.Valor)
                .IsRequired()
                .HasColumnType("ntext");
        }
    }
}
