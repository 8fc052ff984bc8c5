/*
 * Serves the questionnaire pages of the MVC site by listing, prioritising and soft-deleting
 * QuestionarioEstrategista records through injected application services. Index and Priorizacao
 * read records with GetAll, drop those with a DataExclusao and order them by Prioridade.
 * AutoMapper then turns them into view models, whose names are filled in by id lookups. Priorizar
 * and Excluir are POST actions that answer in JSON. Priorizar rewrites Prioridade from the order
 * of the ids it receives, and Excluir stamps DataExclusao, which removes the record from both
 * listings.
 */
using AutoMapper;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.UI.MVC.ViewModel;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Garrevan.PO.UI.MVC.App_Code;
using Garrevan.PO.Common;
using System.Linq.Expressions;

namespace Garrevan.PO.UI.MVC.Controllers
{
    /// <summary>
    /// Marked serializable, with JsonProperty attributes that fix the lowercase key Newtonsoft.Json
    /// uses for each property; players is typed as a plain Array.
    /// </summary>
    [Serializable]
    public class Usuario1
    {
        [JsonProperty("name")]
        public string name { get; set;}
        [JsonProperty("teamname")]
        public string teamname { get; set;}
        [JsonProperty("email")]
        public string email { get; set;}
        [JsonProperty("players")]
        public Array players { get; set;}
    }
    public class QuestController : Controller
    {
        /// <summary>
        /// All services arrive once through the constructor and stay read-only; every action reads
        /// and writes only through them.
        /// </summary>
        private readonly IQuestionarioEstrategistaAppService _questionarioEstrategistaAppService;
        private readonly ICarteiraAppService _carteiraAppService;
        private readonly IAssuntoAppService _assuntoAppService;
        private readonly IQuestionarioEtapaAppService _questionarioEtapaAppService;
        private readonly IQuestionarioRiscoAppService _questionarioRiscoAppService;
        private readonly IUsuarioAppService _usuarioAppService;
        private readonly IPerfilAppService _perfilAppService;

        public QuestController(IQuestionarioEstrategistaAppService questionarioEstrategistaAppService,
            ICarteiraAppService carteiraAppService,
            IAssuntoAppService assuntoAppService,
            IQuestionarioEtapaAppService questionarioEtapaAppService,
            IQuestionarioRiscoAppService questionarioRiscoAppService,
            IUsuarioAppService usuarioAppService,
            IPerfilAppService perfilAppService)
        {
            _questionarioEstrategistaAppService = questionarioEstrategistaAppService;
            _carteiraAppService = carteiraAppService;
            _assuntoAppService = assuntoAppService;
            _questionarioEtapaAppService = questionarioEtapaAppService;
            _questionarioRiscoAppService = questionarioRiscoAppService;
            _usuarioAppService = usuarioAppService;
            _perfilAppService = perfilAppService;
        }

        // GET: Quest
        public ActionResult Index()
        {
            try
            {
                // Deleted rows (DataExclusao set) are filtered after GetAll, and ordering by
                // Prioridade makes the page follow the sequence last saved by Priorizar.
                var questsEstrategista = _questionarioEstrategistaAppService.GetAll().Where(q => 
                q.DataExclusao == null).OrderBy(q => q.Prioridade).ToList();

                // The mapped view models hold only the ids, so the loop below fills in the names
                // with four lookups per questionnaire, one per related id.
                var _questsModel = Mapper.Map<IEnumerable<QuestionarioEstrategista>, IEnumerable<QuestionarioEstrategistaViewModel>>(questsEstrategista);

                foreach (var item in _questsModel)
                {
                    var carteira = ObterCarteiraPorId(item.IdCarteira);
                    item.NomeCarteira = carteira.NomeCarteira;
                    var assunto = ObterAssuntoPorId(item.IdAssunto);
                    item.NomeAssunto = assunto.NomeAssunto;
                    var questEtapa = ObterQuestionarioEtapaPorId(item.IdQuestionarioEtapa);
                    item.NomeQuestionarioEtapa = questEtapa.NomeQuestionarioEtapa;
                    var questRisco = ObterQuestionarioRiscoPorId(item.IdQuestionarioRisco);
                    item.NomeQuestionarioRisco = questRisco.NomeQuestionarioRisco;
                }

                return View(_questsModel);
            }
            catch (Exception ex)
            {
                // Rethrows a plain Exception carrying only the message text, so the original
                // exception type and stack trace are not passed on.
                throw new Exception(ex.Message);
            }
        }

