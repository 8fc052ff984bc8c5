/*
 * Serves Usuario entities through ServiceBase and adds a lookup of several users by a list of ids.
 */
using System.Collections.Generic;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class UsuarioService : ServiceBase<Usuario>, IUsuarioService
    {
        private IUsuarioRepository _usuarioRepository;

        public UsuarioService(IUsuarioRepository usuarioRepository) : base(usuarioRepository)
        {
            _usuarioRepository = usuarioRepository;
        }

        /// <summary>
        /// Forwards the id list unchanged to the repository's GetUsuPostByListIDs and returns that
        /// list as is.
        /// </summary>
        public List<Usuario> GetUsuariosByListIDs(List<int> usuIDs)
        {
            return _usuarioRepository.GetUsuPostByListIDs(usuIDs);
        }
    }
}
