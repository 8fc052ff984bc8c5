/*
 * Maps Carteira for Entity Framework, with IdCarteira as primary key and NomeCarteira as a
 * required, non-nullable column.
 */
using Garrevan.PO.Domain.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class CarteiraConfiguration : EntityTypeConfiguration<Carteira>
    {
        public CarteiraConfiguration()
        {
            //chave primaria
            HasKey(c => c.IdCarteira);

            //propriedades obrigatorias
            Property(c => c.NomeCarteira).IsRequired();
        }
    }
}
