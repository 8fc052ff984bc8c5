/*
 * Provides the inherited add, query, update, remove and save calls for ProjetoStatus. It passes
 * its repository to ServiceBase and also keeps it typed.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class ProjetoStatusService : ServiceBase<ProjetoStatus>, IProjetoStatusService
    {
        private IProjetoStatusRepository _projetoStatusRepository;

        public ProjetoStatusService(IProjetoStatusRepository projetoStatusRepository) : base(projetoStatusRepository)
        {
            _projetoStatusRepository = projetoStatusRepository;
        }
    }
}
