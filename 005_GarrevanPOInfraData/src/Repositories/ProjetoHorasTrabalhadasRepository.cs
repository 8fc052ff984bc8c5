/*
 * Entity Framework repository for ProjetoHorasTrabalhadas entities. It adds no members, so all
 * create, read, update and delete calls come from RepositoryBase over the injected context.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Infra.Data.Context;

namespace Garrevan.PO.Infra.Data.Repositories
{
    public class ProjetoHorasTrabalhadasRepository : RepositoryBase<ProjetoHorasTrabalhadas>, IProjetoHorasTrabalhadasRepository
    {
        public ProjetoHorasTrabalhadasRepository(PortalOperacoesContext context) : base(context)
        {
        }
    }
}
