/*
 * Gives Assunto records the shared add, query, update, remove and save operations by handing its
 * typed repository to ServiceBase.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class AssuntoService : ServiceBase<Assunto>, IAssuntoService
    {
        private IAssuntoRepository _assuntoRepository;

        public AssuntoService(IAssuntoRepository assuntoRepository) : base(assuntoRepository)
        {
            _assuntoRepository = assuntoRepository;
        }
    }
}
