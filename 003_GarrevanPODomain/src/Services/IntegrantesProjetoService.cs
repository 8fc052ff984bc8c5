/*
 * Serves project membership records through the ServiceBase operations. The constructor passes one
 * repository to the base and also stores it as its typed interface, so both paths reach the same
 * instance.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class IntegrantesProjetoService : ServiceBase<IntegrantesProjeto>, IIntegrantesProjetoService
    {
        private IIntegrantesProjetoRepository _integranteProjetoRepository;

        public IntegrantesProjetoService(IIntegrantesProjetoRepository integranteProjetoRepository) : base(integranteProjetoRepository)
        {
            _integranteProjetoRepository = integranteProjetoRepository;
        }
    }
}
