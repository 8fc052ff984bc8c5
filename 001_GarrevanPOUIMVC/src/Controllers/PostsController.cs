using AutoMapper;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Common;
using Garrevan.PO.Domain.DTOs;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Enums;
using Garrevan.PO.UI.MVC.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;


namespace Garrevan.PO.UI.MVC.Controllers
{
    /// <summary>
    /// Post listing, viewing, create/edit, logical delete, comments and image upload. Sharing is
    /// stored as one PostNivelCompartUsuario row per user.
    /// </summary>
    public class PostsController : Controller
    {
        private readonly IPostAppService _postAppService;
        private readonly INivelCompartilhamentoAppService _nivelCompartilhamentoAppService;
        private readonly IAreaAppService _areaAppService;
        private readonly IPostNivelCompartUsuarioAppService _postNivelCompartUsuarioAppService;
        private readonly IUsuarioAppService _usuarioAppService;
        private readonly IPostComentarioAppService _postComentarioAppService;

        public PostsController(IPostAppService postAppService, INivelCompartilhamentoAppService nivelCompartilhamentoAppService, IAreaAppService areaAppService, IPostNivelCompartUsuarioAppService postNivelCompartUsuarioAppService, IUsuarioAppService usuarioAppService, IPostComentarioAppService postComentarioAppService)
        {
            // Appservice IOC
            _postAppService = postAppService;
            _nivelCompartilhamentoAppService = nivelCompartilhamentoAppService;
            _areaAppService = areaAppService;
            _postNivelCompartUsuarioAppService = postNivelCompartUsuarioAppService;
            _usuarioAppService = usuarioAppService;
            _postComentarioAppService = postComentarioAppService;
            // Fim Appservice IOC
        }
        /// <summary>
        /// Ação para exibir lista de posts
        /// </summary>
        /// <returns>Retorna view da listagem de posts</returns>
        public ActionResult Index()
        {
            // The listing is always built for user 1, with no parent and the Master profile. It
            // does not vary with the request.
            var usuario = new Usuario { IdUsuario = 1, IdUsuarioPai = null, IdPerfil = (int)EnumPerfil.Master };
            try
            {

                //Carrega todos os posts compartilhados com o usuário informado ordenando do mais antigo para o mais recente
                var posts = _postAppService.BuscarPostsCompartilhadosPorUsuarioPai(usuario).OrderBy(n => n.DataInclusao).ToList();
                //AutoMapper mapeia os posts da camada de domínio para a camada de apresentação
                var postsModel = Mapper.Map<IEnumerable<PostDTO>, IEnumerable<PostViewModel>>(posts);
                //retorna os posts para a view de index
                return View(postsModel);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Visualizar informações do post
        /// </summary>
        /// <param name="IdPost">Id do post que será visualizado</param>
        /// <returns>Retorna a view de visualizar</returns>
        [ActionName("Visualizar")]
        public ActionResult Visualizar(int? IdPost)
        {
            try
            {
                //Carregar informações completas de um post
                var posts = _postAppService.BuscaInfoPostComentarios(Convert.ToInt32(IdPost));
                //Automapper preenche as informações do post automaticamente
                var postsModel = Mapper.Map<PostDTO, PostViewModel>(posts);
                return View(postsModel);
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Método para visualizar post via ajax
        /// Utilizado na listagem de posts para via a div de "ver mais" do post
        /// </summary>
        /// <param name="Id"></param>
        /// <returns>Retorna um object com as informações do post em propriedade json</returns>
        [HttpPost]
        public ActionResult Visualizar(string Id)
        {
            try
            {
                //Carregar informações completas de um post
                var posts = _postAppService.BuscaInfoPostComentarios(Convert.ToInt32(Id));
                //Automapper preenche as informações do post automaticamente
                var postsModel = Mapper.Map<PostDTO, PostViewModel>(posts);
                //Trandforma o post para json e retorna na propriedade da resposta ajax
                string postJson = JsonConvert.SerializeObject(postsModel, Formatting.Indented);
                // postJson is already a JSON string and Json serializes it again. The client
                // receives a quoted string and must parse it a second time.
                return Json(postJson);
            }
            catch (Exception ex)
            {
                // Errors come back as a Resposta object and successes as a string, so the client
                // can tell them apart by type.
                return Json(new Resposta<string>(ex.Message));
            }
        }

        /// <summary>
        /// Exibição da página de cadastrar post
        /// </summary>
        /// <returns>Retorna uma view de cadastrar e passa para ela um viewmodel com os valores preechidos</returns>
        public ActionResult Cadastrar()
        {
            try
            {
                //Popula o viewbag
                PopularViewBag();

                //Cria a viewmodel
                var postViewModel = new PostViewModel();
                // A new post starts with every manager unticked.
                postViewModel.lstUsuariosGerencia = CarregarUsuarioGerencias();
                //Infos do usuario que esta criando o post
                postViewModel.usuarioNome = "Joana Pereira EDIT";
                postViewModel.urlFoto = "http://localhost:51233/Content/assets/images/users/joana.bmp";
                return View(postViewModel);
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
        }



        /// <summary>
        /// Exibição da página de editar post
        /// </summary>
        /// <param name="IdPost"></param>
        /// <returns>Retorna uma view de editar e passa para ela um viewmodel com os valores preechidos</returns>
        public ActionResult Editar(int? IdPost)
        {
            try
            {
                //Popula o viewbag
                PopularViewBag();
                var postViewModel = new PostViewModel();
                // A null or zero id redirects to the listing instead of opening an empty form.
                if (IdPost != null && IdPost != 0)
                {
                    //Busca o post pelo id e mapeia para a view model
                    postViewModel = Mapper.Map<Post, PostViewModel>(_postAppService.GetById(Convert.ToInt32(IdPost)));
                    //Carrega os usuários para a viewmodel
                    postViewModel.lstUsuariosGerencia = CarregarUsuarioGerencias();
                    //Carrega os usuários com compartilhamentos relacionados ao post do editar
                    var lstUsuariosGerenciaPost = _postNivelCompartUsuarioAppService.GetByFilter(p => p.IdPost == IdPost)
                    .Select(p => new { p.IdUsuarioCompartilhado }).ToList();
                    //Percorre todos os usuários já relacionados ao post e marca os usuários como selecionado para que no editar os campos sejam exibidos selecionados
                    foreach (var l in lstUsuariosGerenciaPost)
                    {
                        // Each shared user ticks at most one entry. Shared users missing from the
                        // manager list (deleted, or having a parent) are skipped.
                        for (int i = 0; i < postViewModel.lstUsuariosGerencia.Count; i++)
                        {
                            if (postViewModel.lstUsuariosGerencia[i].IdUsuario == l.IdUsuarioCompartilhado)
                            {
                                postViewModel.lstUsuariosGerencia[i].Selecionado = true;
                                break;
                            }
                        }
                    }
                    //Infos do usuario que esta criando o post
                    postViewModel.usuarioNome = "Joana Pereira EDIT";
                    postViewModel.urlFoto = "http://localhost:51233/Content/assets/images/users/joana.bmp";
                    return View(postViewModel);
                }
                //Caso de algum problema redirecionar para listagem
                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Exclui um post
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Retorn para acao uma request</returns>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Excluir(int? id)
        {
            try
            {
                // A null or zero id changes nothing but still answers "success".
                if (id != null && id != 0)
                {
                    //Carrega usuários compartilhados com o post
                    var usuariosComparilhados = _postNivelCompartUsuarioAppService.GetByFilter(p => p.IdPost == id).ToList();
                    //Exclui fisicamente pois usuários não precisam de historico de edição das visões do post
                    foreach (var usuario in usuariosComparilhados)
                    {
                        // Shares are removed before the post is marked deleted. If the lookup or
                        // update below fails, the shares are already gone and only the error
                        // message is returned.
                        _postNivelCompartUsuarioAppService.Remove(usuario);
                    }
                    //Exclui o post logicamente, pois serão necessários informações para os dashboards 
                    var postComplet = _postAppService.GetById(Convert.ToInt32(id));
                    // Logical delete: the post row stays with DataExclusao set.
                    postComplet.DataExclusao = DateTime.Now;
                    _postAppService.Update(postComplet);
                }
                return Json(new Resposta<string>("success"));

            }
            catch (Exception ex)
            {
                return Json(new Resposta<string>(ex.Message));
            }
        }

        /// <summary>
        /// Upload de imagem
        /// Salva a imagem recebida e escreve na resposta um json com as informações da imagem salva
        /// </summary>
        [HttpPost]
        public void UploadFile()
        {
            //Cria o diretorio de uploads caso não exista
            string pasta = "UploadedFiles";
            // The folder sits under the site root and is created on the first upload.
            string path = Server.MapPath("/" + pasta);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            //Get o arquivo passado no request
            HttpFileCollectionBase arquivos = Request.Files;
            // Only the first file of the request is handled; any others are ignored.
            HttpPostedFileBase arquivoBase = arquivos.Get(0);
            //Cria um HttpPostedFile a partir do arquivo recebido usando o construtor interno
            ConstructorInfo construtor = typeof(HttpPostedFile).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)[0];
            // This depends on the first non-public instance constructor of HttpPostedFile taking
            // name, content type, stream, offset and length in that order. Any other signature
            // makes Invoke throw. The whole upload is copied into memory first, ContentLength
            // bytes in one array.
            HttpPostedFile arquivo = (HttpPostedFile)construtor.Invoke(new object[] { arquivoBase.FileName, arquivoBase.ContentType, new MemoryStream(new BinaryReader(arquivoBase.InputStream).ReadBytes(arquivoBase.ContentLength)), 0L, (long)arquivoBase.ContentLength });

            if (arquivo != null && arquivo.ContentLength > 0)
            {
                //Lê o conteúdo do arquivo
                Stream stream = arquivo.InputStream;
                // Reading starts at the beginning of the copied buffer.
                stream.Position = 0;
                byte[] imgByte = new byte[arquivo.ContentLength];
                stream.Read(imgByte, 0, arquivo.ContentLength);
                // Lowercased so that ".JPG" or ".Png" pass the check below.
                string extensao = Path.GetExtension(arquivo.FileName).ToLower();
                string name = Path.GetFileName(arquivo.FileName);
                Image imagem = null;

                //Verifica se o arquivo que veio é uma imagem
                if (name != null)
                {
                    // Only these lowercased extensions are saved. Any other file, or an empty one,
                    // leaves imagem null and the response body empty.
                    if (extensao == ".jpg" || extensao == ".gif" || extensao == ".jpg" || extensao == ".png" || extensao == ".jpeg")
                    {
                        // Bytes that are not a decodable image make this throw before anything is
                        // saved. UploadFile has no catch, so the exception leaves the action.
                        imagem = Image.FromStream(new MemoryStream(imgByte));

                        //Verifica se uma imagem com o mesmo nome já foi carregada antes
                        //Caso true: concatena uma nova string para ficar o nome da imagem único
                        if (System.IO.File.Exists(path + "/" + name))
                        {
                            // The renamed file follows "yyyyMMddHHmmss_" plus the first 8 hex
                            // digits of a new Guid plus the original extension. The new name is
                            // not checked again; the Guid part is what keeps it apart from other
                            // names in the same second.
                            name = DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + Guid.NewGuid().ToString("N").Substring(0, 8) + extensao;
                        }

                        //Salva a imagem
                        arquivo.SaveAs(path + "/" + name);
                    }
                }

                //Somente uma imagem salva tem informações para a resposta
                if (imagem != null)
                {
                    //Monta o json de resposta com as informações da imagem
                    string json = "{\"data\":{\"id\":\"" + Path.GetFileNameWithoutExtension(name)
                        + "\",\"title\":null,\"description\":null,\"datetime\":" + DateTime.Now.Ticks
                        + ",\"type\":\"image/jpeg\",\"animated\":false,\"width\":" + imagem.Width.ToString()
                        + ",\"height\":" + imagem.Height.ToString()
                        + ",\"size\":" + new FileInfo(path + "\\" + name).Length
                        + ",\"views\":0,\"bandwidth\":0,\"vote\":null,\"favorite\":false,\"nsfw\":null,\"section\":null,\"account_url\":null,\"account_id\":0,\"is_ad\":false,\"in_most_viral\":false,\"has_sound\":false,\"tags\":[],\"ad_type\":0,\"ad_url\":\"\",\"edited\":\"0\",\"in_gallery\":false,\"deletehash\":\"\",\"name\":\"\",\"link\":\""
                        + Request.Url.GetLeftPart(UriPartial.Authority) + "/" + pasta + "/" + name
                        + "\"},\"success\":true,\"status\":200}";

                    //Escreve na resposta
                    System.Web.HttpContext.Current.Response.ContentType = "application/json";
                    // The body is built by hand. id is the saved name without its extension, and
                    // type is always image/jpeg whatever the extension. datetime is
                    // DateTime.Now.Ticks (100 ns units), and size is read back from the saved
                    // file. link joins the request's scheme, host and port with the folder and the
                    // final name.
                    System.Web.HttpContext.Current.Response.Write(json);
                    // The image was only needed for its width and height, so it is released once
                    // the response is written.
                    imagem.Dispose();
                }
            }
        }

        /// <summary>
        /// Método para cadastrar post
        /// Mapea um viewmodel vindo do formulário para uma entity
        /// </summary>
        /// <param name="viewModel"></param>
        /// <returns>Retorna json com mensagem de success ou erro</returns>
        [HttpPost]
        [ValidateAntiForgeryToken]
        [ActionName("CadastrarEditar")]
        [ValidateInput(false)]
        public ActionResult Salvar(PostViewModel postViewModel)
        {
            //Validação server side dos campos
            if (ValidarForm(postViewModel))
            {

                //Preenche o envio do usuário a atualização
                postViewModel.IdUsuarioCriacao = 1;
                //Preenche a foto do usuário
                postViewModel.urlFoto = "http://localhost:51233/Content/assets/images/users/joana.bmp";
                //Faz o mapping da viewmodel para a entity
                Post _post = Mapper.Map<PostViewModel, Post>(postViewModel);
                //Salva ou edita um post de acordo com o id que vem da viewmodel
                if (postViewModel.IdPost != 0)
                {
                    // On edit the post is updated first, then every existing share is removed. The
                    // loop below re-adds only the users ticked in the form, so the sharing set is
                    // replaced, not merged.
                    _postAppService.Update(_post);
                    //Exclui os níveis de gerência já compartilhados para o post
                    _postNivelCompartUsuarioAppService.RemoveByFilter(p => p.IdPost == postViewModel.IdPost);
                }
                else
                {
                    _postAppService.Add(_post);
                }

                //Compartilha o post com os gerentes escolhidos no nivel de gerência
                var niveiCompartilhMArcados = postViewModel.lstUsuariosGerencia.Where(x => x.Selecionado).ToList();
                // lstUsuariosGerencia must be bound. A null list makes Where throw here, after the
                // post has already been saved.
                foreach (var item in niveiCompartilhMArcados)
                {
                    //Para cada nivel selecionado é criado um relacionamento
                    var postNivelCompartUsuario = new PostNivelCompartUsuario();
                    // For a new post this needs Add to have put the generated key on _post.
                    // Otherwise the links would point to post 0.
                    postNivelCompartUsuario.IdPost = _post.IdPost;
                    postNivelCompartUsuario.IdUsuarioCompartilhado = item.IdUsuario;
                    _postNivelCompartUsuarioAppService.Add(postNivelCompartUsuario);
                }

                // A valid form gets JSON with "success" and the Index URL for the client to
                // navigate to. An invalid one gets the rendered view below, so callers must handle
                // both JSON and HTML.
                return Json(new Resposta<string, string>("success", Url.Action("Index")));
            }
            //Caso form inválido 
            //Refill nas listas
            PopularViewBag();
            // Only the sharing-level combo is reloaded; lstUsuariosGerencia is returned exactly as
            // it was posted.
            return View(postViewModel);
        }

        /// <summary>
        /// Cadastrar um comentario
        /// </summary>
        /// <param name="postComentarioViewModel"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult CadastrarComentario(PostComentarioViewModel postComentarioViewModel)
        {
            // Failures from mapping or Add are returned as JSON with the exception message, not as
            // an HTTP error.
            try
            {
                //map view para o dominio viewModel > entities 
                PostComentario postComentario = Mapper.Map<PostComentarioViewModel, PostComentario>(postComentarioViewModel);
                //Cadastra comentario
                _postComentarioAppService.Add(postComentario);
                //Retorna sucesso
                return Json(new Resposta<string>("success"));
            }
            catch (Exception ex)
            {
                //Retorna erro caso exista
                return Json(new Resposta<string>(ex.Message));
            }
        }

        /// <summary>
        /// Faz validação dos campos para o form de cadastrar ou editar
        /// </summary>
        /// <param name="postViewModel"></param>
        /// <returns></returns>
        private bool ValidarForm(PostViewModel postViewModel)
        {
            bool isValid = true;
            // Whitespace-only text passes IsNullOrEmpty. All checks run, but only the overall
            // result comes out; nothing is added to ModelState.
            if (String.IsNullOrEmpty(postViewModel.Titulo)) {
                isValid = false;
            }
            if (String.IsNullOrEmpty(postViewModel.Descricao))
            {
                isValid = false;
            }
            //Caso o tipo de nível de compartilhamento não seja comunidade pelo menos um usuário de gerência deve ser selecionado
            if(postViewModel.IdNivelCompartilhamento != (int)EnumNivelCompartilhamento.Todos)
            {
                var selecionado = false;
                for (int i = 0; i < postViewModel.lstUsuariosGerencia.Count; i++)
                {
                    if (postViewModel.lstUsuariosGerencia[i].Selecionado)
                    {
                        selecionado = true;
                        break;
                    }
                }
                if (!selecionado)
                {
                    isValid = false;
                }
            }
            return isValid;
        }

        #region Métodos Auxiliares
        /// <summary>
        /// Método para popula o viewBag com as listas necessárias para combo
        /// </summary>
        private void PopularViewBag()
        {
            try
            {
                //Viewbag de Nivel de Compartilhamento
                ViewBag.NivelCompartilhamento = CarregarNivelCompartilhamento();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Carrega níveis de compartilhamento para view bag
        /// Automapper converte as entities em uma viewmodel
        /// </summary>
        /// <returns></returns>
        private IEnumerable<SelectListItem> CarregarNivelCompartilhamento()
        {
            IEnumerable<NivelCompartilhamentoViewModel> niveisCompModel =
                       Mapper.Map<IEnumerable<NivelCompartilhamento>, IEnumerable<NivelCompartilhamentoViewModel>>
                       (_nivelCompartilhamentoAppService.GetByFilter(n => n.DataExclusao == null).ToList());

            // Select is deferred, so it runs when the view enumerates the list. A null Descricao
            // would throw during rendering, not here.
            IEnumerable<SelectListItem> selectListItemsNivelComp = niveisCompModel
                .Select(n => new SelectListItem
                {
                    Text = n.Descricao.ToString(),
                    Value = n.IdNivelCompartilhamento.ToString()
                });
            return selectListItemsNivelComp;
        }

        /// <summary>
        /// Carrega usuários gerências para viewmodel
        /// Automapper converte as entities em viewmodel
        /// </summary>
        /// <returns></returns>
        private List<UsuarioViewModel> CarregarUsuarioGerencias()
        {
            // Managers are users without DataExclusao whose IdUsuarioPai is null.
            IEnumerable<UsuarioViewModel> usuariosModel =
                       Mapper.Map<IEnumerable<Usuario>, IEnumerable<UsuarioViewModel>>
                       (_usuarioAppService.GetByFilter(u => (u.DataExclusao == null && u.IdUsuarioPai == null)).ToList());
            return usuariosModel.ToList();
        }
        #endregion
    }

}
