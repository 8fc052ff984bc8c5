/*
 * Application service for NivelCompartilhamento that adds no members of its own. Its constructor
 * passes the injected domain service to the generic base, which must provide every IAppServiceBase
 * operation, and it also keeps that same instance in a typed field.
 */
using Garrevan.PO.Common;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Application.AppServices
{
    public class NivelCompartilhamentoAppService : AppServiceBase<NivelCompartilhamento>, INivelCompartilhamentoAppService
    {
        private readonly INivelCompartilhamentoService _nivelCompartilhamentoService;

        public NivelCompartilhamentoAppService(INivelCompartilhamentoService nivelCompartilhamentoService)
            : base(nivelCompartilhamentoService)
        {
            _nivelCompartilhamentoService = nivelCompartilhamentoService;
        }
    }
}
