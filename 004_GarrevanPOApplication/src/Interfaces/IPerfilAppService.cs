/*
 * Application contract for Perfil with only the generic CRUD members.
 */
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.Application.Interfaces
{
    public interface IPerfilAppService : IAppServiceBase<Perfil>
    {
            
    }
}
