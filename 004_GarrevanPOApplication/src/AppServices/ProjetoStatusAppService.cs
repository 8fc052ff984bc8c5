using System.Linq.Expressions;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IServices;
using Garrevan.PO.Infra.Data.Context;

namespace Garrevan.PO.Application.AppServices
{
    /// <summary>
    /// Connects ProjetoStatus to the generic forwarding base; the constructor passes the injected
    /// status service upward, so the inherited calls all reach it.
    /// </summary>
    public class ProjetoStatusAppService : AppServiceBase<ProjetoStatus>, IProjetoStatusAppService
    {
        readonly IProjetoStatusService _projetoStatusService;

        public ProjetoStatusAppService(IProjetoStatusService projetoStatusService)
            : base(projetoStatusService)
        {
            // Holds the same instance as the base, typed as IProjetoStatusService.
            _projetoStatusService = projetoStatusService;
        }
    }
}
