/*
 * Application contract for TemplateCategoria with only the generic CRUD members.
 */
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.Application.Interfaces
{
    public interface ITemplateCategoriaAppService : IAppServiceBase<TemplateCategoria>
    {
            
    }
}
