/*
 * Gives Perfil the generic service calls by handing its repository to ServiceBase and also keeping
 * a typed reference.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class PerfilService : ServiceBase<Perfil>, IPerfilService
    {
        private IPerfilRepository _perfilRepository;

        public PerfilService(IPerfilRepository perfilRepository) : base(perfilRepository)
        {
            _perfilRepository = perfilRepository;
        }
    }
}
