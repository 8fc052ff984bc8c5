/*
 * Checks the project screens against project 1 through the shared site client: the list pages, the
 * editor and its partial views, and the actions that save the specification, worked hours, notes
 * and risk comments. Post asserts a success status before returning the body. Desenvolvedores
 * builds the developer checkboxes and Marcados reads them back, so a save can be verified by
 * reloading the editor. Tests that change project 1 either set the state outright or compare
 * against values read just before.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Garrevan.PO.Tests
{
    /// <summary>The project screens (Proj, Projeto, PriorizacaoProjetos) on the seeded Projeto 1.</summary>
    [Collection("Site")]
    public class ProjetosTests
    {
        private readonly SiteFixture _site;

        public ProjetosTests(SiteFixture site)
        {
            _site = site;
        }

        private string Get(string url)
        {
            return _site.Http.GetStringAsync(url).Result;
        }

        /// <summary>
        /// The url is passed as the assertion message, so a failing status names the endpoint.
        /// </summary>
        private string Post(string url, params string[] pares)
        {
            var resposta = _site.Post(url, pares);
            Assert.True(resposta.IsSuccessStatusCode, url);
            return resposta.Content.ReadAsStringAsync().Result;
        }

        private string Editor()
        {
            return Get("Proj/EditarProjeto?Id=1");
        }

        /// <summary>The form fields of the developer list, user 1 at index 0 and user 2 at index 1.</summary>
        private static string[] Desenvolvedores(bool usuario1, bool usuario2)
        {
            // IdProjeto comes first so callers can Concat extra pairs onto the array.
            return new[] { "IdProjeto", "1",
                "lstUsuarioDesenvolvedorViewModel[0].IdUsuario", "1", "lstUsuarioDesenvolvedorViewModel[0].Selecionado", usuario1 ? "true" : "false",
                "lstUsuarioDesenvolvedorViewModel[1].IdUsuario", "2", "lstUsuarioDesenvolvedorViewModel[1].Selecionado", usuario2 ? "true" : "false" };
        }

        /// <summary>The IdUsuario of each ticked developer in the editor.</summary>
        private static List<string> Marcados(string html)
        {
            // Collects the index of each checked input, then looks up the hidden IdUsuario at that
            // index. Ordering as strings is enough for ids 1 and 2, and the pattern needs checked
            // before name in the tag.
            return Regex.Matches(html, "<input checked=\"checked\"[^>]*name=\"lstUsuarioDesenvolvedorViewModel\\[(\\d+)\\]").Cast<Match>()
                .Select(m => Regex.Match(html, "name=\"lstUsuarioDesenvolvedorViewModel\\[" + m.Groups[1].Value + "\\]\\.IdUsuario\" type=\"hidden\" value=\"(\\d+)\"").Groups[1].Value)
                .OrderBy(id => id).ToList();
        }

        private static decimal Numero(string html, string pattern)
        {
            // Invariant culture reads '.' as the decimal point whatever the machine's culture is.
            // A missing match gives "" and decimal.Parse throws.
            return decimal.Parse(Regex.Match(html, pattern).Groups[1].Value, NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void Proj_Index_ListaOProjetoComLinkParaOEditor()
        {
            Assert.Contains("<a href=\"/Proj/EditarProjeto/1\">", Get("Proj/Index"));
        }

        [Fact]
        public void Projeto_Index_ListaOProjetoComStatusERisco()
        {
            Assert.Matches("<td>Portal de Opera&#231;&#245;es</td>\\s*<td>EM ANDAMENTO</td>\\s*<td>Em andamento</td>", Get("Projeto/Index"));
        }

        [Fact]
        public void EditarProjeto_MostraListasTotaisEDocumento_ESemIdVoltaAoIndex()
        {
            var html = Editor();
            // Each dropdown must begin with the placeholder option whose value is 0.
            foreach (var lista in new[] { "IdProjetoStatus", "IdRisco", "IdUsuarioAnalista", "IdUsuarioDesenvolvedor", "IdUsuarioPontoFocal", "ProjetoNivelOY" })
                Assert.Matches("<select[^>]*name=\"" + lista + "\"><option value=\"0\">- SELECIONE -</option>", html);
            Assert.Contains("<option selected=\"selected\" value=\"2\">M&#201;DIO</option>", html);
            // CustoTotal must equal the seeded project's total cost.
            Assert.Equal(10260.00m, Numero(html, "id=\"CustoTotal\">([^<]+)<"));
            Assert.Contains("id=\"HorasTrabalhadas\">", html);
            Assert.Contains("Fluxo paliativo:", html);
            // Without an Id the editor request ends on /Proj, checked on the URI of the final
            // response.
            Assert.EndsWith("/Proj", _site.Http.GetAsync("Proj/EditarProjeto").Result.RequestMessage.RequestUri.AbsolutePath);
        }

        [Fact]
        public void SalvarEspecificacao_GravaOsDesenvolvedoresMarcados()
        {
            // The form posts IdUsuarioInclusao 2, yet the stored value remains 1, as the SQL query
            // below confirms.
            Assert.Contains("\"Tipo\":\"success\"", Post("Proj/SalvarEspecificacao", Desenvolvedores(true, false).Concat(new[] { "IdUsuarioInclusao", "2" }).ToArray()));
            Assert.Equal(new[] { "1" }, Marcados(Editor()));
            Assert.Equal("1", SiteFixture.Sql("SELECT IdUsuarioInclusao FROM Projeto WHERE IdProjeto = 1")); // not a field of the form

            Post("Proj/SalvarEspecificacao", Desenvolvedores(true, true));
            Assert.Equal(new[] { "1", "2" }, Marcados(Editor()));

            // Calls _site.Post directly because the local Post would fail the test on the expected
            // 400 status.
            var semNome = _site.Post("Proj/SalvarEspecificacao", Desenvolvedores(true, true).Concat(new[] { "NomeProjeto", "" }).ToArray());
            Assert.Equal(HttpStatusCode.BadRequest, semNome.StatusCode);
            Assert.Contains("{\"Validacao\":\"Validation failed", semNome.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void ListaUsuariosDesenvolvedores_OfereceSoOsMarcadosComoLider()
        {
            // Only user 2 is ticked and chosen as leader, so the returned list offers user 2
            // selected and nothing for user 1.
            var json = Post("Proj/ListaUsuariosDesenvolvedores", Desenvolvedores(false, true).Concat(new[] { "IdUsuarioDesenvolvedor", "2" }).ToArray());
            Assert.Contains("\"Selected\":true,\"Text\":\"Carlos Souza\",\"Value\":\"2\"", json);
            Assert.DoesNotContain("Joana Pereira", json);
        }

        [Fact]
        public void SalvarHorasTrabalhadas_SomaNoTotalDoEditorNoDaParcialENaValidacaoDoDia()
        {
            // A random day in roughly 55 years from 2030 makes a clash with hours saved by earlier
            // runs unlikely, so the day should start with all 1440 minutes free.
            var dia = new DateTime(2030, 1, 1).AddDays(new Random().Next(20000)).ToString("yyyy-MM-dd");
            Func<decimal> totalEditor = () => Numero(Editor(), "id=\"HorasTrabalhadas\">([^<]+)<");
            Func<decimal> totalParcial = () =>
            {
                var parcial = Get("Proj/HorasTrabalhadas?IdProjeto=1");
                Assert.Contains("id=\"IdProjeto\" name=\"IdProjeto\" type=\"hidden\" value=\"1\"", parcial);
                // The partial shows hours and minutes separately, and they are combined into
                // minutes. For example, 3 h and 20 min give 3 * 60 + 20 = 200.
                return Numero(parcial, "TotalHorasTrabalhadas\">(\\d+)<") * 60 + Numero(parcial, "TotalMinutosTrabalhados\">(\\d+)<");
            };
            // Returns the minutes still free on that day for project 1.
            Func<string> livres = () => Post("Proj/ValidarDataHoraTrabalhada", "idProjeto", "1", "data", dia);
            var parcialAntes = totalParcial();
            Assert.Equal("{\"Validacao\":1440}", livres());

            // Logs 95 minutes, so the day's free time should drop from 1440 to 1440 - 95 = 1345.
            Post("Proj/SalvarHorasTrabalhadas", "IdProjeto", "1", "DataTrabalhada", dia, "MinutosTrabalhados", "95", "DataExclusao", dia);

            Assert.Equal(parcialAntes + 95, totalParcial());
            // The editor shows the same total in hours rounded to two places. For example, 200
            // minutes gives 200 / 60 = 3.33.
            Assert.Equal(Math.Round(totalParcial() / 60m, 2), totalEditor()); // in hours
            Assert.Equal("{\"Validacao\":1345}", livres());
        }

        [Fact]
        public void SalvarOutrasObservacoes_ApareceNoEditor()
        {
            var texto = "Observação " + Guid.NewGuid();
            Post("Proj/SalvarOutrasObservacoes", "IdProjeto", "1", "OutrasInformacoes", texto);
            // The text is HTML-encoded in the check because the view escapes its accented
            // characters.
            Assert.Contains(System.Net.WebUtility.HtmlEncode(texto), Editor());
        }

        [Fact]
        public void SalvarComentarioRisco_ApareceNaParcialComQuebraDeLinha()
        {
            var texto = Guid.NewGuid().ToString();
            Post("Proj/SalvarComentarioRisco", "IdProjeto", "1", "ComentarioRisco", texto + "\r\nsegunda linha");
            var parcial = Get("Proj/ComentariosRisco?IdProjeto=1");
            // The CRLF must come out as a line break tag. The pattern lets a stray \r stay before
            // it.
            Assert.Matches("Joana Pereira, [^<]+</p>\\s*<div>" + texto + "\\r?<br />segunda linha</div>", parcial);
        }

        [Theory]
        [InlineData("GET", "Proj/ViewPage1")]
        [InlineData("GET", "Proj/Edit")]
        [InlineData("GET", "Proj/CreateProjeto")]
        [InlineData("GET", "Proj/Excluir")]
        [InlineData("POST", "Proj/Delete")]
        [InlineData("GET", "Projeto/ViewPage1")]
        [InlineData("GET", "Projeto/Edit")]
        [InlineData("GET", "Projeto/CreateProjeto")]
        [InlineData("GET", "Projeto/Excluir")]
        [InlineData("GET", "Projeto/EditarProjeto")]
        [InlineData("POST", "Projeto/Delete")]
        [InlineData("GET", "PriorizacaoProjetos/Index")]
        [InlineData("GET", "PriorizacaoProjetos/PriorizacaoProjeto")]
        public void Paginas_Abrem(string metodo, string url)
        {
            // Sends an empty request with the given method and expects a success status and a page
            // heading.
            var resposta = _site.Http.SendAsync(new HttpRequestMessage(new HttpMethod(metodo), url)).Result;
            Assert.True(resposta.IsSuccessStatusCode, url);
            Assert.Contains("<h2>", resposta.Content.ReadAsStringAsync().Result);
        }
    }
}
