/*
 * Wraps the injected project domain service in the generic application base class, adding no
 * members beyond a field that keeps the same service.
 */
namespace Garrevan.PO.Application.AppServices
{
    using Interfaces;
    using Domain.Entities;
    using Domain.Interfaces.IServices;

    public class ProjetoAppService : AppServiceBase<Projeto>, IProjetoAppService
    {
        private readonly IProjetoService _projetoService;

        public ProjetoAppService(IProjetoService projetoService)
            : base(projetoService)
        {
            _projetoService = projetoService;
        }

       
    }
}
