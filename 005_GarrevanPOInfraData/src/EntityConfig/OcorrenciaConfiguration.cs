/*
 * Maps Ocorrencia with IdOcorrencia as its primary key; every other column keeps Entity
 * Framework's conventional mapping.
 */
using Garrevan.PO.Domain.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class OcorrenciaConfiguration : EntityTypeConfiguration<Ocorrencia>
    {
        public OcorrenciaConfiguration()
        {
            //Chave primária
            HasKey(x => x.IdOcorrencia);
        }
    }
}
