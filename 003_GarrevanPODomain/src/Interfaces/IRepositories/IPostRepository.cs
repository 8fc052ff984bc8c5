/*
 * Post repository contract that adds a lookup returning the posts for a list of ids.
 */
using Garrevan.PO.Domain.Entities;
using System.Collections.Generic;

namespace Garrevan.PO.Domain.Interfaces.IRepositories
{
    public interface IPostRepository : IRepositoryBase<Post>
    {
        List<Post> GetPostByListIDs(List<int> postIDs);
    }
}
