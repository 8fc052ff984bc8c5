/*
 * Declares the Area repository as IRepositoryBase<Area> alone; Bootstraper binds it to
 * AreaRepository.
 */
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.Domain.Interfaces.IRepositories
{
    public interface IAreaRepository : IRepositoryBase<Area>
    {
    }
}
