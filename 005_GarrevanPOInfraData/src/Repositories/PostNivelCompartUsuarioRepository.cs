/*
 * Entity Framework repository for PostNivelCompartUsuario entities. It adds no members, so all
 * create, read, update and delete calls come from RepositoryBase over the injected context.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Infra.Data.Context;

namespace Garrevan.PO.Infra.Data.Repositories
{
    public class PostNivelCompartUsuarioRepository : RepositoryBase<PostNivelCompartUsuario>, IPostNivelCompartUsuarioRepository
    {
        public PostNivelCompartUsuarioRepository(PortalOperacoesContext context) : base(context)
        {
        }
    }
}
