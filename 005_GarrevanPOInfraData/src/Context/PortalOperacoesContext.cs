/*
 * Defines the Entity Framework 6 context for the portal's data model: one entity set per domain
 * table, plus the mapping rules applied when the model is first built. The static constructor
 * turns off database initialization before any instance exists. OnModelCreating sets global
 * conventions and then registers one configuration class per entity. SaveChanges stamps creation
 * and modification times on tracked entities just before they are written.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Infra.Data.EntityConfig;

namespace Garrevan.PO.Infra.Data.Context
{
    public class PortalOperacoesContext : DbContext
    {
        /// <summary>
        /// Builds a name from the COD_AMBI_EXO environment variable, using "DES" when it is unset
        /// or empty. For example, an unset variable yields "Sql_Token_DES", and "PRD" yields
        /// "Sql_Token_PRD".
        /// </summary>
        private static string getAmbiente()
        {
            var ambiente = System.Environment.GetEnvironmentVariable("COD_AMBI_EXO");
            ambiente = string.IsNullOrEmpty(ambiente) ? "DES" : ambiente;
            return "Sql_Token_" + ambiente;
        }

        static PortalOperacoesContext()
        {
            // A null initializer means EF never creates, drops or migrates the database. The
            // schema must already match the model.
            Database.SetInitializer<PortalOperacoesContext>(null);
        }

        /// <summary>
        /// "PortalOperacoesLocal" is resolved by EF as a named connection string from
        /// configuration, or else as a database name.
        /// </summary>
        public PortalOperacoesContext()
            : base("PortalOperacoesLocal")
        {

        }

        public DbSet<Usuario> Usuario { get; set; }
        public DbSet<Perfil> Perfil { get; set; }
        public DbSet<Area> Area { get; set; }
        public DbSet<Post> Post { get; set; }
        public DbSet<DocumentoPost> DocumentoPost { get; set; }
        public DbSet<NivelCompartilhamento> NivelCompartilhamento { get; set; }
        public DbSet<PostNivelCompartUsuario> PostNivelCompartUsuario { get; set; }
        public DbSet<Parametro> Parametro { get; set; }
        public DbSet<PostComentario> PostComentario { get; set; }
        public DbSet<TemplateCategoria> TemplateCategoria { get; set; }
        public DbSet<TemplateDocumento> TemplateDocumento { get; set; }
        public DbSet<QuestionarioEstrategista> QuestionarioEstrategista { get; set; }
        public DbSet<QuestionarioEstrategistaStatus> QuestionarioEstrategistaStatus { get; set; }
        public DbSet<QuestionarioEstrategistaReportQuinzenal> QuestionarioEstrategistaReportQuinzenal { get; set; }
        public DbSet<QuestionarioRisco> QuestionarioRisco { get; set; }
        public DbSet<Carteira> Carteira { get; set; }
        public DbSet<Assunto> Assunto { get; set; }
        public DbSet<QuestionarioEtapa> QuestionarioEtapa { get; set; }
        public DbSet<QuestionarioDocumentos> QuestionarioDocumentos { get; set; }
        public DbSet<Projeto> Projeto { get; set; }
        public DbSet<ProjetoRisco> ProjetoRisco { get; set; }
        public DbSet<ProjetoStatus> ProjetoStatus { get; set; }
        public DbSet<ProjetoComentario> ProjetoComentario { get; set; }
        public DbSet<ProjetoHorasTrabalhadas> ProjetoHorasTrabalhadas { get; set; }
        public DbSet<IntegrantesProjeto> IntegrantesProjeto { get; set; }
        public DbSet<ProjetoDocumento> ProjetoDocumento { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without this, EF would look for pluralized table names. With it, table names match
            // the entity class names, such as Usuario.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            // With both cascade conventions removed, deleting a principal row does not delete its
            // dependents unless an entity configuration asks for it.
            modelBuilder.Conventions.Remove<OneToManyCascadeDeleteConvention>();
            modelBuilder.Conventions.Remove<ManyToManyCascadeDeleteConvention>();

            // Every string property defaults to a varchar(100) column. The entity configurations
            // registered below can still set other types or lengths, because explicit fluent
            // settings take precedence over these conventions.
            modelBuilder.Properties<string>()
            .Configure(p => p.HasColumnType("varchar"));

            modelBuilder.Properties<string>()
                .Configure(p => p.HasMaxLength(100));

            // Each configuration holds the keys, relationships and column details for one entity
            // in the DbSet list above.
            modelBuilder.Configurations.Add(new UsuarioConfiguration());
            modelBuilder.Configurations.Add(new PerfilConfiguration());
            modelBuilder.Configurations.Add(new AreaConfiguration());
            modelBuilder.Configurations.Add(new PostConfiguration());
            modelBuilder.Configurations.Add(new DocumentoPostConfiguration());
            modelBuilder.Configurations.Add(new NivelCompartilhamentoConfiguration());
            modelBuilder.Configurations.Add(new PostNivelCompartUsuarioConfiguration());
            modelBuilder.Configurations.Add(new ParametroConfiguration());
            modelBuilder.Configurations.Add(new PostComentarioConfiguration());
            modelBuilder.Configurations.Add(new TemplateCategoriaConfiguration());
            modelBuilder.Configurations.Add(new TemplateDocumentoConfiguration());
            modelBuilder.Configurations.Add(new QuestionarioEstrategistaConfiguration());
            modelBuilder.Configurations.Add(new QuestionarioEstrategistaStatusConfiguration());
            modelBuilder.Configurations.Add(new QuestionarioEstrategistaReportQuinzenalConfiguration());
            modelBuilder.Configurations.Add(new QuestionarioRiscoConfiguration());
            modelBuilder.Configurations.Add(new CarteiraConfiguration());
            modelBuilder.Configurations.Add(new AssuntoConfiguration());
            modelBuilder.Configurations.Add(new QuestionarioEtapaConfiguration());
            modelBuilder.Configurations.Add(new QuestionarioDocumentosConfiguration());
            modelBuilder.Configurations.Add(new ProjetoConfiguration());
            modelBuilder.Configurations.Add(new ProjetoRiscoConfiguration());
            modelBuilder.Configurations.Add(new ProjetoStatusConfiguration());
            modelBuilder.Configurations.Add(new ProjetoComentarioConfiguration());
            modelBuilder.Configurations.Add(new ProjetoHorasTrabalhadasConfiguration());
            modelBuilder.Configurations.Add(new IntegrantesProjetoConfiguration());
            modelBuilder.Configurations.Add(new ProjetoDocumentoConfiguration());
        }

        public override int SaveChanges()
        {
            // Entries() runs change detection first, so entity states are current here. Entities
            // with no DataInclusao property are skipped.
            foreach (var entry in this.ChangeTracker.Entries()
                                                     .Where(entry => entry.Entity.GetType().GetProperty("DataInclusao") != null))
            {
                if (entry.State == EntityState.Added)
                {
                    // Only newly added entities get a creation time, so later updates leave
                    // DataInclusao unchanged. DateTime.Now is local server time, not UTC.
                    entry.Property("DataInclusao").CurrentValue = DateTime.Now;
                }
            }

            foreach (var entry in this.ChangeTracker.Entries()
                                        .Where(entry => entry.Entity.GetType().GetProperty("DataAlteracao") != null))
            {
                // Only Modified entries are stamped. Added entries keep whatever DataAlteracao
                // value they already have.
                if (entry.State == EntityState.Modified)
                {
                    entry.Property("DataAlteracao").CurrentValue = DateTime.Now;
                }
            }

            // The timestamps are set before this call, so they are included in the same INSERT or
            // UPDATE statements.
            return base.SaveChanges();
        }
    }
}
