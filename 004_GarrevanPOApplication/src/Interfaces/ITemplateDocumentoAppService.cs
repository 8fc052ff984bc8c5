/*
 * Application contract for TemplateDocumento with only the generic CRUD members.
 */
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.Application.Interfaces
{
    public interface ITemplateDocumentoAppService : IAppServiceBase<TemplateDocumento>
    {
            
    }
}
