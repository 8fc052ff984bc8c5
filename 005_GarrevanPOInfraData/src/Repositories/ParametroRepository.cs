/*
 * Entity Framework repository for Parametro entities. It adds no members, so all data access comes
 * from RepositoryBase over the injected context.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Infra.Data.Context;

namespace Garrevan.PO.Infra.Data.Repositories
{
    public class ParametroRepository : RepositoryBase<Parametro>, IParametroRepository
    {
        public ParametroRepository(PortalOperacoesContext context) : base(context)
        {
        }
    }
}
