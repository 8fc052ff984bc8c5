/*
 * Entity Framework repository for QuestionarioDocumentos entities. It adds no members, so all
 * create, read, update and delete calls come from RepositoryBase over the injected context.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Infra.Data.Context;

namespace Garrevan.PO.Infra.Data.Repositories
{
    public class QuestionarioDocumentosRepository : RepositoryBase<QuestionarioDocumentos>, IQuestionarioDocumentosRepository
    {
        public QuestionarioDocumentosRepository(PortalOperacoesContext context) : base(context)
        {
        }
    }
}
