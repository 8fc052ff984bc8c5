/*
 * Application service for Perfil that passes its domain service to the generic base, which must
 * implement the inherited CRUD members, and stores it in a field.
 */
using Garrevan.PO.Common;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Application.AppServices
{
    public class PerfilAppService : AppServiceBase<Perfil>, IPerfilAppService
    {
        private readonly IPerfilService _perfilService;

        public PerfilAppService(IPerfilService perfilService)
            : base(perfilService)
        {
            _perfilService = perfilService;
        }
    }
}
