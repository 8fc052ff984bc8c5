/*
 * Application service for Parametro that passes its domain service to the generic base, which
 * supplies all CRUD members, and keeps the service in a field.
 */
using Garrevan.PO.Common;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Application.AppServices
{
    public class ParametroAppService : AppServiceBase<Parametro>, IParametroAppService
    {
        private readonly IParametroService _parametroService;

        public ParametroAppService(IParametroService parametroService)
            : base(parametroService)
        {
            _parametroService = parametroService;
        }
    }
}