        // GET: Quest
        public ActionResult Cadastrar()
        {
            return View();
        }

        // GET: Quest
        public ActionResult Editar()
        {
            return View();
        }

        public ActionResult Priorizacao()
        {
            try
            {
                // Only records not yet opened (no DataAbertura) and not deleted are offered for
                // prioritisation, in their current priority order.
                var questsEstrategista = _questionarioEstrategistaAppService.GetAll().Where(q => 
                q.DataAbertura == null && q.DataExclusao == null).OrderBy(q => q.Prioridade).ToList();

                var _questsModel = Mapper.Map<IEnumerable<QuestionarioEstrategista>, IEnumerable<QuestionarioEstrategistaViewModel>>(questsEstrategista);

                foreach (var item in _questsModel)
                {
                    // Every item gets the same user, the one with id 1, and that user's profile
                    // name as the cargo; both lookups repeat on each pass of the loop.
                    var _usuarioPriorizacao = _usuarioAppService.GetById(1);
                    var _perfilUsuarioPriorizacao = _perfilAppService.GetById(_usuarioPriorizacao.IdPerfil);

                    item.IdUsuarioPriorizacao = _usuarioPriorizacao.IdUsuario;
                    item.NomeUsuarioPriorizacao = _usuarioPriorizacao.Nome;
                    item.NomeCargoUsuarioPriorizacao = _perfilUsuarioPriorizacao.Nome;
                }

                return View(_questsModel);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        // GET: Quest
        public ActionResult ReportQuinzenal()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Priorizar(string lstIds)
        {
            try
            {
                // lstIds is a JSON array of HelperIds whose order is the new priority order. A
                // JSON null or an empty array falls into the 400 branch below, while a null string
                // throws and lands in the catch block, also with 400.
                var listaIds = JsonConvert.DeserializeObject<List<HelperIds>>(lstIds);

                if (listaIds != null && listaIds.Count() > 0)
                {
                    // The counter is raised before use, so priorities are 1-based: ids 7 then 3
                    // give quest 7 Prioridade 1 and quest 3 Prioridade 2.
                    var i = 0;
                    foreach (var idsQuests in listaIds)
                    {
                        i++;
                        var questionarioEstrategista = _questionarioEstrategistaAppService.GetById(idsQuests.Id);

                        questionarioEstrategista.Prioridade = i;
                        questionarioEstrategista.DataPriorizacao = DateTime.Now;
                        // The prioritising user is recorded as id 1, the same user the Priorizacao
                        // page displays.
                        questionarioEstrategista.IdUsuarioPriorizacao = 1;

                        // Each record is saved by its own Update call; a failure partway stops the
                        // loop and is reported through the catch block.
                        _questionarioEstrategistaAppService.Update(questionarioEstrategista);
                    }
                    
                    return Json(new { success = "success", redirectUrl = Url.Action("Priorizacao") });
                }
                else
                {
                    // The error text travels in the success field, and the client gets the same
                    // redirect target as on success.
                    Response.StatusCode = 400;
                    return Json(new { success = "Nenhum registro foi priorizado!", redirectUrl = Url.Action("Priorizacao") });
                }
            }
            catch (Exception ex)
            {
                Response.StatusCode = 400;
                return Json(new { success = ex.Message, redirectUrl = Url.Action("Priorizacao") });
            }
        }

        /// <summary>
        /// Deletion is logical: the record stays and is only stamped with DataExclusao and
        /// IdUsuarioExclusao 1, which hides it from Index and Priorizacao. The request must carry
        /// an anti-forgery token, and a missing or zero id gets 400 without any lookup.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Excluir(int? id)
        {
            try
            {
                if (id != null && id != 0)
                {
                    // Convert.ToInt32 unwraps the nullable id already checked above.
                    var questionarioEstrategista = _questionarioEstrategistaAppService.GetById(Convert.ToInt32(id));

                    questionarioEstrategista.DataExclusao = DateTime.Now;
                    questionarioEstrategista.IdUsuarioExclusao = 1;

                    _questionarioEstrategistaAppService.Update(questionarioEstrategista);

                    return Json(new { success = "success" });
                }
                else
                {
                    Response.StatusCode = 400;
                    return Json(new { success = "Erro ao processar a solicitação." });
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from GetById or Update, is returned as 400 with its
                // message.
                Response.StatusCode = 400;
                return Json(new { success = ex.Message });
            }
        }

        /// <summary>
        /// These wrappers pass the id straight to the matching service's GetById, and Index calls
        /// each of them once per record.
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
    }
}
