/*
 * Manages template documents grouped by category: listing, uploading new or replacement files,
 * soft-deleting and downloading. Index loads the live categories and then, for each category, its
 * live documents. FileUploadAdicionarEditar prepares the upload partial for either a new document
 * in a category or an existing document. FileUpload saves the posted form, reading any file into a
 * byte array, and Excluir stamps DataExclusao. Download loads a document, and TransmitFile writes
 * its stored bytes to the response in chunks of 10,000 bytes.
 */
using AutoMapper;
using Garrevan.PO.Application.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.UI.MVC.ViewModel;

namespace Garrevan.PO.UI.MVC.Controllers
{
    public class TemplateController : Controller
    {
        private readonly ITemplateCategoriaAppService _templateCategoriaAppService;
        private readonly ITemplateDocumentoAppService _templateDocumentoAppService;

        public TemplateController(ITemplateCategoriaAppService templateCategoriaAppService,
                                  ITemplateDocumentoAppService templateDocumentoAppService)
        {
            _templateCategoriaAppService = templateCategoriaAppService;
            _templateDocumentoAppService = templateDocumentoAppService;
        }

        // GET: Template
        public ActionResult Index()
        {
            try
            {
                List<TemplateCategoria> lstTemplateCategoria = _templateCategoriaAppService.GetByFilter(t => t.DataExclusao == null).ToList();
                List<TemplateCategoriaViewModel> lstTemplateCategoriaViewModel = Mapper.Map<IEnumerable<TemplateCategoria>, IEnumerable<TemplateCategoriaViewModel>>(lstTemplateCategoria).ToList();

                foreach (TemplateCategoriaViewModel templateCategoria in lstTemplateCategoriaViewModel)
                {
                    // One query runs per category, matching IdTemplateCategoria to the category's
                    // IdCategoria and keeping only documents with a null DataExclusao.
                    List<TemplateDocumento> lstTemplateDocumento = _templateDocumentoAppService.GetByFilter(t => t.DataExclusao == null && t.IdTemplateCategoria == templateCategoria.IdCategoria).ToList();

                    // Each category gets a fresh list, so the view finds a list even when the
                    // category has no documents.
                    templateCategoria.lstTemplateDocumento = new List<TemplateDocumento>();
                    templateCategoria.lstTemplateDocumento.AddRange(lstTemplateDocumento);
                }
                return View(lstTemplateCategoriaViewModel);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public ActionResult FileUploadAdicionarEditar(int? idTemplateCategoria, int? idTemplateDocumento)
        {
            try
            {
                TemplateDocumentoViewModel templateDocumentoViewModel = new TemplateDocumentoViewModel();
                templateDocumentoViewModel.TemplateCategoria = new TemplateCategoria();
                // A null or zero document id means a new document, and that needs a non-zero
                // category id. A real document id instead loads the document and then its
                // category.
                if (idTemplateDocumento == null || idTemplateDocumento == 0)
                {
                    if (idTemplateCategoria != null && idTemplateCategoria != 0)
                    {
                        templateDocumentoViewModel.TemplateCategoria = _templateCategoriaAppService.GetById(Convert.ToInt32(idTemplateCategoria));
                    }
                    else
                    {
                        // With neither id given, the caller gets status 400 and a JSON message
                        // instead of the partial.
                        Response.StatusCode = 400;
                        return Json(new { Message = "Erro ao processar a solicitação." });
                    }
                }
                else
                {
                    templateDocumentoViewModel = Mapper.Map<TemplateDocumento, TemplateDocumentoViewModel>(_templateDocumentoAppService.GetById(Convert.ToInt32(idTemplateDocumento)));
                    // The category is reloaded by the id carried in the mapped document and
                    // replaces the mapped copy.
                    templateDocumentoViewModel.TemplateCategoria = _templateCategoriaAppService.GetById(Convert.ToInt32(templateDocumentoViewModel.TemplateCategoria.IdCategoria));
                }
                return PartialView("FileUpload", templateDocumentoViewModel);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public JsonResult FileUpload(TemplateDocumentoViewModel model)
        {
            try
            {
                // A new document, with id 0, must come with a file. An existing one may be saved
                // with only its other fields changed and its stored bytes kept.
                if (model.IdTemplateDocumento == 0 && model.ArquivoAnexo == null)
                {
                    Response.StatusCode = 400;
                    return Json(new { Message = "Erro ao processar a inclusão do arquivo de template" });
                }

                TemplateDocumento templateDocumento = Mapper.Map<TemplateDocumentoViewModel, TemplateDocumento>(model);
                // The navigation object is cleared, and only the foreign key taken from the posted
                // category links the document.
                templateDocumento.TemplateCategoria = null;
                templateDocumento.IdTemplateCategoria = model.TemplateCategoria.IdCategoria;

                if (model.ArquivoAnexo != null)
                {
                    byte[] data = null;
                    // The upload is copied into a memory stream 16 KB at a time until Read returns
                    // 0. A 40 KB file takes three reads of 16 KB, 16 KB and 8 KB.
                    byte[] buffer = new byte[16 * 1024];

                    using (MemoryStream ms = new MemoryStream())
                    {
                        int read;
                        while ((read = model.ArquivoAnexo.InputStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            ms.Write(buffer, 0, read);
                        }
                        data = ms.ToArray();
                    }

                    // GetFileName drops any client path from the posted name. GetExtension keeps
                    // the leading dot, for example .docx.
                    templateDocumento.NomeOriginal = Path.GetFileName(model.ArquivoAnexo.FileName);
                    templateDocumento.Extensao = Path.GetExtension(model.ArquivoAnexo.FileName);
                    templateDocumento.Tamanho = model.ArquivoAnexo.ContentLength;
                    templateDocumento.ContentType = model.ArquivoAnexo.ContentType;
                    templateDocumento.TemplateDocumentoBin = data;
                }
                // A non-zero id updates the row and sets an alteration date; id 0 adds a new row.
                // Both branches record user id 1.
                if (model.IdTemplateDocumento != 0)
                {
                    templateDocumento.DataAlteracao = DateTime.Now;
                    templateDocumento.IdUsuarioAlteracao = 1;
                    _templateDocumentoAppService.Update(templateDocumento);
                }
                else
                {
                    templateDocumento.IdUsuarioCriacao = 1;
                    _templateDocumentoAppService.Add(templateDocumento);
                }

                // After saving, the client receives the Index URL to navigate to.
                return Json(new { url = Url.Action("Index") });
            }
            catch (Exception ex)
            {
                // Failures return status 500 with the exception message as JSON.
                Response.StatusCode = 500;
                return Json(new { ex.Message });
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Excluir(int? idTemplateDocumento)
        {
            try
            {
                // A null or zero id skips the update and still falls through to the success reply
                // below.
                if (idTemplateDocumento != null && idTemplateDocumento != 0)
                {
                    TemplateDocumento templateDocumento = _templateDocumentoAppService.GetById(Convert.ToInt32(idTemplateDocumento));
                    templateDocumento.DataExclusao = DateTime.Now;
                    templateDocumento.IdUsuarioExclusao = 1;
                    _templateDocumentoAppService.Update(templateDocumento);
                }
            }
            catch (Exception ex)
            {
                Response.StatusCode = 500;
                return Json(new { ex.Message });
            }
            // The success reply puts "success" under the key error and adds the Index URL for
            // redirecting.
            return Json(new { error = "success", redirecturl = Url.Action("Index") });
        }

        [HttpGet]
        public void Download(int? idTemplateDocumento)
        {
            try
            {
                // Convert.ToInt32 turns a null id into 0 before the lookup.
                TemplateDocumento arquivo = _templateDocumentoAppService.GetById(Convert.ToInt32(idTemplateDocumento));
                TransmitFile(arquivo);
            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception object but resets its stack trace to this
                // point.
                throw ex;
            }
        }

        private void TransmitFile(TemplateDocumento arquivo)
        {
            // The stored bytes are wrapped in a memory stream so they can be sent in pieces of
            // 10,000 bytes.
            Stream strm = new MemoryStream(arquivo.TemplateDocumentoBin);
            byte[] byteBuffer = new byte[10000];
            try
            {
                // Size of the file
                long size;
                // Total bytes to read
                long dataToRead;
                int length;

                size = strm.Length;
                dataToRead = size;

                // Clear drops any buffered output before the headers are set, so the body holds
                // only the file bytes.
                Response.Clear();
                Response.ContentType = "application/octet-stream";

                // The stored original name goes in quotes in Content-Disposition, so the browser
                // saves the file as an attachment under that name.
                Response.AddHeader("Content-Disposition", "attachment; filename=\"" + arquivo.NomeOriginal + "\"");
                // Set the file size
                Response.AddHeader("Content-Length", strm.Length.ToString());

                // Read the bytes.
                while (dataToRead > 0)
                {
                    // Verify that the client is connected.
                    if (Response.IsClientConnected)
                    {
                        // Each pass sends up to 10,000 bytes and flushes them. A 25,000-byte file
                        // goes out as 10,000, 10,000 and 5,000 bytes, which leaves dataToRead at
                        // 0.
                        length = strm.Read(byteBuffer, 0, 10000);
                        Response.OutputStream.Write(byteBuffer, 0, length);
                        Response.Flush();
                        byteBuffer = new Byte[10000];
                        dataToRead = dataToRead - length;
                    }
                    else
                    {
                        //prevent infinite loop if user disconnects
                        dataToRead = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure surfaces as an ApplicationException with the same message.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // Close runs in every case, ending the response after the last chunk or after an
                // error.
                Response.Close();
            }
        }
    }
}
