/*
 * Application service for TemplateDocumento that declares no members of its own. The injected
 * domain service goes to the generic base for CRUD and is also kept in a field.
 */
using Garrevan.PO.Common;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Application.AppServices
{
    public class TemplateDocumentoAppService : AppServiceBase<TemplateDocumento>, ITemplateDocumentoAppService
    {
        private readonly ITemplateDocumentoService _templateDocumentoService;

        public TemplateDocumentoAppService(ITemplateDocumentoService templateDocumentoService)
            : base(templateDocumentoService)
        {
            _templateDocumentoService = templateDocumentoService;
        }
    }
}
