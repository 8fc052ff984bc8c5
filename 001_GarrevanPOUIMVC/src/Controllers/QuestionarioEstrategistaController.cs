/*
 * Serves the pages and JSON endpoints for strategist questionnaires, using the injected
 * application services for all reads and writes. A questionnaire is created at the start stage and
 * start risk with no DataAbertura, so it shows in Priorizacao, where Priorizar rewrites Prioridade
 * from the order the page posts. SetInicioTratamento then sets the Parametrizacao stage and
 * DataAbertura, which drops it from that list. AlteraEtapa moves it to Homologacao and
 * VoltaParametrizacao moves it back. Excluir stamps DataExclusao, which hides it from both
 * listings, and attachments are stored as binary rows that Download streams back.
 */
using AutoMapper;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Enums;
using Garrevan.PO.UI.MVC.App_Code;
using Garrevan.PO.UI.MVC.ViewModel;
using Garrevan.PO.Common.Arquivo;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Garrevan.PO.UI.MVC.Controllers
{
    public class QuestionarioEstrategistaController : Controller
    {
        /// <summary>
        /// Every dependency is an application service. The controller holds no other state between
        /// requests, so each action reloads what it needs by id.
        /// </summary>
        private readonly IQuestionarioEstrategistaAppService _questionarioEstrategistaAppService;
        private readonly ICarteiraAppService _carteiraAppService;
        private readonly IAssuntoAppService _assuntoAppService;
        private readonly IQuestionarioEtapaAppService _questionarioEtapaAppService;
        private readonly IQuestionarioRiscoAppService _questionarioRiscoAppService;
        private readonly IUsuarioAppService _usuarioAppService;
        private readonly IParametroAppService _parametroAppService;
        private readonly IPerfilAppService _perfilAppService;
        private readonly IQuestionarioDocumentosAppService _questionarioDocumentosAppService;

        public QuestionarioEstrategistaController(IQuestionarioEstrategistaAppService questionarioEstrategistaAppService, ICarteiraAppService carteiraAppService, IAssuntoAppService assuntoAppService,
                                                    IQuestionarioEtapaAppService questionarioEtapaAppService, IQuestionarioRiscoAppService questionarioRiscoAppService,
                                                    IUsuarioAppService usuarioAppService, IPerfilAppService perfilAppService, IParametroAppService parametroAppService,
                                                    IQuestionarioDocumentosAppService questionarioDocumentosAppService)
        {
            _questionarioEstrategistaAppService = questionarioEstrategistaAppService;
            _carteiraAppService = carteiraAppService;
            _assuntoAppService = assuntoAppService;
            _questionarioEtapaAppService = questionarioEtapaAppService;
            _questionarioRiscoAppService = questionarioRiscoAppService;
            _usuarioAppService = usuarioAppService;
            _perfilAppService = perfilAppService;
            _parametroAppService = parametroAppService;
            _questionarioDocumentosAppService = questionarioDocumentosAppService;
        }

        /// <summary>
        /// Lists every questionnaire without DataExclusao, ordered by Prioridade, and fills in
        /// display names from four other services for each row.
        /// </summary>
        public ActionResult Index()
        {
            try
            {
                var lstQuestionarioEstrategista = _questionarioEstrategistaAppService.GetAll().Where(q => q.DataExclusao == null)
                                                                                          .OrderBy(q => q.Prioridade).ToList();

                var lstQuestionarioEstrategistaViewModel = Mapper.Map<IEnumerable<QuestionarioEstrategista>, IEnumerable<QuestionarioEstrategistaViewModel>>(lstQuestionarioEstrategista);

                // Each row costs four GetById calls: ten questionnaires make forty lookups. If a
                // lookup yields null, reading its name property throws, and the catch below turns
                // that into a failed page.
                foreach (var item in lstQuestionarioEstrategistaViewModel)
                {
                    var Carteira = ObterCarteiraPorId(item.IdCarteira);

                    item.NomeCarteira = Carteira.NomeCarteira;

                    var Assunto = ObterAssuntoPorId(item.IdAssunto);

                    item.NomeAssunto = Assunto.NomeAssunto;

                    var QuestionarioEtapa = ObterQuestionarioEtapaPorId(item.IdQuestionarioEtapa);

                    item.NomeQuestionarioEtapa = QuestionarioEtapa.NomeQuestionarioEtapa;

                    var QuestionarioRisco = ObterQuestionarioRiscoPorId(item.IdQuestionarioRisco);

                    item.NomeQuestionarioRisco = QuestionarioRisco.NomeQuestionarioRisco;
                }

                return View(lstQuestionarioEstrategistaViewModel);
            }
            catch (Exception e)
            {
                // The rethrown exception keeps only the message text, so the caller sees a plain
                // Exception and not the original type or stack trace.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Builds an empty form for a new questionnaire: the default SLAs, the responsible-user
        /// dropdowns, portfolios (Carteira) and subjects (Assunto), with training off and no
        /// attachments.
        /// </summary>
        public ActionResult Cadastrar()
        {
            try
            {
                // The creating user is read by the fixed id 2 and shown as the author. The other
                // actions in this controller use id 1.
                var usuario = _usuarioAppService.GetById(2);

                var QuestionarioEstrategistaViewModel = new QuestionarioEstrategistaViewModel();

                // Only active users without DataExclusao are offered as responsibles for any of
                // the four phases.
                var listUsuarios = _usuarioAppService.GetByFilter(u => u.Ativo == true && u.DataExclusao == null).ToList();
                // Each SLA default is a parameter row whose id is the matching
                // EnumSLAParametroQuestionario value. Its Valor is converted to int, so a
                // non-numeric value makes this action throw.
                QuestionarioEstrategistaViewModel.SLAParametrizacao = Convert.ToInt32((_parametroAppService.GetById((int)EnumSLAParametroQuestionario.Parametrizacao)).Valor);
                QuestionarioEstrategistaViewModel.SLAHomologacao = Convert.ToInt32((_parametroAppService.GetById((int)EnumSLAParametroQuestionario.Homologacao)).Valor);
                QuestionarioEstrategistaViewModel.SLATreinamento = Convert.ToInt32((_parametroAppService.GetById((int)EnumSLAParametroQuestionario.Treinamento)).Valor);
                QuestionarioEstrategistaViewModel.SLAImplantacao = Convert.ToInt32((_parametroAppService.GetById((int)EnumSLAParametroQuestionario.Implantacao)).Valor);

                var VMListUsuario = Mapper.Map<List<Usuario>, List<UsuarioViewModel>>(listUsuarios);

                // The four dropdowns are built separately from the same user list, so the view can
                // preselect a different user in each one.
                QuestionarioEstrategistaViewModel.lstUsuarioResponsavelParametrizacao = new SelectList(VMListUsuario.Select(x => new SelectListItem { Text = x.Nome, Value = (x.IdUsuario).ToString() }).ToList(), "Value", "Text");
                QuestionarioEstrategistaViewModel.lstUsuarioResponsavelHomologacao = new SelectList(VMListUsuario.Select(x => new SelectListItem { Text = x.Nome, Value = (x.IdUsuario).ToString() }).ToList(), "Value", "Text");
                QuestionarioEstrategistaViewModel.lstUsuarioResponsavelTreinamento = new SelectList(VMListUsuario.Select(x => new SelectListItem { Text = x.Nome, Value = (x.IdUsuario).ToString() }).ToList(), "Value", "Text");
                QuestionarioEstrategistaViewModel.lstUsuarioResponsavelImplantacao = new SelectList(VMListUsuario.Select(x => new SelectListItem { Text = x.Nome, Value = (x.IdUsuario).ToString() }).ToList(), "Value", "Text");
                QuestionarioEstrategistaViewModel.NomeUsuarioCriacao = usuario.Nome;
                QuestionarioEstrategistaViewModel.IdUsuarioCriacao = usuario.IdUsuario;
                // The initial total is the sum of the four SLA defaults: 5, 3, 2 and 4 days give
                // DiasTotais 14. SLATreinamento is read through Value because it is nullable, and
                // it was assigned just above, so it has a value here.
                QuestionarioEstrategistaViewModel.DiasTotais = QuestionarioEstrategistaViewModel.SLAParametrizacao + QuestionarioEstrategistaViewModel.SLAHomologacao + QuestionarioEstrategistaViewModel.SLATreinamento.Value + QuestionarioEstrategistaViewModel.SLAImplantacao;

                //obterAssuntos
                List<Assunto> listAssuntos = _assuntoAppService.GetByFilter(a => a.DataExclusao == null && a.Ativo == true).ToList();
                List<AssuntoViewModel> VMAssuntos = Mapper.Map<List<Assunto>, List<AssuntoViewModel>>(listAssuntos);

                //obterCarteiras
                List<Carteira> listCarteiras = _carteiraAppService.GetByFilter(a => a.DataExclusao == null && a.Ativo == true).ToList();
                List<CarteiraViewModel> VMCarteiras = Mapper.Map<List<Carteira>, List<CarteiraViewModel>>(listCarteiras);

                // Dropdown values are the ids as strings and the text is the name. The posted form
                // therefore carries ids back to CadastrarEditar.
                QuestionarioEstrategistaViewModel.lstCarteira = new SelectList(VMCarteiras.Select(x => new SelectListItem { Text = x.NomeCarteira, Value = (x.IdCarteira).ToString() }).ToList(), "Value", "Text");
                                                               
                QuestionarioEstrategistaViewModel.lstAssunto = new SelectList(VMAssuntos.Select(x => new SelectListItem { Text = x.NomeAssunto, Value = (x.IdAssunto).ToString() }).ToList(), "Value", "Text");

                // Training starts unchecked, even though the training SLA was still added into
                // DiasTotais above.
                QuestionarioEstrategistaViewModel.NecessarioTreinamento = false;

                // An empty list is set so the shared view can render the attachments section
                // without a null check.
                QuestionarioEstrategistaViewModel.lstQuestionarioDocumentos = new List<QuestionarioDocumentosViewModel>();

                return View(QuestionarioEstrategistaViewModel);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Shows only questionnaires that are neither opened (DataAbertura null) nor deleted, in
        /// their current priority order. Once SetInicioTratamento stamps DataAbertura, a
        /// questionnaire no longer appears here.
        /// </summary>
        public ActionResult Priorizacao()
        {
            try
            {
                var lstQuestionarioEstrategista = _questionarioEstrategistaAppService.GetAll().Where(q => q.DataAbertura == null && q.DataExclusao == null)
                                                                                          .OrderBy(q => q.Prioridade).ToList();

                var lstQuestionarioEstrategistaViewModel = Mapper.Map<IEnumerable<QuestionarioEstrategista>, IEnumerable<QuestionarioEstrategistaViewModel>>(lstQuestionarioEstrategista);

                // The user (fixed id 1) and that user's profile are passed through ViewBag, for
                // the view to use.
                var usuario = _usuarioAppService.GetById(1);

                var perfil = _perfilAppService.GetById(usuario.IdPerfil);

                ViewBag.Usuario = usuario;
                ViewBag.Perfil = perfil;

                return View(lstQuestionarioEstrategistaViewModel);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public ActionResult ReportQuinzenal()
        {
            return View();
        }

        /// <summary>
        /// Receives the page's new ordering as a JSON array of objects with an Id. Position in the
        /// array becomes the priority, starting at 1.
        /// </summary>
        [HttpPost]
        public ActionResult Priorizar(string lstIds)
        {
            try
            {
                 // If the string does not parse as that array, the exception goes to the catch
                 // below and its message is returned with status 400.
                 var lstidsModel = JsonConvert.DeserializeObject<List<HelperIds>>(lstIds);

                if (lstidsModel != null && lstidsModel.Count() > 0)                
                {
                    int numPriorizacao = 0;
                    // For the array [{Id:7},{Id:3},{Id:9}], questionnaire 7 gets priority 1, 3
                    // gets 2 and 9 gets 3, all stamped with the same user and the current time.
                    // Each record is saved separately, so a failure partway keeps the earlier
                    // updates.
                    foreach (var item in lstidsModel)
                    {
                        numPriorizacao++;
                        var questionario = _questionarioEstrategistaAppService.GetById(item.Id);
                        questionario.Prioridade = numPriorizacao;
                        questionario.DataPriorizacao = DateTime.Now;
                        questionario.IdUsuarioPriorizacao = 1;
                        _questionarioEstrategistaAppService.Update(questionario);
                    }                                        
                    return Json(new { ok = "success", linkRetorno = Url.Action("Priorizacao") });
                }


                // An empty or null array is answered with status 400 and the same return link, so
                // the page can report that nothing changed.
                Response.StatusCode = 400;
                return Json(new { ok = "Nenhum registro foi priorizado!", linkRetorno = Url.Action("Priorizacao") });


            }
            catch (Exception e)
            {
                Response.StatusCode = 400;
                return Json(new { ok = e.Message, linkRetorno = Url.Action("Priorizacao") });
            }
        }

        /// <summary>
        /// Soft delete: the row stays in storage, and setting DataExclusao removes it from Index
        /// and Priorizacao, which both filter on that field.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Excluir(int? id)
        {
            try
            {
                // A missing id or id 0 is refused with status 400 before any lookup.
                if (id != null && id != 0)
                {
                    var questionario = _questionarioEstrategistaAppService.GetById(Convert.ToInt32(id));
                    questionario.DataExclusao = DateTime.Now;
                    questionario.IdUsuarioExclusao = 1;
                    _questionarioEstrategistaAppService.Update(questionario);
                    return Json(new { ok = "success" });
                }
                else
                {
                    Response.StatusCode = 400;
                    return Json(new { ok = "Erro ao processar a solicitação."});
                }
            }
            catch (Exception e)
            {
                Response.StatusCode = 400;
                return Json(new { ok = e.Message});
            }
        }

        /// <summary>
        /// Returns false when the name or the description is null or empty. Both checks always run,
        /// so a form missing both fields simply gets false.
        /// </summary>
        private bool ValidarForm(QuestionarioEstrategistaViewModel questionarioEstrategistaViewModel)
        {
            bool status = true;

            if (string.IsNullOrEmpty(questionarioEstrategistaViewModel.NomeQuestionario))
            {
                status = false;
            }

            if (string.IsNullOrEmpty(questionarioEstrategistaViewModel.Descricao))
            {
                status = false;
            }

            bool anexos = true;

            if (!anexos)
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Thin lookups by id, used by Index to resolve the names shown for each questionnaire.
        /// </summary>
        private Carteira ObterCarteiraPorId(int idCarteira)
        {
            return _carteiraAppService.GetById(idCarteira);
        }

        private Assunto ObterAssuntoPorId(int idAssunto)
        {
            return _assuntoAppService.GetById(idAssunto);
        }

        private QuestionarioEtapa ObterQuestionarioEtapaPorId(int idQuestionarioEtapa)
        {
            return _questionarioEtapaAppService.GetById(idQuestionarioEtapa);
        }

        private QuestionarioRisco ObterQuestionarioRiscoPorId(int idQuestionarioRisco)
        {
            return _questionarioRiscoAppService.GetById(idQuestionarioRisco);
        }

        private Usuario ObterUsuarioPorId(int idUsuario)
        {
            return _usuarioAppService.GetById(idUsuario);
        }

        private Perfil ObterPerfilPorId(int idPerfil)
        {
            return _perfilAppService.GetById(idPerfil);
        }



        /// <summary>
        /// Saves the form for both new and existing questionnaires. It stores each uploaded file as
        /// a document linked to the questionnaire, then answers with JSON rather than a view.
        /// </summary>
        [HttpPost]
        public ActionResult CadastrarEditar(QuestionarioEstrategistaViewModel questionarioEstrategistaViewModel)
        {
            // The fixed user id 1 is recorded as the creator of every uploaded document.
            var usuario = _usuarioAppService.GetById(1);

            if (ValidarForm(questionarioEstrategistaViewModel))
            {
                // The incoming document list is replaced by an empty one. Attachments are taken
                // only from Request.Files below, not from the posted model.
                questionarioEstrategistaViewModel.lstQuestionarioDocumentos = new List<QuestionarioDocumentosViewModel>();
                // The start risk and start stage are forced before mapping, so a new questionnaire
                // always begins at A_iniciar/AIniciar whatever the form posted.
                questionarioEstrategistaViewModel.IdQuestionarioRisco = (int)EnumsQuestionarioRisco.A_iniciar;
                questionarioEstrategistaViewModel.IdQuestionarioEtapa = (int)EnumsQuestionarioEtapa.AIniciar;

                var questionarioEstrategista = Mapper.Map<QuestionarioEstrategistaViewModel, QuestionarioEstrategista>(questionarioEstrategistaViewModel);

                // Id 0 means a new record. Any other id is reloaded and patched only through the
                // whitelist below, which discards the mapped entity and the start values set
                // above.
                if (questionarioEstrategista.IdQuestionarioEstrategista == 0)
                    _questionarioEstrategistaAppService.Add(questionarioEstrategista);
                else
                {
                    // Um questionário existente muda só nos campos do formulário; etapa, risco, datas e prioridade ficam
                    questionarioEstrategista = _questionarioEstrategistaAppService.GetById(questionarioEstrategista.IdQuestionarioEstrategista);
                    // TryUpdateModel copies only the listed properties from the request values
                    // onto the stored entity. DiasTotais is on the list, so the total computed by
                    // the page is what gets saved.
                    TryUpdateModel(questionarioEstrategista, new[] { "NomeQuestionario", "Descricao", "IdCarteira", "IdAssunto", "IdResponsavelParametrizacao", "SLAParametrizacao",
                                                                     "IdResponsavelHomologacao", "SLAHomologacao", "NecessarioTreinamento", "IdResponsavelTreinamento",
                                                                     "SLATreinamento", "IdResponsavelImplantacao", "SLAImplantacao", "DiasTotais" });
                    _questionarioEstrategistaAppService.Update(questionarioEstrategista);
                }

                // Salvar documentos
                int key = 0;

                // The loop runs once per uploaded file, and the key counter fetches the same file
                // by position. With two inputs, the files at index 0 and 1 are read in turn.
                foreach (string filez in Request.Files)
                {
                    HttpPostedFileBase hpf = Request.Files[key];

                    // The whole file is read into binary before the size check. The
                    // client-supplied file name fills NomeArquivo, NomeOriginal and Descricao, and
                    // the extension comes from that name.
                    var qd = new QuestionarioDocumentos()
                    {
                        IdQuestionarioEstrategista = questionarioEstrategista.IdQuestionarioEstrategista,
                        ContentType = hpf.ContentType,
                        NomeArquivo = hpf.FileName,
                        QuestionarioDocumentoBin = ManipulacaoArquivo.ConverteArquivoStreamParaBinario(hpf),
                        Extensao = System.IO.Path.GetExtension(hpf.FileName),
                        NomeOriginal = hpf.FileName,
                        IdUsuarioCriacao = usuario.IdUsuario,
                        Tamanho = hpf.ContentLength,
                        Descricao = hpf.FileName
                    };

                    // Zero-length parts, as sent by an empty file input, are skipped, so only
                    // files with content become document rows.
                    if (hpf.ContentLength > 0) _questionarioDocumentosAppService.Add(qd);

                    key++;

                }                                             

                // Success and validation failure both return the Index link. A failed validation
                // returns "erros" with the default status code, not 400.
                return Json(new { ok = "success", linkRetorno = Url.Action("Index") });
            }
            else
                return Json(new { ok = "erros", linkRetorno = Url.Action("Index") });                  
        }
       

        /// <summary>
        /// Loads an existing questionnaire into the Cadastrar view with the same dropdown sources
        /// and also lists its stored attachments.
        /// </summary>
        public ActionResult Editar(int IdQuestionarioEstrategista)
        {
            try
            {
                // The fixed user id 1 is exposed as the logged-in user, and on this form it
                // replaces the stored creator name and id.
                var usuario = _usuarioAppService.GetById(1);
                ViewBag.IdUsuarioLogado = usuario.IdUsuario;

                var entity = _questionarioEstrategistaAppService.GetById(IdQuestionarioEstrategista);

                var questionarioEstrategistaViewModel = Mapper.Map<QuestionarioEstrategista, QuestionarioEstrategistaViewModel>(entity);

                var listUsuarios = _usuarioAppService.GetByFilter(u => u.Ativo == true && u.DataExclusao == null).ToList();
                var VMListUsuario = Mapper.Map<List<Usuario>, List<UsuarioViewModel>>(listUsuarios);

                questionarioEstrategistaViewModel.lstUsuarioResponsavelParametrizacao = new SelectList(VMListUsuario.Select(x => new SelectListItem { Text = x.Nome, Value = (x.IdUsuario).ToString() }).ToList(), "Value", "Text");
                questionarioEstrategistaViewModel.lstUsuarioResponsavelHomologacao = new SelectList(VMListUsuario.Select(x => new SelectListItem { Text = x.Nome, Value = (x.IdUsuario).ToString() }).ToList(), "Value", "Text");
                questionarioEstrategistaViewModel.lstUsuarioResponsavelTreinamento = new SelectList(VMListUsuario.Select(x => new SelectListItem { Text = x.Nome, Value = (x.IdUsuario).ToString() }).ToList(), "Value", "Text");
                questionarioEstrategistaViewModel.lstUsuarioResponsavelImplantacao = new SelectList(VMListUsuario.Select(x => new SelectListItem { Text = x.Nome, Value = (x.IdUsuario).ToString() }).ToList(), "Value", "Text"); ;
                questionarioEstrategistaViewModel.NomeUsuarioCriacao = usuario.Nome;
                questionarioEstrategistaViewModel.IdUsuarioCriacao = usuario.IdUsuario;
                // The total is recomputed from the stored SLAs. A null SLATreinamento converts to
                // 0, so SLAs of 5, 3, null and 4 give DiasTotais 12.
                questionarioEstrategistaViewModel.DiasTotais = questionarioEstrategistaViewModel.SLAParametrizacao + questionarioEstrategistaViewModel.SLAHomologacao + Convert.ToInt32(questionarioEstrategistaViewModel.SLATreinamento) + questionarioEstrategistaViewModel.SLAImplantacao;

                List<Assunto> listAssuntos = _assuntoAppService.GetByFilter(a => a.DataExclusao == null && a.Ativo == true).ToList();
                List<AssuntoViewModel> VMAssuntos = Mapper.Map<List<Assunto>, List<AssuntoViewModel>>(listAssuntos);

                //obterCarteiras
                List<Carteira> listCarteiras = _carteiraAppService.GetByFilter(a => a.DataExclusao == null && a.Ativo == true).ToList();
                List<CarteiraViewModel> VMCarteiras = Mapper.Map<List<Carteira>, List<CarteiraViewModel>>(listCarteiras);

                questionarioEstrategistaViewModel.lstCarteira = new SelectList(VMCarteiras.Select(x => new SelectListItem { Text = x.NomeCarteira, Value = (x.IdCarteira).ToString() }).ToList(), "Value", "Text");

                questionarioEstrategistaViewModel.lstAssunto = new SelectList(VMAssuntos.Select(x => new SelectListItem { Text = x.NomeAssunto, Value = (x.IdAssunto).ToString() }).ToList(), "Value", "Text");

                //obter Etapa
                questionarioEstrategistaViewModel.NomeQuestionarioEtapa = GetDescription.ToEnum<EnumsQuestionarioEtapa>(questionarioEstrategistaViewModel.IdQuestionarioEtapa);

                //obterAreaUsuario
                questionarioEstrategistaViewModel.NomeAreaUsuario = ""; // nao tem um campo relacionado Area na table usuario

                // obter documentos
                var lstQuestionarioDocumentos = _questionarioDocumentosAppService.GetByFilter(d => d.IdQuestionarioEstrategista == IdQuestionarioEstrategista).ToList();

                var VManexosQuest = Mapper.Map<List<QuestionarioDocumentos>, List<QuestionarioDocumentosViewModel>>(lstQuestionarioDocumentos);

                questionarioEstrategistaViewModel.lstQuestionarioDocumentos = VManexosQuest;

                // Rendering the Cadastrar view means one form posts to CadastrarEditar for both
                // create and edit, and the id in the model decides which path runs.
                return View("Cadastrar", questionarioEstrategistaViewModel);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }


        /// <summary>
        /// Writes the document's bytes directly to the response, so the action returns nothing. A
        /// missing id converts to 0 before the lookup.
        /// </summary>
        [HttpGet]
        public void Download(int? idQuestDocumento)
        {
            try
            {
                var quest = _questionarioDocumentosAppService.GetById(Convert.ToInt32(idQuestDocumento));

                TransmitFile(quest);

            }
            catch (Exception)
            {
                // Errors are rethrown unchanged, so the framework's error handling deals with
                // them.
                throw;
            }
        }


        [HttpPost]
        public void TrocaFase(int? IdEtapa)
        {
            
        }

        /// <summary>
        /// Marks the questionnaire as being at the Homologacao stage. IdEtapa is accepted, but the
        /// target stage is fixed in the code.
        /// </summary>
        [HttpPost]
        public ActionResult AlteraEtapa(int IdQuestionario, int IdEtapa)
        {
            try
            {
                var questionario = _questionarioEstrategistaAppService.GetById(IdQuestionario);

                questionario.IdQuestionarioEtapa = (int)EnumsQuestionarioEtapa.Homologacao; // CONCLUIDO

                _questionarioEstrategistaAppService.Update(questionario);

                return Json(new { ok = "success", linkRetorno = Url.Action("Index") });
            }
            catch (Exception)
            {
                // Any failure is reported as "erros" with the default status code, unlike
                // Priorizar and Excluir, which set 400.
                return Json(new { ok = "erros", linkRetorno = Url.Action("Index") });
            }
        }

        /// <summary>
        /// Starts treatment: the stage becomes Parametrizacao and DataAbertura is stamped, which
        /// also takes the questionnaire out of the Priorizacao list.
        /// </summary>
        [HttpPost]
        public ActionResult SetInicioTratamento(int IdQuestionario, int IdEtapa)
        {
            try
            {
                var Questionario = _questionarioEstrategistaAppService.GetById(IdQuestionario);

                Questionario.IdQuestionarioEtapa = (int)EnumsQuestionarioEtapa.Parametrizacao;
                Questionario.DataAbertura = DateTime.Now;                

                _questionarioEstrategistaAppService.Update(Questionario);

                return Json(new { ok = "success", linkRetorno = Url.Action("Index") });
            }
            catch (Exception)
            {
                return Json(new { ok = "erros", linkRetorno = Url.Action("Index") });
            }

        }

        /// <summary>
        /// Sends a questionnaire back to the Parametrizacao stage without touching DataAbertura, so
        /// it stays out of the Priorizacao list.
        /// </summary>
        [HttpPost]
        public ActionResult VoltaParametrizacao(int IdQuestionario, int IdEtapa)
        {
            try
            {
                var Questionario = _questionarioEstrategistaAppService.GetById(IdQuestionario);

                Questionario.IdQuestionarioEtapa = (int)EnumsQuestionarioEtapa.Parametrizacao;

                _questionarioEstrategistaAppService.Update(Questionario);

                return Json(new { ok = "success", linkRetorno = Url.Action("Index") });
            }
            catch (Exception)
            {
                return Json(new { ok = "erros", linkRetorno = Url.Action("Index") });
            }

        }

        /// <summary>
        /// Streams a stored document to the client as a download in fixed 10,000-byte chunks,
        /// flushing after each one so the client receives the data as it is written.
        /// </summary>
        private void TransmitFile(QuestionarioDocumentos arquivo)
        {
            // The stream wraps the bytes already loaded with the document, so its Length is the
            // exact size sent in Content-Length.
            Stream myStream = new MemoryStream(arquivo.QuestionarioDocumentoBin);
            byte[] buffer = new byte[10000]; //Chunk of bytes - 10K
            try
            {

                int length;


                long dataToRead = myStream.Length;
                // Clearing first discards any output already buffered, so only these headers and
                // the file bytes reach the client.
                Response.Clear();
                Response.ContentType = "application/octet-stream";
                // The stored original name becomes the suggested file name, and
                // application/octet-stream tells the browser to download the bytes rather than
                // display them.
                Response.AddHeader("Content-Disposition", "attachment; filename=\"" + arquivo.NomeOriginal + "\"");
                Response.AddHeader("Content-Length", myStream.Length.ToString());

                // A 25,000-byte file is sent as reads of 10,000, 10,000 and 5,000 bytes, after
                // which dataToRead reaches 0 and the loop ends.
                while (dataToRead > 0)
                {
                    //Verify that the client is connected

                    if (Response.IsClientConnected)
                    {
                        length = myStream.Read(buffer, 0, 10000);
                        Response.OutputStream.Write(buffer, 0, length);
                        Response.Flush();
                        buffer = new Byte[10000];
                        // The count actually read is subtracted, not the buffer size, so a short
                        // final read still brings the counter to exactly 0.
                        dataToRead = dataToRead - length;
                    }
                    else
                    {
                        //prevent infinite loop if user disconnects
                        dataToRead = -1;
                    }
                }
                return;

            }
            catch (Exception exp)
            {
                throw new ApplicationException(exp.Message);
            }
            finally
            {
                // The response is closed in every case, including after an exception, so nothing
                // else is appended to the file body.
                Response.Close();
            }

            
        }
    }
}
