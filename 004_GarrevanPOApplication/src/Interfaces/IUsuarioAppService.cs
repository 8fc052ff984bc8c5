/*
 * Application contract for Usuario with only the generic CRUD members.
 */
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.Application.Interfaces
{
    public interface IUsuarioAppService : IAppServiceBase<Usuario>
    {

    }
}
