/*
 * Gives Area the generic service operations by passing its repository to ServiceBase, which
 * forwards every call to it.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class AreaService : ServiceBase<Area>, IAreaService
    {
        private IAreaRepository _areaRepository;

        public AreaService(IAreaRepository areaRepository) : base(areaRepository)
        {
            _areaRepository = areaRepository;
        }
    }
}
