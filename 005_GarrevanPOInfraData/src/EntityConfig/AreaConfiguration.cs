/*
 * Maps the Area entity for Entity Framework 6: IdArea is the primary key, and Nome is a
 * non-nullable column that validation rejects when null.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.ST.Data;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class AreaConfiguration : EntityTypeConfiguration<Area>
    {
        public AreaConfiguration()
        {
            HasKey(c => c.IdArea);

            Property(c => c.Nome)
                .IsRequired();
        }
    }
}
