/*
 * Tests the strategist questionnaire screens of both the QuestionarioEstrategista and Quest
 * controllers through the shared site client. Enviar builds the multipart CadastrarEditar form
 * with fixed portfolio, subject, responsible users and SLAs plus any attached files. Novo saves a
 * new questionnaire and recovers its id from the Index link by its random name. The tests then
 * drive stage changes, prioritisation, downloads and deletion, and read the results back from the
 * Index, Editar and Priorizacao pages.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Garrevan.PO.Tests
{
    /// <summary>Questionários do estrategista: as telas QuestionarioEstrategista e Quest sobre o site iniciado.</summary>
    [Collection("Site")]
    public class QuestionarioEstrategistaTests
    {
        private readonly SiteFixture _site;

        public QuestionarioEstrategistaTests(SiteFixture site)
        {
            _site = site;
        }

        private string Get(string url) => _site.Http.GetStringAsync(url).Result;

        /// <summary>
        /// Posts an already built body, used here for the multipart form.
        /// </summary>
        private string Post(string url, HttpContent corpo) => _site.Http.PostAsync(url, corpo).Result.Content.ReadAsStringAsync().Result;

        /// <summary>
        /// Posts name/value pairs through the fixture and returns the body without checking the
        /// status.
        /// </summary>
        private string Post(string url, params string[] pares) => _site.Post(url, pares).Content.ReadAsStringAsync().Result;

        private string Enviar(string nome, string descricao, params byte[][] arquivos) => Enviar("0", nome, descricao, arquivos);

        /// <summary>Posta o formulário do Cadastrar (multipart) do questionário id (0: novo) com os arquivos dados.</summary>
        private string Enviar(string id, string nome, string descricao, params byte[][] arquivos)
        {
            var form = new MultipartFormDataContent();
            // The SLAs add up to DiasTotais: 5 + 3 + 2 + 1 = 11. Training is not required, so its
            // responsible user is left empty.
            var campos = new Dictionary<string, string>
            {
                { "IdQuestionarioEstrategista", id }, { "IdUsuarioCriacao", "2" }, { "NomeQuestionario", nome },
                { "Descricao", descricao }, { "IdCarteira", "1" }, { "IdAssunto", "1" }, { "IdResponsavelParametrizacao", "1" },
                { "SLAParametrizacao", "5" }, { "IdResponsavelHomologacao", "2" }, { "SLAHomologacao", "3" },
                { "NecessarioTreinamento", "false" }, { "IdResponsavelTreinamento", "" }, { "SLATreinamento", "2" },
                { "IdResponsavelImplantacao", "1" }, { "SLAImplantacao", "1" }, { "DiasTotais", "11" }
            };
            // Each field goes as its own string part under its form name.
            foreach (var c in campos) form.Add(new StringContent(c.Value), c.Key);
            for (var i = 0; i < arquivos.Length; i++)
            {
                var arquivo = new ByteArrayContent(arquivos[i]);
                arquivo.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                // All files share the part name lstFile. Their file names doc0.bin, doc1.bin carry
                // the index that the download test maps back to each byte array.
                form.Add(arquivo, "lstFile", "doc" + i + ".bin");
            }
            return Post("QuestionarioEstrategista/CadastrarEditar", form);
        }

        /// <summary>Salva um questionário novo e devolve o id que a lista (Index) mostra para ele.</summary>
        private string Novo(string nome, params byte[][] arquivos)
        {
            // The save must report success before the id is looked up. If the name is not listed,
            // the returned id is "".
            Assert.Contains("\"ok\":\"success\"", Enviar(nome, "Descrição de " + nome, arquivos));
            return Regex.Match(Get("QuestionarioEstrategista/Index"), "IdQuestionarioEstrategista=(\\d+)\">" + nome + "<").Groups[1].Value;
        }

        /// <summary>
        /// The name holds only letters and digits, so it can be placed in regex patterns as it is.
        /// </summary>
        private static string Nome() => "Q" + Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>Prioridade que a tela de priorização mostra para o questionário (vazio se não listado).</summary>
        private string Prioridade(string tela, string nome) =>
            Regex.Match(Get(tela), "<td>\\d+</td>\\s*<td>(\\d+)</td>\\s*<td>" + nome + "</td>").Groups[1].Value;

        [Fact]
        public void Cadastrar_MostraSlasDosParametrosUsuariosCarteirasEAssuntos()
        {
            var html = Get("QuestionarioEstrategista/Cadastrar");
            Assert.Matches("name=\"SLAParametrizacao\" type=\"text\" value=\"5\"", html);
            Assert.Matches("name=\"SLAImplantacao\" type=\"text\" value=\"1\"", html);
            Assert.Matches("name=\"DiasTotais\" type=\"text\" value=\"11\"", html);
            Assert.Contains("<option value=\"2\">Carlos Souza</option>", html);
            Assert.Contains("Carteira Opera&#231;&#245;es</option>", html);
            Assert.Contains("Processos internos</option>", html);
        }

        [Fact]
        public void SalvarComDoisArquivos_ListaComNomesEBaixaCadaArquivo()
        {
            var nome = Nome();
            var a = Encoding.UTF8.GetBytes("primeiro arquivo");
            // The 25000 bytes come from a fixed seed, giving a larger binary file alongside the
            // short text one.
            var b = new byte[25000];
            new Random(8).NextBytes(b);
            var id = Novo(nome, a, b);

            // Singleline lets .*? cross line breaks up to the end of this questionnaire's row.
            var linha = Regex.Match(Get("QuestionarioEstrategista/Index"), nome + "</a></td>(.*?)</tr>", RegexOptions.Singleline).Groups[1].Value;
            Assert.Matches("Carteira Opera.*Processos internos.*A Iniciar.*A iniciar", linha.Replace("\n", " "));

            var editar = Get("QuestionarioEstrategista/Editar?IdQuestionarioEstrategista=" + id);
            Assert.Contains("value=\"" + nome + "\"", editar);
            // Captures the document id and the index digit from each file name.
            var docs = Regex.Matches(editar, "Download\\?idQuestDocumento=(\\d+)\">doc(\\d)\\.bin<");
            Assert.Equal(2, docs.Count);
            foreach (Match d in docs)
            {
                var baixado = _site.Http.GetByteArrayAsync("QuestionarioEstrategista/Download?idQuestDocumento=" + d.Groups[1].Value).Result;
                // The digit in the file name picks the expected bytes: 0 is the text file, 1 the
                // random one.
                Assert.Equal(d.Groups[2].Value == "0" ? a : b, baixado);
            }
        }

        [Fact]
        public void EditarUmQuestionarioAberto_GravaNeleMesmoEMantemAEtapa()
        {
            var nome = Nome();
            var id = Novo(nome);
            // Opening the questionnaire at stage 5 first means the edit below is made on one
            // already in progress.
            Post("QuestionarioEstrategista/SetInicioTratamento", "IdQuestionario", id, "IdEtapa", "5");
            var novo = Nome();
            // Sending the existing id edits that questionnaire instead of creating a second one.
            Assert.Contains("\"ok\":\"success\"", Enviar(id, novo, "Nova descrição"));

            var lista = Get("QuestionarioEstrategista/Index");
            Assert.DoesNotContain(nome, lista);
            Assert.Single(Regex.Matches(lista, novo + "<"));
            var editar = Get("QuestionarioEstrategista/Editar?IdQuestionarioEstrategista=" + id);
            Assert.Contains("value=\"" + novo + "\"", editar);
            // After the edit the questionnaire keeps the stage set before it.
            Assert.Contains("Etapa: Parametrizacao", editar);
        }

        [Fact]
        public void FormularioSemNomeOuSemDescricao_RespondeErros()
        {
            var nome = Nome();
            // Each incomplete form answers with "erros", and the list check shows nothing was
            // stored.
            Assert.Contains("\"ok\":\"erros\"", Enviar("", "descrição"));
            Assert.Contains("\"ok\":\"erros\"", Enviar(nome, ""));
            Assert.DoesNotContain(nome, Get("QuestionarioEstrategista/Index"));
        }

        [Fact]
        public void Priorizar_GravaANovaOrdem()
        {
            string n1 = Nome(), n2 = Nome();
            string id1 = Novo(n1), id2 = Novo(n2);
            Assert.Contains("Joana Pereira (Master)", Get("QuestionarioEstrategista/Priorizacao"));
            // lstIds is one field holding a JSON array, and its order is the new priority, so id2
            // comes first.
            Assert.Contains("\"ok\":\"success\"", Post("QuestionarioEstrategista/Priorizar", "lstIds", "[{\"Id\":" + id2 + "},{\"Id\":" + id1 + "}]"));
            Assert.Equal("1", Prioridade("QuestionarioEstrategista/Priorizacao", n2));
            Assert.Equal("2", Prioridade("QuestionarioEstrategista/Priorizacao", n1));
        }

        [Fact]
        public void PriorizarSemIds_Responde400ComAMensagem()
        {
            foreach (var url in new[] { "QuestionarioEstrategista/Priorizar", "Quest/Priorizar" })
            {
                // An empty array must give 400 with the message on both controllers. The match
                // starts at the closing quote and colon, so the JSON key itself is not checked.
                var resposta = _site.Post(url, "lstIds", "[]");
                Assert.Equal(HttpStatusCode.BadRequest, resposta.StatusCode);
                Assert.Contains("\":\"Nenhum registro foi priorizado!\"", resposta.Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void MudancasDeEtapa_InicioTratamentoConclusaoEVoltaParametrizacao()
        {
            var nome = Nome();
            var id = Novo(nome);
            var editar = "QuestionarioEstrategista/Editar?IdQuestionarioEstrategista=" + id;
            // Stage 5 starts the treatment and shows as Parametrizacao on the editor.
            Assert.Contains("\"ok\":\"success\"", Post("QuestionarioEstrategista/SetInicioTratamento", "IdQuestionario", id, "IdEtapa", "5"));
            Assert.Contains("Etapa: Parametrizacao", Get(editar));
            Assert.Equal("", Prioridade("QuestionarioEstrategista/Priorizacao", nome)); // DataAbertura gravada
            // Moving to stage 1 shows Homologacao, and VoltaParametrizacao then returns the
            // questionnaire to Parametrizacao.
            Post("QuestionarioEstrategista/AlteraEtapa", "IdQuestionario", id, "IdEtapa", "1");
            Assert.Contains("Etapa: Homologacao", Get(editar));
            Post("QuestionarioEstrategista/VoltaParametrizacao", "IdQuestionario", id, "IdEtapa", "2");
            Assert.Contains("Etapa: Parametrizacao", Get(editar));
        }

        [Fact]
        public void Excluir_TiraDaLista()
        {
            var nome = Nome();
            var id = Novo(nome);
            Assert.False(_site.Post("QuestionarioEstrategista/Excluir", "id", id).IsSuccessStatusCode); // sem o token
            // The refused post leaves the questionnaire still listed.
            Assert.Contains(nome, Get("QuestionarioEstrategista/Index"));
            // With the token read from the Index page, the deletion succeeds and the questionnaire
            // leaves both the list and the priorities.
            Assert.Contains("\"ok\":\"success\"", _site.PostComToken("QuestionarioEstrategista/Excluir", "QuestionarioEstrategista/Index", "id", id).Content.ReadAsStringAsync().Result);
            Assert.DoesNotContain(nome, Get("QuestionarioEstrategista/Index"));
            Assert.Equal("", Prioridade("QuestionarioEstrategista/Priorizacao", nome));
        }

        [Fact]
        public void PaginasSemDados_Abrem()
        {
            // These pages must render their headings without any questionnaire data being posted.
            Assert.Contains("<h2>Report quinzenal</h2>", Get("QuestionarioEstrategista/ReportQuinzenal"));
            Assert.Contains("<h2>Report quinzenal</h2>", Get("Quest/ReportQuinzenal"));
            Assert.Contains("<h2>Cadastrar question", Get("Quest/Cadastrar"));
            Assert.Contains("<h2>Editar question", Get("Quest/Editar"));
        }

        [Fact]
        public void Quest_ListaComCarteiraAssuntoEtapaERisco()
        {
            var nome = Nome();
            Novo(nome);
            // The Quest list shows portfolio, subject, stage and risk as consecutive cells after
            // the name.
            Assert.Matches(nome + "</td>\\s*<td>Carteira Opera.*</td>\\s*<td>Processos internos</td>\\s*<td>A Iniciar</td>\\s*<td>A iniciar</td>", Get("Quest/Index"));
        }

        [Fact]
        public void Quest_PriorizarGravaANovaOrdem()
        {
            string n1 = Nome(), n2 = Nome();
            string id1 = Novo(n1), id2 = Novo(n2);
            // Quest answers with a success key where the other controller uses ok.
            Assert.Contains("\"success\":\"success\"", Post("Quest/Priorizar", "lstIds", "[{\"Id\":" + id2 + "},{\"Id\":" + id1 + "}]"));
            Assert.Equal("1", Prioridade("Quest/Priorizacao", n2));
            Assert.Equal("2", Prioridade("Quest/Priorizacao", n1));
            // Here the creator's name and profile sit in separate cells, unlike the combined text
            // on the other controller's priority page.
            Assert.Matches(n2 + "</td>\\s*<td>Joana Pereira</td>\\s*<td>Master</td>", Get("Quest/Priorizacao"));
        }

        [Fact]
        public void Quest_ExcluirTiraDaLista()
        {
            var nome = Nome();
            var id = Novo(nome);
            // Deletion through Quest also needs the token, read from Quest/Index.
            Assert.Contains("\"success\":\"success\"", _site.PostComToken("Quest/Excluir", "Quest/Index", "id", id).Content.ReadAsStringAsync().Result);
            Assert.DoesNotContain(nome, Get("Quest/Index"));
            Assert.Equal("", Prioridade("Quest/Priorizacao", nome));
        }
    }
}
