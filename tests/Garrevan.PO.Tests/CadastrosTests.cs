/*
 * Drives the site's cadastral screens over HTTP through the shared SiteFixture, creating areas,
 * parameters, profiles and users and then reading the list and edit pages back. Pages are
 * flattened by removing the whitespace between tags, so asserts can match neighbouring cells as
 * one string, and ids are scraped from the action link that follows an item's name in its list.
 * Every created name carries a random suffix, so tests that share one site and one database never
 * see each other's rows. Users are inserted straight into the database by SQL. User edits and
 * every delete go through PostComToken, and the tests check that a plain Post of a user edit or
 * delete fails.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Garrevan.PO.Tests
{
    /// <summary>Áreas, parâmetros, perfis, permissões e usuários, pelas telas do site.</summary>
    [Collection("Site")]
    public class CadastrosTests
    {
        /// <summary>
        /// Inserts a user with password 'senha5' in area 1 and profile 2, and ends with
        /// last_insert_rowid() so SiteFixture.Sql hands back the new id, which the tests then put
        /// into edit and delete URLs.
        /// </summary>
        private const string NovoUsuario = "INSERT INTO Usuario (Nome, Funcional, RACF, Senha, Cargo, Ativo, Master, Terceiro, DataInclusao, IdArea, IdPerfil) " +
            "VALUES ('Usuario Issue 5', 9505, 'ISSUE5', 'senha5', 'Analista', 1, 0, 0, '2025-03-01 10:00:00', 1, 2); SELECT last_insert_rowid();";
        private readonly SiteFixture _site;

        public CadastrosTests(SiteFixture site)
        {
            _site = site;
        }

        /// <summary>
        /// For example, Nome("Area") gives something like "Area 3f2a9c1b": the prefix, a space, and
        /// the first 8 hex digits of a new Guid.
        /// </summary>
        private static string Nome(string prefixo) => prefixo + " " + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>A página sem o espaço entre as tags.</summary>
        private string Get(string url) => Junto(_site.Http.GetStringAsync(url).Result);

        /// <summary>
        /// Only whitespace lying between a '&gt;' and a '&lt;' is removed, so
        /// "&lt;td&gt;a&lt;/td&gt;\n  &lt;td&gt;b&lt;/td&gt;" becomes
        /// "&lt;td&gt;a&lt;/td&gt;&lt;td&gt;b&lt;/td&gt;" while spaces inside text stay.
        /// </summary>
        private static string Junto(string html) => Regex.Replace(html, ">\\s+<", "><");

        /// <summary>
        /// The strings after the URL are form fields given as alternating name and value, as in
        /// "Nome", nome, "Descricao", ….
        /// </summary>
        private HttpResponseMessage Post(string url, params string[] pares) => _site.Post(url, pares);

        private static string Texto(HttpResponseMessage resposta) => Junto(resposta.Content.ReadAsStringAsync().Result);

        /// <summary>Id do link de ação que segue o nome na lista.</summary>
        private static string Id(string html, string nome, string acao) =>
            Regex.Match(html, Regex.Escape(nome) + "</td>.*?" + acao + "[/=](\\d+)", RegexOptions.Singleline).Groups[1].Value;

        /// <summary>
        /// Takes the value attribute of the tag whose name attribute is nome, and works only when
        /// name comes before value in that tag. The value is HTML-decoded; a field that isn't found
        /// gives an empty string, since a failed match has an empty group.
        /// </summary>
        private static string Campo(string html, string nome) =>
            WebUtility.HtmlDecode(Regex.Match(html, "name=\"" + nome + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);

        /// <summary>
        /// A successful create redirects to the list, so the final request URI ends in /Area; the
        /// id is then read from the EditArea link beside the new name, and it comes back empty if
        /// the name is missing from that page.
        /// </summary>
        private string CriarArea(string nome)
        {
            var resposta = Post("Area/CreateArea", "Nome", nome, "Descricao", "Descrição de " + nome);
            Assert.EndsWith("/Area", resposta.RequestMessage.RequestUri.AbsolutePath);
            return Id(Texto(resposta), nome, "EditArea");
        }

        /// <summary>
        /// Same flow as CriarArea, with the value "7"; the id comes from the EditParametrizacao
        /// link.
        /// </summary>
        private string CriarParametro(string nome)
        {
            var resposta = Post("Parametro/CreateParametrizacao", "Nome", nome, "Valor", "7");
            Assert.EndsWith("/Parametro", resposta.RequestMessage.RequestUri.AbsolutePath);
            return Id(Texto(resposta), nome, "EditParametrizacao");
        }

        /// <summary>
        /// Opens the create form first and checks that it has a Nome field, then posts an active
        /// profile with behaviour "leitura".
        /// </summary>
        private string CriarPerfil(string nome)
        {
            Assert.Contains("name=\"Nome\"", Get("Perfil/CreatePerfil"));
            var resposta = Post("Perfil/CreatePerfil", "Nome", nome, "Ativo", "true", "Comportamento", "leitura");
            Assert.EndsWith("/Perfil", resposta.RequestMessage.RequestUri.AbsolutePath);
            return Id(Texto(resposta), nome, "EditPerfil");
        }

        [Fact]
        public void Area_CriarAparecerNaLista()
        {
            // The list is HTML-decoded before the search, because accented text such as
            // "Descrição" can reach the page as character entities.
            var nome = Nome("Area");
            Assert.NotEmpty(CriarArea(nome));
            Assert.Contains("Descrição de " + nome, WebUtility.HtmlDecode(Get("Area/Index")));
        }

        [Fact]
        public void Area_CriarSemNome_EhRecusada()
        {
            // The description is made unique, so finding it absent from the list shows that the
            // refused post saved nothing.
            var descricao = Nome("Sem nome");
            var html = Texto(Post("Area/CreateArea", "Nome", "", "Descricao", descricao));
            // The validation message reaches the page with its accented letter encoded as an
            // entity.
            Assert.Contains("Nome obrigat&#243;rio", html);
            Assert.DoesNotContain(descricao, Get("Area/Index"));
        }

        [Fact]
        public void Area_Editar()
        {
            var id = CriarArea(Nome("Area"));
            var form = Get("Area/EditArea/" + id);
            var novo = Nome("Area editada");
            // The form's own DataInclusao is posted back, and the last assert checks that the edit
            // left this value unchanged.
            Post("Area/EditArea/" + id, "IdArea", id, "DataInclusao", Campo(form, "DataInclusao"), "Nome", novo, "Descricao", "Outra");
            var editada = Get("Area/EditArea/" + id);
            Assert.Equal(novo, Campo(editada, "Nome"));
            Assert.Equal(Campo(form, "DataInclusao"), Campo(editada, "DataInclusao"));
        }

        [Fact]
        public void Area_Excluir_SaiDaListaMasFicaNoBanco()
        {
            var nome = Nome("Area");
            var id = CriarArea(nome);
            // Area's delete answers with the key "Message", while the parameter, profile and user
            // deletes answer with "Mensagem"; each assert holds its exact string.
            Assert.Equal("{\"Message\":\"success\"}", Texto(_site.PostComToken("Area/Delete/" + id, "Area/Index")));
            Assert.DoesNotContain(nome, Get("Area/Index"));
            // The deleted area is gone from the list, yet its edit page still shows its name.
            Assert.Equal(nome, Campo(Get("Area/EditArea/" + id), "Nome"));
        }

        [Fact]
        public void Parametro_CriarAparecerNaLista()
        {
            Assert.NotEmpty(CriarParametro(Nome("Parametro")));
        }

        [Fact]
        public void Parametro_Editar()
        {
            var id = CriarParametro(Nome("Parametro"));
            var form = Get("Parametro/EditParametrizacao/" + id);
            var novo = Nome("Parametro editado");
            // Parameter fields are posted as "Id", not an "IdParametro" field; the list must then
            // show the new name with 42 in the next cell.
            Post("Parametro/EditParametrizacao/" + id, "Id", id, "DataInclusao", Campo(form, "DataInclusao"), "Nome", novo, "Valor", "42");
            Assert.Contains("<td>" + novo + "</td><td>42</td>", Get("Parametro/Index"));
        }

        [Fact]
        public void Parametro_Excluir()
        {
            var nome = Nome("Parametro");
            var id = CriarParametro(nome);
            Assert.Equal("{\"Mensagem\":\"success\"}", Texto(_site.PostComToken("Parametro/Delete/" + id, "Parametro/Index")));
            Assert.DoesNotContain(nome, Get("Parametro/Index"));
        }

        [Fact]
        public void Perfil_CriarAparecerNaLista()
        {
            Assert.NotEmpty(CriarPerfil(Nome("Perfil")));
        }

        [Fact]
        public void Perfil_Editar()
        {
            var id = CriarPerfil(Nome("Perfil"));
            var form = Get("Perfil/EditPerfil/" + id);
            var novo = Nome("Perfil editado");
            Post("Perfil/EditPerfil/" + id, "IdPerfil", id, "DataInclusao", Campo(form, "DataInclusao"), "Nome", novo, "Ativo", "false", "Comportamento", "escrita");
            // Ativo false is rendered as "Não", which reaches the page as N&#227;o, and the
            // behaviour "escrita" follows in the next cell.
            Assert.Contains("<td>" + novo + "</td><td>N&#227;o</td><td>escrita</td>", Get("Perfil/Index"));
        }

        [Fact]
        public void Perfil_Excluir()
        {
            var nome = Nome("Perfil");
            var id = CriarPerfil(nome);
            Assert.Equal("{\"Mensagem\":\"success\"}", Texto(_site.PostComToken("Perfil/Delete/" + id, "Perfil/Index")));
            Assert.DoesNotContain(nome, Get("Perfil/Index"));
        }

        [Fact]
        public void Permissao_IndexListaOsPerfis_EAsPaginas1e2Abrem()
        {
            var nome = Nome("Perfil");
            CriarPerfil(nome);
            Assert.Contains(nome, Get("Permissao/Index"));
            // Index1 and Index2 are only checked to render some page with an h2 heading.
            Assert.Contains("<h2>", Get("Permissao/Index1"));
            Assert.Contains("<h2>", Get("Permissao/Index2"));
        }

        [Fact]
        public void Permissao_CadastrarEditarNovo_ListaAsGerencias()
        {
            // Inserts a manager with no Senha value; the new-permission page must list it as "Name
            // (Funcional)".
            SiteFixture.Sql("INSERT INTO Usuario (Nome, Funcional, RACF, Cargo, Ativo, Master, Terceiro, DataInclusao, IdArea, IdPerfil) " +
                "VALUES ('Gerencia Issue 5', 9515, 'GER5', 'Gerente', 1, 0, 0, '2025-03-01 10:00:00', 1, 2);");
            Assert.Contains("<li>Gerencia Issue 5 (9515)</li>", Get("Permissao/CadastrarEditar"));
        }

        [Fact]
        public void Permissao_CadastrarEditarExistente_MostraOPerfilEAsGerencias()
        {
            var nome = Nome("Perfil");
            CriarPerfil(nome);
            // The profile id is taken from a link of the form "IdPerfil=123" on the permission
            // list; Id accepts either '/' or '=' before the number.
            var html = Get("Permissao/CadastrarEditar?IdPerfil=" + Id(Get("Permissao/Index"), nome, "IdPerfil"));
            Assert.Contains(": " + nome + "</p>", html);
            // Joana Pereira with Funcional 1 is not inserted by any test here, so she has to be in
            // the database the site starts with.
            Assert.Contains("<li>Joana Pereira (1)</li>", html);
        }

        [Fact]
        public void Usuario_Index_ListaOUsuario()
        {
            var id = SiteFixture.Sql(NovoUsuario);
            Assert.Contains("href=\"/Usuario/EditUsuario/" + id + "\"", Get("Usuario/Index"));
        }

        [Fact]
        public void Usuario_Editar_SoComOTokenAntiForgery()
        {
            var id = SiteFixture.Sql(NovoUsuario);
            var url = "Usuario/EditUsuario/" + id;
            var form = Get(url);
            // The edit form must offer an option with value 1 labelled Master, which the later
            // assert expects selected once IdPerfil 1 has been posted.
            Assert.Contains("<option value=\"1\">Master</option>", form);
            var novo = Nome("Usuario editado");
            var campos = new[] { "IdUsuario", id, "DataInclusao", Campo(form, "DataInclusao"), "Nome", novo, "Funcional", "9506", "Racf", "EDIT5",
                "Email", "e5@example.com", "Cargo", "Coordenador", "Ativo", "true", "Master", "false", "IdPerfil", "1", "IdArea", "1" };
            // Without the anti-forgery token the post must fail, and the new name must stay absent
            // from the list.
            Assert.False(Post(url, campos).IsSuccessStatusCode);
            Assert.DoesNotContain(novo, Get("Usuario/Index"));

            var resposta = _site.PostComToken(url, url, campos);
            // With the token, the post ends on a page that shows the saved name, Funcional and
            // RACF in adjacent cells.
            Assert.Contains("<td>" + novo + "</td><td>9506</td><td>EDIT5</td>", Texto(resposta));
            Assert.Contains("<option selected=\"selected\" value=\"1\">Master</option>", Get(url));
            // the password, which the form doesn't carry, stays
            Assert.EndsWith("/Home", Post("Login/Index", "funcional", "9506", "senha", "senha5").RequestMessage.RequestUri.AbsolutePath);
        }

        [Fact]
        public void Usuario_SolicitaAcesso_Abre()
        {
            Assert.Contains("<h2>Solicitar acesso</h2>", Get("Usuario/SolicitaAcessoUsuario"));
        }

        [Fact]
        public void Usuario_Excluir_SoComOTokenAntiForgery()
        {
            var id = SiteFixture.Sql(NovoUsuario);
            // A delete without the token must fail and leave the user's edit link in the list;
            // only the delete sent with the token removes it.
            Assert.False(Post("Usuario/DeleteUsuario/" + id).IsSuccessStatusCode);
            Assert.Contains("href=\"/Usuario/EditUsuario/" + id + "\"", Get("Usuario/Index"));
            Assert.Equal("{\"Mensagem\":\"success\"}", Texto(_site.PostComToken("Usuario/DeleteUsuario/" + id, "Usuario/Index")));
            Assert.DoesNotContain("href=\"/Usuario/EditUsuario/" + id + "\"", Get("Usuario/Index"));
        }
    }
}
