/*
 * Entity Framework repository for Carteira entities. It adds no members, so all data access comes
 * from RepositoryBase over the injected context.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Infra.Data.Context;

namespace Garrevan.PO.Infra.Data.Repositories
{
    public class CarteiraRepository : RepositoryBase<Carteira>, ICarteiraRepository
    {
        public CarteiraRepository(PortalOperacoesContext context) : base(context)
        {
        }
    }
}
