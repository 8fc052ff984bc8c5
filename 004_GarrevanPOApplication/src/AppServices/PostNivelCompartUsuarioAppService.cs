/*
 * Application service for PostNivelCompartUsuario link records. Its constructor gives the domain
 * service to the generic base, which must implement the inherited IAppServiceBase members, and
 * stores the same service in a field.
 */
using Garrevan.PO.Common;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Application.AppServices
{
    public class PostNivelCompartUsuarioAppService : AppServiceBase<PostNivelCompartUsuario>, IPostNivelCompartUsuarioAppService
    {
        private readonly IPostNivelCompartUsuarioService _postNivelCompartilhamentoService;

        public PostNivelCompartUsuarioAppService(IPostNivelCompartUsuarioService postNivelCompartilhamentoService)
            : base(postNivelCompartilhamentoService)
        {
            _postNivelCompartilhamentoService = postNivelCompartilhamentoService;
        }
        }
}
