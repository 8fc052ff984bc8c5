/*
 * Wraps the id-only Ocorrencia entity in the ServiceBase operations. The given repository is
 * passed to the base and also stored in a typed field.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class OcorrenciaService : ServiceBase<Ocorrencia>, IOcorrenciaService
    {
        private IOcorrenciaRepository _ocorrenciaRepository;

        public OcorrenciaService(IOcorrenciaRepository ocorrenciaRepository) : base(ocorrenciaRepository)
        {
            _ocorrenciaRepository = ocorrenciaRepository;
        }
    }
}
