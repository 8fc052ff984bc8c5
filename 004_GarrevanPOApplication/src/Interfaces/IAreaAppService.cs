/*
 * Application contract for Area with only the generic CRUD members.
 */
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.Application.Interfaces
{
    public interface IAreaAppService : IAppServiceBase<Area>
    {
            
    }
}
