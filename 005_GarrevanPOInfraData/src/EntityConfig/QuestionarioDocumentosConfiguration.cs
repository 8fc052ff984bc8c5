/*
 * Maps QuestionarioDocumentos for Entity Framework: each row is keyed by IdQuestionarioDocumentos,
 * has non-nullable name, description, original name, extension, size, content type and binary
 * columns, belongs to one required QuestionarioEstrategista, and records a required creating user
 * plus optional changing and deleting users.
 */
using Garrevan.PO.Domain.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Garrevan.PO.Infra.Data.EntityConfig
{
    public class QuestionarioDocumentosConfiguration : EntityTypeConfiguration<QuestionarioDocumentos>
    {
        public QuestionarioDocumentosConfiguration()
        {
            //chave primaria
            HasKey(t => t.IdQuestionarioDocumentos);

            //propriedades obrigatorias
            Property(t => t.NomeArquivo).IsRequired();
            Property(t => t.Descricao).IsRequired();
            Property(t => t.NomeOriginal).IsRequired();
            Property(t => t.Extensao).IsRequired();
            Property(t => t.Tamanho).IsRequired();
            Property(t => t.ContentType).IsRequired();
            // QuestionarioDocumentoBin is required as well, so a row cannot be saved with that
            // column null.
            Property(t => t.QuestionarioDocumentoBin).IsRequired();

            //relacionamentos 1 para N

            //Usuario
            HasRequired(t => t.UsuarioCriacao).WithMany().HasForeignKey(t => t.IdUsuarioCriacao);
            // Changing and deleting users are optional ends, leaving their foreign keys null until
            // those actions occur.
            HasOptional(t => t.UsuarioAlteracao).WithMany().HasForeignKey(t => t.IdUsuarioAlteracao);
            HasOptional(t => t.UsuarioExclusao).WithMany().HasForeignKey(t => t.IdUsuarioExclusao);
            //Questionarios
            HasRequired(t => t.QuestionarioEstrategista).WithMany().HasForeignKey(t => t.IdQuestionarioEstrategista);
        }
    }
}
