/*
 * Repository for Post entities that adds a batch lookup by id. The Contains check on the list
 * becomes a single SQL IN query, and an empty list returns an empty result. All other members come
 * from RepositoryBase.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Infra.Data.Context;
using System.Collections.Generic;
using System.Linq;

namespace Garrevan.PO.Infra.Data.Repositories
{
    public class PostRepository : RepositoryBase<Post>, IPostRepository
    {
        public PostRepository(PortalOperacoesContext context) : base(context)
        {
        }

        public List<Post> GetPostByListIDs(List<int> postIDs)
        {
            return _dbset.Where(p => postIDs.Contains(p.IdPost)).ToList();
        }
    }
}
