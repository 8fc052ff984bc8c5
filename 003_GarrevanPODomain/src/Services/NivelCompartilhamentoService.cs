/*
 * Provides the inherited ServiceBase operations for NivelCompartilhamento. The single repository
 * it receives goes to the base constructor and is also kept in a private typed field, so both
 * refer to one object.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class NivelCompartilhamentoService : ServiceBase<NivelCompartilhamento>, INivelCompartilhamentoService
    {
        private INivelCompartilhamentoRepository _nivelCompartilhamentoRepository;

        public NivelCompartilhamentoService(INivelCompartilhamentoRepository nivelCompartilhamentoRepository) : base(nivelCompartilhamentoRepository)
        {
            _nivelCompartilhamentoRepository = nivelCompartilhamentoRepository;
        }
    }
}
