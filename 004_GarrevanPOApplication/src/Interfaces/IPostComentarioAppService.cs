/*
 * Application contract for PostComentario with only the generic CRUD members.
 */
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.Application.Interfaces
{
    public interface IPostComentarioAppService : IAppServiceBase<PostComentario>
    {

    }
}
