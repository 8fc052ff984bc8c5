using Garrevan.PO.Domain.Entities;
using Garrevan.ST.Data;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class NivelCompartilhamentoConfiguration : EntityTypeConfiguration<NivelCompartilhamento>
    {
        public NivelCompartilhamentoConfiguration()
        {
            HasKey(n => n.IdNivelCompartilhamento);

            // Each sharing level must name the user who created it.
            HasRequired(n => n.UsuarioInclusao)
                .WithMany()
                .HasForeignKey(n => n.IdUsuarioInclusao);
        }
    }
}
