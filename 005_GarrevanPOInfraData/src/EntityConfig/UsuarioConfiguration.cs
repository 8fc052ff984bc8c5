using Garrevan.PO.Domain.Entities;
using Garrevan.ST.Data;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class UsuarioConfiguration : EntityTypeConfiguration<Usuario>
    {
        public UsuarioConfiguration()
        {
            HasKey(c => c.IdUsuario);

            Property(c => c.Nome)
                .IsRequired()
                .HasMaxLength(150);

            Property(c => c.Funcional)
                .IsRequired();

            Property(c => c.RACF)
                .IsRequired();

            Property(c => c.Funcional)
                .IsRequired();

            Property(c => c.Cargo)
                .IsRequired();

            // The optional self-reference lets users form a hierarchy, and a null IdUsuarioPai
            // marks a user with no parent.
            HasOptional(u => u.UsuarioPai)
                .WithMany()
                .HasForeignKey(u => u.IdUsuarioPai);

            // A user cannot be saved unless IdArea and IdPerfil both point at existing rows.
            HasRequired(u => u.Area)
                .WithMany()
                .HasForeignKey(u => u.IdArea);

            HasRequired(u => u.Perfil)
                .WithMany()
                .HasForeignKey(u => u.IdPerfil);
        }
    }
}
