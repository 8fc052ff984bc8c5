/*
 * Exposes the ServiceBase operations for PostComentario. Every inherited call forwards to the
 * repository handed to the constructor, which is also kept in a typed field.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class PostComentarioService : ServiceBase<PostComentario>, IPostComentarioService
    {
        private IPostComentarioRepository _postComentarioRepository;

        public PostComentarioService(IPostComentarioRepository postComentarioRepository) :base(postComentarioRepository)
        {
            _postComentarioRepository = postComentarioRepository;
        }
    }
}
