/*
 * Entity Framework repository for Assunto entities. It adds no members, so all data access comes
 * from RepositoryBase over the injected context.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Infra.Data.Context;

namespace Garrevan.PO.Infra.Data.Repositories
{
    public class AssuntoRepository : RepositoryBase<Assunto>, IAssuntoRepository
    {
        public AssuntoRepository(PortalOperacoesContext context) : base(context)
        {
        }
    }
}
