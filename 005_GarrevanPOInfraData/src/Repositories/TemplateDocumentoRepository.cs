/*
 * Entity Framework repository for TemplateDocumento entities. It adds no members, so all data
 * access comes from RepositoryBase over the injected shared context.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Infra.Data.Context;

namespace Garrevan.PO.Infra.Data.Repositories
{
    public class TemplateDocumentoRepository : RepositoryBase<TemplateDocumento>, ITemplateDocumentoRepository
    {
        public TemplateDocumentoRepository(PortalOperacoesContext context) : base(context)
        {
        }
    }
}
