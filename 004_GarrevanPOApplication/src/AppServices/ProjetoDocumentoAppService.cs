/*
 * Wraps the injected project-document domain service in the generic application base class; the
 * class adds no operations of its own and keeps that same service in a private field.
 */
namespace Garrevan.PO.Application.AppServices
{
    using Interfaces;
    using Domain.Entities;
    using Domain.Interfaces.IServices;

    public class ProjetoDocumentoAppService : AppServiceBase<ProjetoDocumento>, IProjetoDocumentoAppService
    {
        private readonly IProjetoDocumentoService _projetoDocumentoService;

        public ProjetoDocumentoAppService(IProjetoDocumentoService projetoDocumentoService)
            : base(projetoDocumentoService)
        {
            _projetoDocumentoService = projetoDocumentoService;
        }


    }
}
