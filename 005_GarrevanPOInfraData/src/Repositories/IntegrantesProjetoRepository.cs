/*
 * Entity Framework repository for IntegrantesProjeto entities. It adds no members, so all create,
 * read, update and delete calls come from RepositoryBase over the injected context.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Infra.Data.Context;

namespace Garrevan.PO.Infra.Data.Repositories
{
    public class IntegrantesProjetoRepository : RepositoryBase<IntegrantesProjeto>, IIntegrantesProjetoRepository
    {
        public IntegrantesProjetoRepository(PortalOperacoesContext context) : base(context)
        {
        }
    
    }
}
