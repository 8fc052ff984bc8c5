/*
 * Post application contract that adds two DTO queries: the posts a user can see, and one post's
 * details.
 */
using System.Collections.Generic;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.DTOs;

namespace Garrevan.PO.Application.Interfaces
{
    public interface IPostAppService : IAppServiceBase<Post>
    {
        List<PostDTO> BuscarPostsCompartilhadosPorUsuarioPai(Usuario usuario);
        PostDTO BuscaInfoPostComentarios(int IdPost); 
    }
}
