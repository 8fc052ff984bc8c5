/*
 * Serves Projeto entities through ServiceBase. Its one repository goes to the base constructor and
 * is also saved in a typed field.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class ProjetoService : ServiceBase<Projeto>, IProjetoService
    {
        private IProjetoRepository _projetoRepository;

        public ProjetoService(IProjetoRepository projetoRepository) : base(projetoRepository)
        {
            _projetoRepository = projetoRepository;
        }
    }
}
