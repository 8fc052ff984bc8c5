/*
 * Maps the Assunto entity for Entity Framework, keying it on IdAssunto and making NomeAssunto a
 * non-nullable column.
 */
using Garrevan.PO.Domain.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class AssuntoConfiguration : EntityTypeConfiguration<Assunto>
    {
        public AssuntoConfiguration()
        {
            HasKey(a => a.IdAssunto);
            Property(a => a.NomeAssunto)
                .IsRequired();
        }
    }
}
