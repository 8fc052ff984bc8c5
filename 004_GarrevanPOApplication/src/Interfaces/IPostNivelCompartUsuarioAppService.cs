/*
 * Application contract for PostNivelCompartUsuario with only the generic CRUD members.
 */
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.Application.Interfaces
{
    public interface IPostNivelCompartUsuarioAppService : IAppServiceBase<PostNivelCompartUsuario>
    {

    }
}
