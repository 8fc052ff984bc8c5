/*
 * Application service for ProjetoHorasTrabalhadas with no members beyond the constructor; every
 * inherited operation is forwarded to the service passed into the base.
 */
using System.Linq.Expressions;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IServices;
using Garrevan.PO.Infra.Data.Context;

namespace Garrevan.PO.Application.AppServices
{
    public class ProjetoHorasTrabalhadasAppService : AppServiceBase<ProjetoHorasTrabalhadas>, IProjetoHorasTrabalhadasAppService
    {
        readonly IProjetoHorasTrabalhadasService _projetoHorasTrabalhadasService;

        public ProjetoHorasTrabalhadasAppService(IProjetoHorasTrabalhadasService projetoHorasTrabalhadasService)
            : base(projetoHorasTrabalhadasService)
        {
            // Same instance given to the base constructor, stored here with its narrower interface
            // type so members of IProjetoHorasTrabalhadasService stay reachable.
            _projetoHorasTrabalhadasService = projetoHorasTrabalhadasService;
        }
    }
}
