/*
 * Gives ProjetoRisco the generic service operations. The constructor passes its repository to
 * ServiceBase and keeps a typed reference too.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class ProjetoRiscoService : ServiceBase<ProjetoRisco>, IProjetoRiscoService
    {
        private IProjetoRiscoRepository _projetoRiscoRepository;

        public ProjetoRiscoService(IProjetoRiscoRepository projetoRiscoRepository) : base(projetoRiscoRepository)
        {
            _projetoRiscoRepository = projetoRiscoRepository;
        }
    }
}
