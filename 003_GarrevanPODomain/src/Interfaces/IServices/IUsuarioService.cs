/*
 * Usuario service contract: the shared generic operations plus a lookup taking a list of integer
 * IDs.
 */
using System.Collections.Generic;
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.Domain.Interfaces.IServices
{
    public interface IUsuarioService : IServiceBase<Usuario>
    {
        List<Usuario> GetUsuariosByListIDs(List<int> usuIDs);
    }
}
