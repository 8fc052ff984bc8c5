/*
 * Serves ProjetoDocumento entities with the inherited ServiceBase calls. The repository given to
 * the constructor is both passed to the base and kept in a typed field.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class ProjetoDocumentoService : ServiceBase<ProjetoDocumento>, IProjetoDocumentoService
    {
        private IProjetoDocumentoRepository _projetoDocumentoRepository;

        public ProjetoDocumentoService(IProjetoDocumentoRepository projetoDocumentoRepository) : base(projetoDocumentoRepository)
        {
            _projetoDocumentoRepository = projetoDocumentoRepository;
        }
    }
}
