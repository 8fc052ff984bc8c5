/*
 * Exposes the ServiceBase operations for Carteira. Its constructor hands the repository to the
 * base and also keeps it in a typed field.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class CarteiraService : ServiceBase<Carteira>, ICarteiraService
    {
        private ICarteiraRepository _carteiraRepository;

        public CarteiraService(ICarteiraRepository carteiraRepository) : base(carteiraRepository)
        {
            _carteiraRepository = carteiraRepository;
        }
    }
}
