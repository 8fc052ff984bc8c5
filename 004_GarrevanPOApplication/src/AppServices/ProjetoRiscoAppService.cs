using System.Linq.Expressions;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IServices;
using Garrevan.PO.Infra.Data.Context;

namespace Garrevan.PO.Application.AppServices
{
    /// <summary>
    /// Exposes the inherited operations for ProjetoRisco, with the injected IProjetoRiscoService
    /// acting as the base's forwarding target.
    /// </summary>
    public class ProjetoRiscoAppService : AppServiceBase<ProjetoRisco>, IProjetoRiscoAppService
    {
        readonly IProjetoRiscoService _projetoRiscoService;

        public ProjetoRiscoAppService(IProjetoRiscoService projetoRiscoService)
            : base(projetoRiscoService)
        {
            // Keeps the same service under its ProjetoRisco-specific interface type.
            _projetoRiscoService = projetoRiscoService;
        }
    }
}
