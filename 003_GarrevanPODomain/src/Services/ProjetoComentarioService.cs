/*
 * Gives project comments the ServiceBase operations by passing its repository to the base
 * constructor. It also holds that same repository in a typed private field.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class ProjetoComentarioService : ServiceBase<ProjetoComentario>, IProjetoComentarioService
    {
        private IProjetoComentarioRepository _projetoComentarioRepository;

        public ProjetoComentarioService(IProjetoComentarioRepository projetoComentarioRepository) : base(projetoComentarioRepository)
        {
            _projetoComentarioRepository = projetoComentarioRepository;
        }
    }
}
