/*
 * Application contract for Parametro with only the generic CRUD members.
 */
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.Application.Interfaces
{
    public interface IParametroAppService : IAppServiceBase<Parametro>
    {
            
    }
}
