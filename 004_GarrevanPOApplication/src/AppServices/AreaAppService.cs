/*
 * Application service for Area entities that gives the injected domain service to the generic
 * base, which must supply every CRUD member because this class declares none.
 */
using Garrevan.PO.Common;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Application.AppServices
{
    public class AreaAppService : AppServiceBase<Area>, IAreaAppService
    {
        private readonly IAreaService _areaService;

        public AreaAppService(IAreaService areaService)
            : base(areaService)
        {
            _areaService = areaService;
        }
    }
}
