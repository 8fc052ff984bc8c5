/*
 * Repository for Usuario entities that adds a batch lookup by user id. The Contains check on the
 * list becomes a single SQL IN query, and an empty list returns an empty result. All other members
 * come from RepositoryBase.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Infra.Data.Context;
using System.Collections.Generic;
using System.Linq;

namespace Garrevan.PO.Infra.Data.Repositories
{
    public class UsuarioRepository : RepositoryBase<Usuario>, IUsuarioRepository
    {
        public UsuarioRepository(PortalOperacoesContext context) : base(context)
        {
        }
        public List<Usuario> GetUsuPostByListIDs(List<int> usuIDs)
        {
            return _dbset.Where(p => usuIDs.Contains(p.IdUsuario)).ToList();
        }
    }
}
