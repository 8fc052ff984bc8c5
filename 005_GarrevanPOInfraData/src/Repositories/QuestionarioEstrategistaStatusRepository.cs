/*
 * Entity Framework repository for QuestionarioEstrategistaStatus entities. It adds no members of
 * its own, so all create, read, update and delete calls come from RepositoryBase over the injected
 * context.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Infra.Data.Context;

namespace Garrevan.PO.Infra.Data.Repositories
{
    public class QuestionarioEstrategistaStatusRepository : RepositoryBase<QuestionarioEstrategistaStatus>, IQuestionarioEstrategistaStatusRepository
    {
        public QuestionarioEstrategistaStatusRepository(PortalOperacoesContext context) : base(context)
        {
        }
    }
}
