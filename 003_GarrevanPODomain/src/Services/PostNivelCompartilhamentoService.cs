/*
 * Serves PostNivelCompartUsuario entities through ServiceBase, although its class name differs
 * from that entity's name. The repository it receives goes to the base and is also stored under
 * its typed interface.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class PostNivelCompartilhamentoService : ServiceBase<PostNivelCompartUsuario>, IPostNivelCompartUsuarioService
    {
        private IPostNivelCompartUsuarioRepository _postNivelCompartilhamentoRepository;

        public PostNivelCompartilhamentoService(IPostNivelCompartUsuarioRepository postNivelCompartilhamentoRepository) :base(postNivelCompartilhamentoRepository)
        {
            _postNivelCompartilhamentoRepository = postNivelCompartilhamentoRepository;
        }
    }
}
