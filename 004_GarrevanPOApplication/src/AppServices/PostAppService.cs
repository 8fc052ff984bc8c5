/*
 * Builds PostDTO views of posts by combining several domain services. Each view holds the post's
 * fields, its creator's name, its comments that have no DataExclusao with each author's name, and
 * the users the post is shared with. BuscaInfoPostComentarios builds one view for a post id, and
 * BuscarPostsCompartilhadosPorUsuarioPai builds a view for each post a user may see. The post
 * service also goes to the generic base, so the inherited CRUD operations act on posts. The data
 * is read one service call at a time, with one user lookup per post and one per comment.
 */
using System.Collections.Generic;
using System.Linq;
using Garrevan.PO.Common;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.DTOs;
using Garrevan.PO.Domain.Enums;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Application.AppServices
{
    public class PostAppService : AppServiceBase<Post>, IPostAppService
    {
        private readonly IPostService _postService;
        private readonly IUsuarioService _usuarioService;
        private readonly INivelCompartilhamentoService _nivelCompartilhamentoService;
        /// <summary>
        /// Link records between posts and users. They are read both to find who a post is shared
        /// with and to find which posts a user can see.
        /// </summary>
        private readonly IPostNivelCompartUsuarioService _postNivelCompartUsuarioService;
        private readonly IPostComentarioService _postComentarioService;

        public PostAppService(IPostService postService, IUsuarioService usuarioService, INivelCompartilhamentoService nivelCompartilhamentoService, IPostNivelCompartUsuarioService postNivelCompartUsuarioService, IPostComentarioService postComentarioService)
            : base(postService)
        {
            _postService = postService;
            _postComentarioService = postComentarioService;
            _usuarioService = usuarioService;
            _nivelCompartilhamentoService = nivelCompartilhamentoService;
            _postNivelCompartUsuarioService = postNivelCompartUsuarioService;
        }

        /// <summary>
        /// Returns one post together with its creator's name, its comments and its shared-with
        /// users. The creator and every comment author must resolve to a user, because .Nome is
        /// read straight from each GetById result.
        /// </summary>
        public PostDTO BuscaInfoPostComentarios(int IdPost)
        {
            PostDTO postdto = new PostDTO();
            // Index of the DTO just added to lstPostComentario. It must advance once per Add so
            // that the indexed writes land on the new entry.
            int cont = 0;

           
            // The property reads below assume the id exists; a null result from
            // GetById would fail here.
            var post = _postService.GetById(IdPost);
            postdto.IdPost = post.IdPost;
            postdto.IdUsuarioCriacao = post.IdUsuarioCriacao;
            /* Preenche nome usuario */
            postdto.NomeUsuarioCriacao = _usuarioService.GetById(post.IdUsuarioCriacao).Nome;
            postdto.IdNivelCompartilhamento = post.IdNivelCompartilhamento;
            postdto.DataInclusao = post.DataInclusao;
            postdto.Descricao = post.Descricao;
            postdto.Titulo = post.Titulo;

            postdto.lstPostComentario = new List<PostComentarioDTO>();
            // Only comments without a DataExclusao are copied. A post that has none gets an empty
            // list, not null.
            foreach (PostComentario cmt in _postComentarioService.GetByFilter(c => c.IdPost == post.IdPost && c.DataExclusao == null).ToList())
            {
                postdto.lstPostComentario.Add(new PostComentarioDTO());
                postdto.lstPostComentario[cont].NomeUsuarioComentario = _usuarioService.GetById(cmt.IdUsuarioComentario).Nome;
                postdto.lstPostComentario[cont].IdPost = cmt.IdPost;
                postdto.lstPostComentario[cont].Descricao = cmt.Descricao;
                postdto.lstPostComentario[cont].IdUsuarioComentario = cmt.IdUsuarioComentario;
                postdto.lstPostComentario[cont].DataInclusao = cmt.DataInclusao;
                cont++;
            }

            // Collects IdUsuarioCompartilhado from every sharing record of this post. For example,
            // records for users 3 and 5 give [3, 5], and those ids are then resolved to users for
            // lstUsuariosGerencia.
            List<int> lstUsuarios =
                _postNivelCompartUsuarioService.GetByFilter(u => u.IdPost == post.IdPost).ToList().Select(d => d.IdUsuarioCompartilhado).ToList();

            postdto.lstUsuariosGerencia = _usuarioService.GetUsuariosByListIDs(lstUsuarios).ToList();

            return postdto;
        }

        /// <summary>
        /// Lists the posts the given user can see. A Master profile sees every post without a
        /// DataExclusao. Any other profile sees only the posts shared with its parent user, or with
        /// itself when it has no parent.
        /// </summary>
        public List<PostDTO> BuscarPostsCompartilhadosPorUsuarioPai(Usuario usuario)
        {
            #region Query para busca de posts liberados por usuario pai/nivel
            int cont = 0;
            List<PostDTO> postlst = new List<PostDTO>();
            // Sharing is looked up under the parent's id when there is one. With IdUsuarioPai 7
            // and IdUsuario 12 the query uses 7, and with a null IdUsuarioPai it uses 12.
            var posts = _postNivelCompartUsuarioService.GetByFilter(u => u.IdUsuarioCompartilhado == (usuario.IdUsuarioPai?? usuario.IdUsuario)).ToList();
            List<int> listPost;
            if ((int)EnumPerfil.Master == usuario.IdPerfil)
            {
                // Master users get the ids of all posts not marked deleted, whether or not those
                // posts were shared.
                listPost = _postService.GetByFilter(p => p.DataExclusao == null).ToList().Select(d => d.IdPost).ToList();

            }
            else
            {
                // Other users get post ids only from the sharing records found above.
                listPost = posts.Select(d => d.IdPost).ToList();
            }
            // Each post returned becomes one DTO, filled the same way as in
            // BuscaInfoPostComentarios. cont indexes the DTO added in this pass and advances at
            // the end of it.
            foreach (Post post in _postService.GetPostByListIDs(listPost))
            {
                postlst.Add(new PostDTO());

                #region Preencher dados Post

                postlst[cont].IdPost = post.IdPost;
                postlst[cont].IdUsuarioCriacao = post.IdUsuarioCriacao;
                postlst[cont].NomeUsuarioCriacao = _usuarioService.GetById(post.IdUsuarioCriacao).Nome;
                postlst[cont].IdNivelCompartilhamento = post.IdNivelCompartilhamento;
                postlst[cont].DataInclusao = post.DataInclusao;
                postlst[cont].Descricao = post.Descricao;
                postlst[cont].Titulo = post.Titulo;

                #endregion

                #region Preencher Comentários

                postlst[cont].lstPostComentario = new List<PostComentarioDTO>();
                List<PostComentario> lstComentarios =
                    _postComentarioService.GetByFilter(c => c.IdPost == post.IdPost && c.DataExclusao == null).ToList();
                // The comment index restarts at zero for each post, because every post has its own
                // comment list.
                int contcmt = 0;
                foreach (PostComentario coment in lstComentarios)
                {
                    postlst[cont].lstPostComentario.Add(new PostComentarioDTO());
                    postlst[cont].lstPostComentario[contcmt].NomeUsuarioComentario = _usuarioService.GetById(coment.IdUsuarioComentario).Nome;
                    postlst[cont].lstPostComentario[contcmt].IdPost = coment.IdPost;
                    postlst[cont].lstPostComentario[contcmt].Descricao = coment.Descricao;
                    postlst[cont].lstPostComentario[contcmt].IdUsuarioComentario = coment.IdUsuarioComentario;
                    postlst[cont].lstPostComentario[contcmt].DataInclusao = coment.DataInclusao;
                    contcmt++;                    
                }

                #endregion

                #region Preencher Gestores

                // Shared-with users are queried by IdPost for each post, so they are the same
                // whichever user is asking.
                List<int> lstUsuarios =
                    _postNivelCompartUsuarioService.GetByFilter(u => u.IdPost == post.IdPost).ToList().
                        Select(d => d.IdUsuarioCompartilhado).ToList();

                postlst[cont].lstUsuariosGerencia = _usuarioService.GetUsuariosByListIDs(lstUsuarios).ToList();

                #endregion

                cont++;
            }

            #endregion

            return postlst;
        }
    }
}
