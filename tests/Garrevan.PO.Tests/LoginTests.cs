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

        private HttpResponseMessage Entrar(string funcional)
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "funcional", funcional }, { "senha", "x" } });
            return _site.Http.PostAsync("Login/Index", form).Result;
        }

        [Fact]
        public void Funcional1_EntraNaHomeComOsPostsCompartilhados()
        {
            var resposta = Entrar("1");
            var html = resposta.Content.ReadAsStringAsync().Result;
            Assert.EndsWith("/Home", resposta.RequestMessage.RequestUri.AbsolutePath);
            var posts = System.Text.RegularExpressions.Regex.Matches(html, "class=\"post\"").Count;
            Assert.InRange(posts, 1, 5);
        }

        [Fact]
        public void OutroFuncional_EhRecusado()
        {
            var html = Entrar("2").Content.ReadAsStringAsync().Result;
            Assert.Contains("Funcional ou Senha inv&#225;lida.", html);
        }

        [Fact]
        public void Dashboard_Abre()
        {
            Assert.True(_site.Http.GetAsync("Dashboard/Index").Result.IsSuccessStatusCode);
        }
    }
}
