/*
 * Application service for PostComentario that passes its domain service to the generic base, which
 * supplies the CRUD operations, and keeps a typed reference to that service.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Application.AppServices
{
    public class PostComentarioAppService : AppServiceBase<PostComentario>, IPostComentarioAppService
    {
        private readonly IPostComentarioService _postComentarioService;

        public PostComentarioAppService(IPostComentarioService postComentarioService)
            : base(postComentarioService)
        {
            _postComentarioService = postComentarioService;
        }
    }
}
