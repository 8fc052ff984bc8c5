/*
 * Declares the Carteira application service as IAppServiceBase<Carteira> alone; Bootstraper binds
 * it to CarteiraAppService.
 */
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.Application.Interfaces
{
    public interface ICarteiraAppService : IAppServiceBase<Carteira>
    {
    }
}
