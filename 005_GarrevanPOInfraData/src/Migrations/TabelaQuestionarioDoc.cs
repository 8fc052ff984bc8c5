/*
 * Migration that creates and removes the QuestionarioDocumentos table. Up builds it with an
 * identity key, required text columns capped at 100 characters, a required binary column and audit
 * columns for creation, change and deletion. It then adds foreign keys to QuestionarioEstrategista
 * and three to Usuario, plus an index on each of those four columns. Down undoes this in reverse
 * order: constraints first, then indexes, then the table.
 */
namespace Garrevan.PO.Infra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TabelaQuestionarioDoc : DbMigration
    {
        public override void Up()
        {
            // Only the creation date and creating user are required among the audit columns;
            // DataAlteracao, DataExclusao and their user ids are nullable, so a new row needs none
            // of them.
            CreateTable(
                "dbo.QuestionarioDocumentos",
                c => new
                    {
                        IdQuestionarioDocumentos = c.Int(nullable: false, identity: true),
                        CodigoProcesso = c.String(nullable: false, maxLength: 100),
                        CodigoContrato = c.String(nullable: false, maxLength: 100),
                        CodigoParceiro = c.String(nullable: false, maxLength: 100),
                        NomeDocumento = c.String(nullable: false, maxLength: 100),
                        IdDocumento = c.Int(nullable: false),
                        TipoArquivo = c.String(nullable: false, maxLength: 100),
                        Extension = c.Binary(nullable: false),
                        DataCriacao = c.DateTime(nullable: false),
                        DataAlteracao = c.DateTime(),
                        DataExclusao = c.DateTime(),
                        IdUsuarioCriacao = c.Int(nullable: false),
                        IdUsuarioAlteracao = c.Int(),
                        IdUsuarioExclusao = c.Int(),
                        IdQuestionarioEstrategista = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IdQuestionarioDocumentos)
                .ForeignKey("dbo.QuestionarioEstrategista", t => t.IdQuestionarioEstrategista)
                .ForeignKey("dbo.Usuario", t => t.IdUsuarioAlteracao)
                .ForeignKey("dbo.Usuario", t => t.IdUsuarioCriacao)
                .ForeignKey("dbo.Usuario", t => t.IdUsuarioExclusao)
                .Index(t => t.IdUsuarioCriacao)
                .Index(t => t.IdUsuarioAlteracao)
                .Index(t => t.IdUsuarioExclusao)
                .Index(t => t.IdQuestionarioEstrategista);
            
        }
        
        /// <summary>
        /// Each constraint is identified by table, column and principal table, from which Entity
        /// Framework builds the same default name Up gave it, so renaming a column in Up needs the
        /// same change here.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.QuestionarioDocumentos", "IdUsuarioExclusao", "dbo.Usuario");
            DropForeignKey("dbo.QuestionarioDocumentos", "IdUsuarioCriacao", "dbo.Usuario");
            DropForeignKey("dbo.QuestionarioDocumentos", "IdUsuarioAlteracao", "dbo.Usuario");
            DropForeignKey("dbo.QuestionarioDocumentos", "IdQuestionarioEstrategista", "dbo.QuestionarioEstrategista");
            DropIndex("dbo.QuestionarioDocumentos", new[] { "IdQuestionarioEstrategista" });
            DropIndex("dbo.QuestionarioDocumentos", new[] { "IdUsuarioExclusao" });
            DropIndex("dbo.QuestionarioDocumentos", new[] { "IdUsuarioAlteracao" });
            DropIndex("dbo.QuestionarioDocumentos", new[] { "IdUsuarioCriacao" });
            // Dropping the table discards every stored document row; nothing here copies them
            // elsewhere first.
            DropTable("dbo.QuestionarioDocumentos");
        }
    }
}
