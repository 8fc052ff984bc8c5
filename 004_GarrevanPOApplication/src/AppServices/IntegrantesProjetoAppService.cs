/*
 * Application service for IntegrantesProjeto whose operations are all inherited; the injected
 * service is passed to the base, which forwards each call to it.
 */
using System.Linq.Expressions;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IServices;
using Garrevan.PO.Infra.Data.Context;

namespace Garrevan.PO.Application.AppServices
{
    public class IntegrantesProjetoAppService : AppServiceBase<IntegrantesProjeto>, IIntegrantesProjetoAppService
    {
        readonly IIntegrantesProjetoService _integrantesProjetoService;

        public IntegrantesProjetoAppService(IIntegrantesProjetoService integrantesProjetoService)
            : base(integrantesProjetoService)
        {
            // Same instance the base holds, kept under its entity-specific interface.
            _integrantesProjetoService = integrantesProjetoService;
        }
    }
}
