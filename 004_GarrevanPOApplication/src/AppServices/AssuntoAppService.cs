/*
 * Binds the generic forwarding base to Assunto, handing the injected IAssuntoService to the base
 * so every inherited call reaches that service.
 */
using System.Linq.Expressions;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IServices;
using Garrevan.PO.Infra.Data.Context;

namespace Garrevan.PO.Application.AppServices
{
    public class AssuntoAppService : AppServiceBase<Assunto>, IAssuntoAppService
    {
        readonly IAssuntoService _assuntoService;

        public AssuntoAppService(IAssuntoService assuntoService)
            : base(assuntoService)
        {
            _assuntoService = assuntoService;
        }
    }
}
