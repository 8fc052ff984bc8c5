/*
 * User repository contract that adds a lookup returning the users for a list of ids.
 */
using Garrevan.PO.Domain.Entities;
using System.Collections.Generic;

namespace Garrevan.PO.Domain.Interfaces.IRepositories
{
    public interface IUsuarioRepository : IRepositoryBase<Usuario>
    {
        List<Usuario> GetUsuPostByListIDs(List<int> usuIDs);
    }
}
