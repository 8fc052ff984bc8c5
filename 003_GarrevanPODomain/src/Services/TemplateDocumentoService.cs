/*
 * Serves TemplateDocumento entities through ServiceBase. Every inherited call goes to the
 * repository passed to the constructor, which is stored typed here too.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class TemplateDocumentoService : ServiceBase<TemplateDocumento>, ITemplateDocumentoService
    {
        private ITemplateDocumentoRepository _templateDocumentoRepository;

        public TemplateDocumentoService(ITemplateDocumentoRepository templateDocumentoRepository) : base(templateDocumentoRepository)
        {
            _templateDocumentoRepository = templateDocumentoRepository;
        }
    }
}
