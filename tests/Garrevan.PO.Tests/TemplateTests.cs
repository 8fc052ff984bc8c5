/*
 * Drives the running site's Template pages over HTTP through the shared "Site" fixture: each test
 * opens the upload form, posts it back as multipart data the way a browser would, and checks the
 * result by reopening the form, reading the list or downloading the file. Abrir fetches a form,
 * Enviar posts it, Adicionar combines the two and then reads the new id back from the list, and
 * Campo reads hidden values. Document names end in a fresh Guid, so tests sharing one database
 * find only their own rows.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Garrevan.PO.Tests
{
    [Collection("Site")]
    public class TemplateTests
    {
        private readonly SiteFixture _site;

        public TemplateTests(SiteFixture site)
        {
            _site = site;
        }

        /// <summary>
        /// Random filler of the given length; only its size and an exact byte-for-byte round trip
        /// are checked, never its content.
        /// </summary>
        private static byte[] Bytes(int tamanho)
        {
            var bytes = new byte[tamanho];
            new Random().NextBytes(bytes);
            return bytes;
        }

        /// <summary>
        /// Posting idTemplateCategoria opens an empty form for that category, and posting
        /// idTemplateDocumento opens the form of an existing document; the page's HTML is returned.
        /// </summary>
        private string Abrir(string campo, int id)
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { { campo, id.ToString() } });
            return _site.Http.PostAsync("Template/FileUploadAdicionarEditar", form).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>Posts the upload form of the page as a browser does: its hidden fields, name, description and file.</summary>
        private HttpResponseMessage Enviar(string formulario, string nome, byte[] arquivo, string nomeArquivo, string tipo)
        {
            var dados = new MultipartFormDataContent();
            // Every hidden input of the opened form is copied back, HTML-decoded because attribute
            // values arrive encoded; for an edit form this carries the document id and
            // DataInclusao, which makes the post a replacement. The pattern only matches inputs
            // whose name comes before type="hidden".
            foreach (Match m in Regex.Matches(formulario, "<input[^>]*name=\"([^\"]+)\" type=\"hidden\" value=\"([^\"]*)\""))
                dados.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            dados.Add(new StringContent(nome), "NomeArquivo");
            dados.Add(new StringContent("Descrição de " + nome), "Descricao");
            // With a null file no ArquivoAnexo part is sent, the case NovoSemArquivo checks.
            if (arquivo != null)
            {
                var parte = new ByteArrayContent(arquivo);
                parte.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(tipo);
                dados.Add(parte, "ArquivoAnexo", nomeArquivo);
            }
            return _site.Http.PostAsync("Template/FileUpload", dados).Result;
        }

        /// <summary>Adds a document to category 1 and returns its id, read from the list.</summary>
        private int Adicionar(string nome, byte[] arquivo, string nomeArquivo)
        {
            // A successful save answers with JSON holding "url":"/Template".
            Assert.Contains("\"url\":\"/Template\"", Enviar(Abrir("idTemplateCategoria", 1), nome, arquivo, nomeArquivo, "application/pdf").Content.ReadAsStringAsync().Result);
            var lista = _site.Http.GetStringAsync("Template/Index").Result;
            // The lazy .*? with Singleline finds the first idTemplateDocumento link after this
            // name's cell, even across lines; the Guid "N" name is hex only, so it is safe inside
            // the pattern.
            return int.Parse(Regex.Match(lista, "<td>" + nome + "</td>.*?idTemplateDocumento=(\\d+)", RegexOptions.Singleline).Groups[1].Value);
        }

        private static string Campo(string formulario, string nome)
        {
            // Yields "" when the field is absent, because an unmatched group's Value is empty.
            return WebUtility.HtmlDecode(Regex.Match(formulario, "name=\"" + nome + "\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value);
        }

        [Fact]
        public void Index_ListaACategoriaComSeusDocumentos()
        {
            var nome = "Lista" + Guid.NewGuid().ToString("N");
            Adicionar(nome, Bytes(10), "lista.pdf");
            var lista = _site.Http.GetStringAsync("Template/Index").Result;
            // The list is decoded so the accented "Descrição" compares as text, and newlines are
            // turned into spaces because "." here does not cross lines; the document must appear
            // after the category heading.
            Assert.Matches("<h3>Modelos gerais</h3>.*<td>" + nome + "</td>\\s*<td>Descrição de " + nome + "</td>", WebUtility.HtmlDecode(lista).Replace("\n", " "));
        }

        [Fact]
        public void AbrirFormulario_DaCategoriaDoDocumentoOuErroSemId()
        {
            var daCategoria = Abrir("idTemplateCategoria", 1);
            Assert.Contains("<h3>Modelos gerais</h3>", daCategoria);
            Assert.Equal("1", Campo(daCategoria, "TemplateCategoria.IdCategoria"));
            Assert.Contains("enctype=\"multipart/form-data\"", daCategoria);
            Assert.Contains("name=\"ArquivoAnexo\"", daCategoria);

            var nome = "Abrir" + Guid.NewGuid().ToString("N");
            var id = Adicionar(nome, Bytes(10), "abrir.pdf");
            var doDocumento = Abrir("idTemplateDocumento", id);
            // The document's form carries its own id and category 1, and shows the name as an
            // input value.
            Assert.Equal(id.ToString(), Campo(doDocumento, "IdTemplateDocumento"));
            Assert.Equal("1", Campo(doDocumento, "TemplateCategoria.IdCategoria"));
            Assert.Contains("value=\"" + nome + "\"", doDocumento);

            // With neither id field posted the site answers 400; the expected text stops before
            // the accented letters.
            var semId = _site.Http.PostAsync("Template/FileUploadAdicionarEditar", new FormUrlEncodedContent(new Dictionary<string, string>())).Result;
            Assert.Equal(HttpStatusCode.BadRequest, semId.StatusCode);
            Assert.Contains("Erro ao processar a solicita", semId.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void Adicionar_GuardaNomeExtensaoTamanhoTipoEBytes()
        {
            // With 3000 bytes the expected Tamanho is "3000", the extension comes from
            // "contrato.pdf", and the bytes come back as base64 in a hidden field.
            var arquivo = Bytes(3000);
            var id = Adicionar("Novo" + Guid.NewGuid().ToString("N"), arquivo, "contrato.pdf");
            var formulario = Abrir("idTemplateDocumento", id);
            Assert.Equal("contrato.pdf", Campo(formulario, "NomeOriginal"));
            Assert.Equal(".pdf", Campo(formulario, "Extensao"));
            Assert.Equal("3000", Campo(formulario, "Tamanho"));
            Assert.Equal("application/pdf", Campo(formulario, "ContentType"));
            Assert.Equal(Convert.ToBase64String(arquivo), Campo(formulario, "TemplateDocumentoBin"));
        }

        [Fact]
        public void Substituir_TrocaOArquivoEMantemAInclusao()
        {
            var id = Adicionar("Troca" + Guid.NewGuid().ToString("N"), Bytes(100), "antigo.pdf");
            var antes = Abrir("idTemplateDocumento", id);
            var novo = Bytes(2000);
            // Posting the previous form's hidden fields with a new file and name edits the same
            // id; nothing new is added.
            var resposta = Enviar(antes, "Trocado" + id, novo, "novo.xlsx", "application/vnd.ms-excel");
            Assert.Contains("\"url\":\"/Template\"", resposta.Content.ReadAsStringAsync().Result);

            var depois = Abrir("idTemplateDocumento", id);
            Assert.Contains("value=\"Trocado" + id + "\"", depois);
            Assert.Equal("novo.xlsx", Campo(depois, "NomeOriginal"));
            Assert.Equal(".xlsx", Campo(depois, "Extensao"));
            Assert.Equal("2000", Campo(depois, "Tamanho"));
            Assert.Equal("application/vnd.ms-excel", Campo(depois, "ContentType"));
            // DataInclusao is kept from the first save, while the file data and metadata come from
            // the new upload.
            Assert.Equal(Campo(antes, "DataInclusao"), Campo(depois, "DataInclusao"));
            Assert.Equal(novo, _site.Http.GetByteArrayAsync("Template/Download?idTemplateDocumento=" + id).Result);
        }

        [Fact]
        public void NovoSemArquivo_EhRecusadoComAMensagem()
        {
            var nome = "SemArquivo" + Guid.NewGuid().ToString("N");
            var resposta = Enviar(Abrir("idTemplateCategoria", 1), nome, null, null, null);
            Assert.Equal(HttpStatusCode.BadRequest, resposta.StatusCode);
            Assert.Contains("Erro ao processar a inclus", resposta.Content.ReadAsStringAsync().Result);
            Assert.DoesNotContain(nome, _site.Http.GetStringAsync("Template/Index").Result);
        }

        [Fact]
        public void Excluir_TiraODocumentoDaLista()
        {
            var nome = "Excluir" + Guid.NewGuid().ToString("N");
            var id = Adicionar(nome, Bytes(10), "excluir.pdf");
            // Without the anti-forgery token the delete is refused and the document stays listed.
            Assert.False(_site.Post("Template/Excluir", "idTemplateDocumento", id.ToString()).IsSuccessStatusCode);
            Assert.Contains(nome, _site.Http.GetStringAsync("Template/Index").Result);
            // With the token taken from Template/Index the reply carries "error":"success" and the
            // row disappears from the list.
            Assert.Contains("\"error\":\"success\"", _site.PostComToken("Template/Excluir", "Template/Index", "idTemplateDocumento", id.ToString()).Content.ReadAsStringAsync().Result);
            Assert.DoesNotContain(nome, _site.Http.GetStringAsync("Template/Index").Result);

            // 999999 is used as an id missing from the database; the expected reply is 500 with a
            // JSON body starting with "Message".
            var desconhecido = _site.PostComToken("Template/Excluir", "Template/Index", "idTemplateDocumento", "999999");
            Assert.Equal(HttpStatusCode.InternalServerError, desconhecido.StatusCode);
            Assert.StartsWith("{\"Message\":", desconhecido.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void Download_DevolveOsBytesComONomeOriginal()
        {
            var arquivo = Bytes(25000);
            var id = Adicionar("Baixar" + Guid.NewGuid().ToString("N"), arquivo, "modelo_baixar.pdf");
            var resposta = _site.Http.GetAsync("Template/Download?idTemplateDocumento=" + id).Result;
            // FileName keeps the quotes as they appear in the Content-Disposition header.
            Assert.Equal("\"modelo_baixar.pdf\"", resposta.Content.Headers.ContentDisposition.FileName);
            Assert.Equal(arquivo, resposta.Content.ReadAsByteArrayAsync().Result);
        }
    }
}
