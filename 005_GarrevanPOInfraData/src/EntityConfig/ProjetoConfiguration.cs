/*
 * Defines the Entity Framework mapping for Projeto: its key, a required name, a length-limited
 * text column, and foreign keys to a required risk and status, a required creating user, and
 * optional changing, deleting, analyst, developer and focal-point users.
 */
using Garrevan.PO.Domain.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class ProjetoConfiguration : EntityTypeConfiguration<Projeto>
    {
        public ProjetoConfiguration()
        {
            //Chave primária
            HasKey(x => x.IdProjeto);

            Property(p => p.NomeProjeto).IsRequired();
            // PercentualConclusao and ProjetoNivelOY are listed without facets, so they keep their
            // conventional column type and nullability.
            Property(p => p.PercentualConclusao);
            Property(p => p.ProjetoNivelOY);
            Property(p => p.DataInicio).IsOptional();
            // OutrasInformacoes gets a 4000-character column length.
            Property(p => p.OutrasInformacoes).HasMaxLength(4000);

            //Relacionamentos 1 para N

            HasRequired(p => p.UsuarioInclusao).WithMany().HasForeignKey(p => p.IdUsuarioInclusao);
            HasOptional(p => p.UsuarioAlteracao).WithMany().HasForeignKey(p => p.IdUsuarioAlteracao);
            HasOptional(p => p.UsuarioExclusao).WithMany().HasForeignKey(p => p.IdUsuarioExclusao);
            // Risk and status are required ends, so a Projeto needs valid IdRisco and
            // IdProjetoStatus values to be saved.
            HasRequired(p => p.ProjetoRisco).WithMany().HasForeignKey(p => p.IdRisco);
            HasRequired(p => p.ProjetoStatus).WithMany().HasForeignKey(p => p.IdProjetoStatus);
            HasOptional(p => p.UsuarioAnalista).WithMany().HasForeignKey(p => p.IdUsuarioAnalista);
            HasOptional(p => p.UsuarioDesenvolvedor).WithMany().HasForeignKey(p => p.IdUsuarioDesenvolvedor);
            HasOptional(p => p.UsuarioPontoFocal).WithMany().HasForeignKey(p => p.IdUsuarioPontoFocal);
        }
    }
}
