/*
 * Application service for Usuario that passes its domain service to the generic base, which must
 * provide the CRUD members, and keeps it in a field.
 */
using Garrevan.PO.Common;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IServices;
using Garrevan.PO.Application.Interfaces;

namespace Garrevan.PO.Application.AppServices
{
    public class UsuarioAppService : AppServiceBase<Usuario>, IUsuarioAppService
    {
        private readonly IUsuarioService _usuarioService;

        public UsuarioAppService(IUsuarioService usuarioService)
            : base(usuarioService)
        {
            _usuarioService = usuarioService;
        }
    }
}
