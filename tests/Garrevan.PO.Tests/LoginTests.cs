/*
 * Drives the login screen over HTTP by posting the funcional and senha form, then checks where the
 * site lands and what it renders. The home test clones post 1 six times with future dates and
 * shares each clone with user 1, so the five newest posts on the home page are known.
 */
using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Garrevan.PO.Tests
{
    [Collection("Site")]
    public class LoginTests
    {
        private readonly SiteFixture _site;

        public LoginTests(SiteFixture site)
        {
            _site = site;
        }

        /// <summary>
        /// Blocks on the async post. The home test reads RequestMessage.RequestUri because that URI
        /// belongs to the request that finally answered.
        /// </summary>
        private HttpResponseMessage Entrar(string funcional, string senha)
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "funcional", funcional }, { "senha", senha } });
            return _site.Http.PostAsync("Login/Index", form).Result;
        }

        [Fact]
        public void Funcional1_EntraNaHomeComOsCincoPostsCompartilhadosMaisRecentes()
        {
            // The dates run from '2099-01-01 10:00:00' for i = 1 to '2099-01-06 10:00:00' for i =
            // 6, so the clones are newer than the other posts. The string concatenation only forms
            // a valid date for single-digit i. last_insert_rowid() returns the SQLite id of the
            // post just inserted, so the share row points at that clone.
            for (var i = 1; i <= 6; i++)
                SiteFixture.Sql("INSERT INTO Post (Titulo, Descricao, DataInclusao, Terceiros, IdUsuarioCriacao, IdNivelCompartilhamento) SELECT 'Recente " + i +
                    "', 'x', '2099-01-0" + i + " 10:00:00', Terceiros, IdUsuarioCriacao, IdNivelCompartilhamento FROM Post WHERE IdPost = 1; " +
                    "INSERT INTO PostNivelCompartUsuario (IdPost, IdUsuarioCompartilhado) VALUES (last_insert_rowid(), 1);");
            var resposta = Entrar("1", "portal1");
            var html = resposta.Content.ReadAsStringAsync().Result;
            Assert.EndsWith("/Home", resposta.RequestMessage.RequestUri.AbsolutePath);
            var posts = System.Text.RegularExpressions.Regex.Matches(html, "class=\"post\"").Count;
            Assert.Equal(5, posts);
            // Newlines are replaced so that '.*' can span lines. The order 6 down to 2 checks the
            // newest-first sort, and Recente 1, the oldest clone, is the one left out of the five.
            Assert.Matches("Recente 6.*Recente 5.*Recente 4.*Recente 3.*Recente 2", html.Replace("\n", " "));
            Assert.DoesNotContain("Recente 1", html);
        }

        [Fact]
        public void SenhaErrada_EhRecusada()
        {
            // The expected message is HTML-encoded because the view escapes the accented
            // character.
            foreach (var funcional in new[] { "1", "2" })
                Assert.Contains("Funcional ou Senha inv&#225;lida.", Entrar(funcional, "x").Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void Dashboard_Abre()
        {
            Assert.True(_site.Http.GetAsync("Dashboard/Index").Result.IsSuccessStatusCode);
        }
    }
}
