/*
 * Exposes the ServiceBase operations for hours-worked records. All inherited calls reach the
 * repository handed to the constructor, which also stores it under its typed interface for this
 * class.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class ProjetoHorasTrabalhadasService : ServiceBase<ProjetoHorasTrabalhadas>, IProjetoHorasTrabalhadasService
    {
        private IProjetoHorasTrabalhadasRepository _projetoHorasTrabalhadasRepository;

        public ProjetoHorasTrabalhadasService(IProjetoHorasTrabalhadasRepository projetoHorasTrabalhadasRepository) : base(projetoHorasTrabalhadasRepository)
        {
            _projetoHorasTrabalhadasRepository = projetoHorasTrabalhadasRepository;
        }
    }
}
