/*
 * Serves Post entities through ServiceBase and adds a lookup of several posts by a list of ids.
 */
using System.Collections.Generic;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class PostService : ServiceBase<Post>, IPostService
    {
        private IPostRepository _postRepository;

        public PostService(IPostRepository postRepository) :base(postRepository)
        {
            _postRepository = postRepository;
        }
        /// <summary>
        /// Forwards the id list unchanged to the repository and returns its list as is.
        /// </summary>
        public List<Post> GetPostByListIDs(List<int> postIDs)
        {
            return _postRepository.GetPostByListIDs(postIDs);
        }
    }
}
