/*
 * Exercises the post screens over HTTP, plus the post service directly against a database fixture.
 * Most tests create a post through Salvar, which first fetches the editor page to scrape the
 * hidden antiforgery token and DataInclusao, then posts the form. Each test then finds the new id
 * in the list by the post's random title and reads state back through the Visualizar JSON
 * endpoint. Random titles keep tests that share the same site from matching one another's posts.
 * PostAppServiceTests instead resolves services inside a scope and checks which posts each profile
 * can see.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Garrevan.PO.Tests
{
    [Collection("Site")]
    public class PostsTests
    {
        private readonly SiteFixture _site;

        public PostsTests(SiteFixture site)
        {
            _site = site;
        }

        /// <summary>
        /// Returns only the body and does not check the status, so a failure shows up as mismatched
        /// content in the caller's assertion.
        /// </summary>
        private string Post(string url, params string[] campos) => _site.Post(url, campos).Content.ReadAsStringAsync().Result;

        /// <summary>Posts the editor form as the browser does: Joana is manager 0, Carlos manager 1.</summary>
        private string Salvar(string pagina, string titulo, string descricao, bool joana, bool carlos, string idPost = "0")
        {
            // The editor page must be fetched first because the post needs its current hidden
            // token and inclusion date.
            var html = _site.Http.GetStringAsync(pagina).Result;
            // Relies on the attribute order name, type, value. An absent field gives "" because an
            // unmatched group's Value is empty.
            string Campo(string nome) => Regex.Match(html, "name=\"" + nome + "\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value;
            // Sharing level is fixed at 2 and Terceiros at false. DataInclusao is HTML-decoded
            // because it was read from an HTML attribute.
            return Post("Posts/CadastrarEditar", "__RequestVerificationToken", Campo("__RequestVerificationToken"),
                "IdPost", idPost, "DataInclusao", WebUtility.HtmlDecode(Campo("DataInclusao")), "Titulo", titulo,
                "Descricao", descricao, "IdNivelCompartilhamento", "2", "Terceiros", "false",
                "lstUsuariosGerencia[0].IdUsuario", "1", "lstUsuariosGerencia[0].Selecionado", joana ? "true" : "false",
                "lstUsuariosGerencia[1].IdUsuario", "2", "lstUsuariosGerencia[1].Selecionado", carlos ? "true" : "false");
        }

        private string Lista() => _site.Http.GetStringAsync("Posts/Index").Result;

        /// <summary>Writes a post shared with Carlos and returns its id, read from the list.</summary>
        private int Criar(string titulo)
        {
            // The exact JSON match fails the test at the save itself, rather than later when the
            // id lookup finds nothing.
            Assert.Equal("{\"Dados\":\"/Posts\",\"Mensagem\":\"success\"}", Salvar("Posts/Cadastrar", titulo, "<p>Corpo de " + titulo + "</p>", false, true));
            // Takes the id from the list link whose text is exactly the title. int.Parse throws if
            // the title is not listed, because the group value is then "".
            return int.Parse(Regex.Match(Lista(), "IdPost=(\\d+)\">" + titulo + "<").Groups[1].Value);
        }

        /// <summary>
        /// Ten hex characters of a GUID make the title unique and free of regex metacharacters, so
        /// it can sit directly in patterns.
        /// </summary>
        private static string Titulo() => "Post " + Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>
        /// Visualizar answers with a JSON string whose content is itself JSON, so the body is
        /// deserialised to a string first and then parsed.
        /// </summary>
        private JObject Json(int id) => JObject.Parse(JsonConvert.DeserializeObject<string>(Post("Posts/Visualizar", "Id", id.ToString())));

        private void Comentar(int id, string texto)
        {
            // Comments as user 1. The exact JSON body is the only success check.
            Assert.Equal("{\"Mensagem\":\"success\"}", Post("Posts/CadastrarComentario", "IdPost", id.ToString(), "IdUsuarioComentario", "1", "Descricao", texto));
        }

        [Fact]
        public void Index_ListaOsPostsComComentariosEGestores()
        {
            var titulo = Titulo();
            Comentar(Criar(titulo), "Comentário de " + titulo);
            // Splits the list at each post's opening div and keeps the one piece holding this
            // title. Single fails on zero or several matches.
            var post = Regex.Split(Lista(), "<div class=\"post\">").Single(p => p.Contains(">" + titulo + "<"));
            Assert.Contains("<p>Corpo de " + titulo + "</p>", post);
            Assert.Contains("Compartilhado com: Carlos Souza</p>", post);
            Assert.Contains("Joana Pereira, ", post);
            // The comment text is HTML-encoded because the view escapes its accented character.
            Assert.Contains(WebUtility.HtmlEncode("Comentário de " + titulo), post);
        }

        [Fact]
        public void Visualizar_MostraOPostComComentariosNaPaginaENoJson()
        {
            var titulo = Titulo();
            var id = Criar(titulo);
            Comentar(id, "Visto " + titulo);
            var html = _site.Http.GetStringAsync("Posts/Visualizar?IdPost=" + id).Result;
            Assert.Contains("<h2>" + titulo + "</h2>", html);
            Assert.Contains("Joana Pereira, ", html);
            Assert.Contains(": Visto " + titulo + "</li>", html);
            var json = Json(id);
            Assert.Equal(titulo, (string)json["Titulo"]);
            Assert.Equal("Joana Pereira", (string)json["NomeUsuarioCriacao"]);
            // Index 0 is the only comment added to this fresh post.
            Assert.Equal("Visto " + titulo, (string)json["lstPostComentario"][0]["Descricao"]);
        }

        [Fact]
        public void CadastrarEditar_SalvaOPostECompartilhaComOsGestoresEscolhidos()
        {
            var titulo = Titulo();
            var json = Json(Criar(titulo));
            Assert.Equal("<p>Corpo de " + titulo + "</p>", (string)json["Descricao"]);
            // Criar ticks only index 1 (user 2), so the stored managers must be exactly [2].
            Assert.Equal(new[] { 2 }, json["lstUsuariosGerencia"].Select(u => (int)u["IdUsuario"]));
        }

        [Fact]
        public void CadastrarEditar_SemTituloOuDescricao_RecusaEVoltaOFormulario()
        {
            var titulo = Titulo();
            // Each incomplete form comes back as the editor page with its error message instead of
            // JSON. The final list check shows the titled but bodiless post was not stored.
            var semTitulo = Salvar("Posts/Cadastrar", "", "<p>x</p>", false, true);
            var semDescricao = Salvar("Posts/Cadastrar", titulo, "", false, true);
            Assert.Contains("action=\"/Posts/CadastrarEditar\"", semTitulo);
            Assert.Contains(WebUtility.HtmlEncode("Título obrigatório"), semTitulo);
            Assert.Contains("action=\"/Posts/CadastrarEditar\"", semDescricao);
            Assert.Contains(WebUtility.HtmlEncode("Descrição obrigatória"), semDescricao);
            Assert.DoesNotContain(titulo, Lista());
        }

        [Fact]
        public void Editar_MudaOPostEComQuemEleECompartilhado()
        {
            var id = Criar(Titulo());
            // The creation date is read before editing so the last assertion can prove that an
            // edit keeps it. The dates are compared to the second via the "s" format.
            var criado = (DateTime)Json(id)["DataInclusao"];
            var pagina = "Posts/Editar?IdPost=" + id;
            // The pattern needs checked before name inside the same tag, proving the editor
            // reopens with user 2 ticked as Criar left it.
            Assert.Matches("checked=\"checked\"[^>]*name=\"lstUsuariosGerencia\\[1\\].Selecionado\"", _site.Http.GetStringAsync(pagina).Result);
            var novo = Titulo();
            // Passing the id makes this an edit. The sharing flips to user 1 only, which the
            // manager list then reflects.
            Assert.Contains("success", Salvar(pagina, novo, "<p>Novo</p>", true, false, id.ToString()));
            var json = Json(id);
            Assert.Equal(novo, (string)json["Titulo"]);
            Assert.Equal("<p>Novo</p>", (string)json["Descricao"]);
            Assert.Equal(new[] { 1 }, json["lstUsuariosGerencia"].Select(u => (int)u["IdUsuario"]));
            Assert.Equal(criado.ToString("s"), ((DateTime)json["DataInclusao"]).ToString("s"));
        }

        [Fact]
        public void Excluir_TiraOsCompartilhamentosEOPostSaiDaLista()
        {
            var titulo = Titulo();
            var id = Criar(titulo);
            // Unlike the other posts here, deletion goes through PostComToken, with Posts/Index as
            // its page argument.
            Assert.Equal("{\"Mensagem\":\"success\"}", _site.PostComToken("Posts/Excluir", "Posts/Index", "id", id.ToString()).Content.ReadAsStringAsync().Result);
            Assert.DoesNotContain(titulo, Lista());
            // Visualizar still answers for a deleted id, but its share list is empty.
            Assert.Empty(Json(id)["lstUsuariosGerencia"]);
        }

        [Fact]
        public void CadastrarComentario_GuardaOComentarioComSeuAutor()
        {
            var id = Criar(Titulo());
            Comentar(id, "Meu comentário");
            var comentario = Json(id)["lstPostComentario"].Single();
            Assert.Equal("Meu comentário", (string)comentario["Descricao"]);
            // The author's name is resolved from IdUsuarioComentario 1 posted by Comentar.
            Assert.Equal("Joana Pereira", (string)comentario["NomeUsuarioComentario"]);
        }

        [Fact]
        public void UploadFile_SalvaAImagemEDevolveLinkLarguraEAltura()
        {
            // A 2 x 3 PNG.
            var png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAIAAAADCAIAAAA2iEnWAAAAEElEQVR4nGP4z8AARAwoFABE0AX7pM/egAAAAABJRU5ErkJggg==");
            // The GUID keeps the file name unique in the upload folder, which the finally block
            // cleans up.
            var nome = "i6-" + Guid.NewGuid().ToString("N") + ".png";
            var conteudo = new MultipartFormDataContent { { new ByteArrayContent(png), "file", nome } };
            // The response nests width, height and an absolute link under data, so the link's path
            // is compared rather than the full URL.
            var json = JObject.Parse(_site.Http.PostAsync("Posts/UploadFile", conteudo).Result.Content.ReadAsStringAsync().Result);
            try
            {
                Assert.Equal(2, (int)json["data"]["width"]);
                Assert.Equal(3, (int)json["data"]["height"]);
                var link = (string)json["data"]["link"];
                Assert.Equal("/UploadedFiles/" + nome, new Uri(link).AbsolutePath);
                // Downloading through the returned link must give back the exact bytes that were
                // uploaded.
                Assert.Equal(png, _site.Http.GetByteArrayAsync(link).Result);
            }
            finally
            {
                // Deletes the stored file under the site root, whether or not the assertions
                // passed.
                File.Delete(Path.Combine(SiteFixture.Raiz, "001_GarrevanPOUIMVC", "UploadedFiles", nome));
            }
        }

        [Fact]
        public void HomePostCadastrarEditar_LevaAoPost()
        {
            // A separate client with redirects turned off, so the 302 status and its Location
            // header can be inspected. It reuses the shared base address.
            using (var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = _site.Http.BaseAddress })
            {
                var resposta = http.GetAsync("Home/PostCadastrarEditar").Result;
                Assert.Equal(HttpStatusCode.Found, resposta.StatusCode);
                Assert.Equal("/Posts/Visualizar", resposta.Headers.Location.OriginalString);
            }
        }
    }

    public class PostAppServiceTests : IClassFixture<BancoFixture>
    {
        private readonly BancoFixture _banco;

        public PostAppServiceTests(BancoFixture banco)
        {
            _banco = banco;
        }

        [Fact]
        public void BuscarPostsCompartilhadosPorUsuarioPai_MasterVeTodosOsNaoExcluidos_OutroOsDoPaiOuOsSeus()
        {
            // Every service is resolved and used inside the scope that Escopo returns, which is
            // disposed at the end of the block.
            using (_banco.Escopo())
            {
                var posts = _banco.Container.GetInstance<IPostAppService>();
                var compartilhamentos = _banco.Container.GetInstance<IPostNivelCompartUsuarioAppService>();
                // A user whose parent is user 2, used to check what a child user sees.
                var filho = new Usuario { Nome = "Filho de Carlos", Funcional = 9601, RACF = "FILHO", Cargo = "Analista", IdUsuarioPai = 2, Ativo = true, IdArea = 1, IdPerfil = 2 };
                _banco.Container.GetInstance<IUsuarioAppService>().Add(filho);
                // Adds a post by user 1, optionally shared with one user and optionally marked
                // deleted. The share is added after posts.Add because it needs the post's new
                // IdPost.
                int Novo(int? compartilhadoCom, bool apagado = false)
                {
                    var post = new Post { Titulo = "Regra", Descricao = "<p>Regra</p>", IdUsuarioCriacao = 1, IdNivelCompartilhamento = 2, DataExclusao = apagado ? DateTime.Now : (DateTime?)null };
                    posts.Add(post);
                    if (compartilhadoCom != null) compartilhamentos.Add(new PostNivelCompartUsuario { IdPost = post.IdPost, IdUsuarioCompartilhado = compartilhadoCom.Value });
                    return post.IdPost;
                }
                var doCarlos = Novo(2);
                var doFilho = Novo(filho.IdUsuario);
                var semCompartilhamento = Novo(null);
                var excluido = Novo(null, true);
                // The ids are sorted so the lists can be compared with Assert.Equal.
                List<int> Ve(Usuario u) => posts.BuscarPostsCompartilhadosPorUsuarioPai(u).Select(p => p.IdPost).OrderBy(i => i).ToList();

                // Profile 1 must see exactly the posts with no DataExclusao, including the
                // unshared one and excluding the deleted one.
                var master = Ve(new Usuario { IdUsuario = 2, IdPerfil = 1 });
                Assert.Equal(posts.GetByFilter(p => p.DataExclusao == null).Select(p => p.IdPost).OrderBy(i => i), master);
                Assert.Contains(semCompartilhamento, master);
                Assert.DoesNotContain(excluido, master);

                // User 2 with profile 2 sees the post shared with them, but not the one shared
                // with their child, nor the unshared post.
                var carlos = Ve(new Usuario { IdUsuario = 2, IdPerfil = 2 });
                Assert.Contains(doCarlos, carlos);
                Assert.DoesNotContain(doFilho, carlos);
                Assert.DoesNotContain(semCompartilhamento, carlos);

                // The child sees the post shared with their parent (user 2), but not the one
                // shared with the child.
                var doFilhoVe = Ve(filho);
                Assert.Contains(doCarlos, doFilhoVe);
                Assert.DoesNotContain(doFilho, doFilhoVe);
            }
        }
    }
}
