/*
 * Serves the project screens of an MVC site: a list of projects that are not soft-deleted, and an
 * edit page whose tabs post back over AJAX. EditarProjeto builds one ProjetoViewModel from the
 * project, its logged hours, its team members and its contingency-flow document, plus dropdown
 * lists from the private Carregar helpers. The Salvar actions reload or create the entity, copy
 * only whitelisted form fields onto it and save it through the injected application services. They
 * answer with JSON holding either a redirect URL back to EditarProjeto or, with HTTP 400, the
 * exception message. Records are never removed here: a row counts as deleted once its DataExclusao
 * is set, and every query filters on that.
 */
using System;
using AutoMapper;
using System.Linq;
using System.Web.Mvc;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;
using Garrevan.PO.Application.Interfaces;
using System.Drawing.Imaging;
using Garrevan.PO.Common;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Enums;
using Garrevan.PO.UI.MVC.ViewModel;

namespace Garrevan.PO.UI.MVC.Controllers
{
    public class ProjController : Controller
    {
        /// <summary>
        /// Application services handed in by the constructor, one per entity. Every action reads
        /// and writes through them, and none of them is reassigned after construction.
        /// </summary>
        private readonly IProjetoAppService _projetoAppService;
        private readonly IProjetoRiscoAppService _projetoRiscoAppService;
        private readonly IProjetoStatusAppService _projetoStatusAppService;
        private readonly IUsuarioAppService _usuarioAppService;
        private readonly IProjetoHorasTrabalhadasAppService _projetoHorasTrabalhadasAppService;
        private readonly IIntegrantesProjetoAppService _integrantesProjetoAppService;
        private readonly IProjetoComentarioAppService _projetoComentarioAppService;
        private readonly IProjetoDocumentoAppService _projetoDocumentoAppService;

        public ProjController(IProjetoAppService projetoAppService, IProjetoRiscoAppService projetoRiscoAppService, IProjetoStatusAppService projetoStatusAppService,
            IUsuarioAppService usuarioAppService, IProjetoHorasTrabalhadasAppService projetoHorasTrabalhadasAppService, IIntegrantesProjetoAppService integrantesProjetoAppService,
            IProjetoComentarioAppService projetoComentarioAppService, IProjetoDocumentoAppService projetoDocumentoAppService)
        {
            _projetoAppService = projetoAppService;
            _projetoRiscoAppService = projetoRiscoAppService;
            _projetoStatusAppService = projetoStatusAppService;
            _usuarioAppService = usuarioAppService;
            _projetoHorasTrabalhadasAppService = projetoHorasTrabalhadasAppService;
            _integrantesProjetoAppService = integrantesProjetoAppService;
            _projetoComentarioAppService = projetoComentarioAppService;
            _projetoDocumentoAppService = projetoDocumentoAppService;
        }


        /// <summary>
        /// Lists only projects whose DataExclusao is null, so soft-deleted projects never reach the
        /// grid.
        /// </summary>
        public ActionResult Index()
        {

            var lstProjetos = _projetoAppService.GetByFilter(p => p.DataExclusao == null);
            var model = Mapper.Map<IEnumerable<Projeto>, IEnumerable<ViewModel.ProjetoViewModel>>(lstProjetos);


            return View(model);
        }

        public ActionResult ViewPage1()
        {
            return View();
        }
        public ActionResult Edit()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Delete()
        {
            return View();
        }
        public ActionResult CreateProjeto()
        {
            return View();
        }
        public ActionResult Excluir()
        {
            return View();
        }

        /// <summary>
        /// Returns the full edit page for one project. A null or zero Id sends the user back to
        /// Index instead of showing an empty form. Any exception is rethrown as a new Exception
        /// that carries only the original message.
        /// </summary>
        public ActionResult EditarProjeto(int? Id)
        {

            try
            {
                //carrega projeto
                ViewModel.ProjetoViewModel projetoViewModel = new ViewModel.ProjetoViewModel();
                if (Id != null && Id != 0)
                {
                    // The mapped entity replaces the empty view model created above, so the fields
                    // filled in below all land on the loaded project.
                    projetoViewModel = Mapper.Map<Projeto, ViewModel.ProjetoViewModel>(_projetoAppService.GetById(Convert.ToInt32(Id)));

                    //Total de horas trabalhadas
                    var horasTrabalhadas = _projetoHorasTrabalhadasAppService.GetByFilter(p => p.DataExclusao == null
                                                                                        && p.IdProjeto == projetoViewModel.IdProjeto).ToList();
                    // Logged time is stored in minutes and shown as decimal hours: entries of 90
                    // and 45 minutes sum to 135, and 135 / 60m gives 2.25.
                    projetoViewModel.HorasTrabalhadas = horasTrabalhadas.Sum(p => p.MinutosTrabalhados) / 60m;
                    // Rounds to two places for display, so 100 minutes (1.6666…) becomes 1.67.
                    projetoViewModel.HorasTrabalhadas = Math.Round(projetoViewModel.HorasTrabalhadas, 2);

                    //carrega riscos
                    projetoViewModel.lstProjetoRiscoViewModel = CarregarRiscos();
                    //carrega status
                    projetoViewModel.lstProjetoStatusViewModel = CarregarStatus();
                    //carrega usuarios
                    projetoViewModel.lstUsuarioAnalistaViewModel = CarregarUsuarios();

                    //carrega combo de usuario desenvolvedor multiselect
                    projetoViewModel.CustoTotal = projetoViewModel.CustoHoras * projetoViewModel.CustoPorHora;
                    // The stored total is hours times rate, rounded to cents: 12.5 hours at 80.333
                    // gives 1004.1625, kept as 1004.16.
                    projetoViewModel.CustoTotal = Math.Round(Convert.ToDecimal(projetoViewModel.CustoTotal), 2);
                    // The developer multiselect starts from every non-deleted user. The loop below
                    // marks as selected the users who are current, non-deleted members of this
                    // project.
                    projetoViewModel.lstUsuarioDesenvolvedorViewModel = CarregarUsuariosDesenvolvedores();
                    var lstIntegrantesProjeto = _integrantesProjetoAppService.GetByFilter(i => i.DataExclusao == null
                                                                                        && i.IdProjeto == projetoViewModel.IdProjeto).ToList();
                    foreach (var item in lstIntegrantesProjeto)
                    {
                        // A member whose user is missing from the list gets index -1 and is
                        // skipped, so no selection is made for that member.
                        var index = projetoViewModel.lstUsuarioDesenvolvedorViewModel.ToList().FindIndex(u => u.IdUsuario == item.IdUsuarioIntegrante);
                        if (index >= 0)
                        {
                            projetoViewModel.lstUsuarioDesenvolvedorViewModel.ToList()[index].Selecionado = true;
                        }
                    }
                    //carrega como programador lider somente os usuarios desenvolvedores selecionados
                    projetoViewModel.lstUsuarioDesenvolvedorLiderViewModel = CarregarUsuariosDesenvolvedoresLider(projetoViewModel.lstUsuarioDesenvolvedorViewModel, projetoViewModel.IdUsuarioDesenvolvedor != null ? Convert.ToInt32(projetoViewModel.IdUsuarioDesenvolvedor) : 0);

                    // The focal-point dropdown uses the same active-user list as the analyst
                    // dropdown.
                    projetoViewModel.lstUsuarioPontoFocalViewModel = CarregarUsuarios();

                    //carrega Fluxo Paliativo
                    var ProjetoDocumentoFluxoPaliativo = _projetoDocumentoAppService.GetByFilter(p => p.DataExclusao == null
                                                                                                 && p.IdProjeto == projetoViewModel.IdProjeto
                                                                                                 && p.FluxoPaliativo == true).ToList();
                    // When no contingency-flow document exists, an empty ProjetoDocumento is
                    // mapped in its place, so the view always receives a document view model.
                    var fluxoPaliativo = ProjetoDocumentoFluxoPaliativo.Count > 0 ? ProjetoDocumentoFluxoPaliativo.First() : new ProjetoDocumento();
                    projetoViewModel.ProjetoDocumentoViewModel = Mapper.Map<Domain.Entities.ProjetoDocumento, ProjetoDocumentoViewModel>(fluxoPaliativo);

                    //Carrega prioridades
                    projetoViewModel.lstEnumNivel = CarregarNiveis();

                    return View(projetoViewModel);
                }
                else
                {
                    return RedirectToAction("Index");
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }
        /// <summary>
        /// Saves the specification tab and reconciles the technical team with the posted developer
        /// checkboxes. Any failure returns HTTP 400 with the exception message as JSON.
        /// </summary>
        [HttpPost]
        public ActionResult SalvarEspecificacao(ViewModel.ProjetoViewModel projetoViewModel)
        {
            try
            {
                Projeto projetoEntidade = _projetoAppService.GetById(projetoViewModel.IdProjeto);
                // The property list is a whitelist: only these names are copied from the posted
                // values onto the loaded entity, so other columns keep their stored values.
                TryUpdateModel(projetoEntidade, new[] { "NomeProjeto", "PercentualConclusao", "IdProjetoStatus", "IdRisco", "IdUsuarioAnalista", "IdUsuarioDesenvolvedor",
                                                        "IdUsuarioPontoFocal", "ProjetoNivelOY", "NumeroOY", "DataInicio", "DataEntega", "DataFatal", "DataMuro",
                                                        "DataLegal", "DataTermino", "DemandaLegal", "CustoHoras", "CustoPorHora" });

                //Alteração Equipe Tecnica
                var lstIntegrantesProjeto = _integrantesProjetoAppService.GetByFilter(i => i.DataExclusao == null
                                                                                      && i.IdProjeto == projetoViewModel.IdProjeto).ToList();
                // The two set differences below decide the team changes. With current members {2,
                // 3} and checked users {3, 5}, user 5 goes into lstInt and is added, user 2 goes
                // into lstIntExcluir and is removed, and user 3 is left alone.
                var lstSelecionados = projetoViewModel.lstUsuarioDesenvolvedorViewModel.Where(p => p.Selecionado == true).ToList();
                var lstInt = lstSelecionados.Where(p => !lstIntegrantesProjeto.Select(i => i.IdUsuarioIntegrante).Contains(p.IdUsuario)).Select(p => p.IdUsuario).ToList();
                var lstIntExcluir = lstIntegrantesProjeto.Where(i => !lstSelecionados.Select(p => p.IdUsuario)
                                                               .Contains(i.IdUsuarioIntegrante)).Select(i => i.IdUsuarioIntegrante).ToList();
                //remove integrantes do projeto
                if (lstIntExcluir != null && lstIntExcluir.Count > 0)
                {
                    // Each removal reloads that member's live row and soft-deletes it by stamping
                    // DataExclusao and a fixed excluding user of 1.
                    foreach (var item in lstIntExcluir)
                    {
                        var _integrantesProjeto = _integrantesProjetoAppService.GetByFilter(i => i.DataExclusao == null
                                                                                            && i.IdProjeto == projetoViewModel.IdProjeto
                                                                                            && i.IdUsuarioIntegrante == item).FirstOrDefault();
                        _integrantesProjeto.DataExclusao = DateTime.Now;
                        _integrantesProjeto.IdUsuarioExclusao = 1;
                        _integrantesProjetoAppService.Update(_integrantesProjeto);
                    }
                }
                //adiciona novos integrantes no projeto
                if (lstInt != null && lstInt.Count > 0)
                {
                    foreach (var item in lstInt)
                    {
                        // New member rows carry only the project, the user and a fixed including
                        // user of 1.
                        IntegrantesProjeto integrantesProjeto = new IntegrantesProjeto();
                        integrantesProjeto.IdProjeto = projetoViewModel.IdProjeto;
                        integrantesProjeto.IdUsuarioIntegrante = item;
                        integrantesProjeto.IdUsuarioInclusao = 1;
                        _integrantesProjetoAppService.Add(integrantesProjeto);
                    }
                }

                // The project itself is saved after the team changes. The JSON tells the client to
                // reload EditarProjeto for the same id.
                _projetoAppService.Update(projetoEntidade);
                return Json(new { Tipo = "success", redirectTo = Url.Action("EditarProjeto") + "?id=" + projetoEntidade.IdProjeto });
            }
            catch (Exception ex)
            {
                Response.StatusCode = 400;
                return Json(new { Validacao = ex.Message });
            }
        }

        /// <summary>
        /// Builds the hours partial view for a project. It totals only the entries logged by user
        /// 1, which is fixed here, and prefills today's date for a new entry.
        /// </summary>
        public ActionResult HorasTrabalhadas(int? IdProjeto)
        {
            ViewModel.ProjetoHorasTrabalhadasViewModel projetoHorasTrabalhadasViewModel = new Garrevan.PO.UI.MVC.ViewModel.ProjetoHorasTrabalhadasViewModel();
            int IdUsuario = 1;
            //score tatal horas trabalhadas
            var horasTrabalhadas = _projetoHorasTrabalhadasAppService.GetByFilter(p => p.DataExclusao == null
                                                                                   && p.IdProjeto == IdProjeto
                                                                                   && p.IdUsuarioInclusao == IdUsuario).ToList();
            var totalMinutosTrabalhados = horasTrabalhadas.Sum(p => p.MinutosTrabalhados);
            int horasTrabalhadass = 0, minutosTrabalhados = 0;
            // Splits the minute total into hours and remaining minutes, so 135 minutes shows as 2
            // h 15 min.
            ConverteMinutosEmHorasEMinutos(totalMinutosTrabalhados, out horasTrabalhadass, out minutosTrabalhados);
            projetoHorasTrabalhadasViewModel.TotalHorasTrabalhadas = horasTrabalhadass;
            projetoHorasTrabalhadasViewModel.TotalMinutosTrabalhados = minutosTrabalhados;
            projetoHorasTrabalhadasViewModel.DataTrabalhada = DateTime.Now;
            projetoHorasTrabalhadasViewModel.IdUsuarioInclusao = 1;

            return PartialView("Editar/_partialHorasTrabalhadas", projetoHorasTrabalhadasViewModel);
        }

        /// <summary>
        /// Records one new time entry from three posted fields. The including user is always set to
        /// 1.
        /// </summary>
        [HttpPost]
        public ActionResult SalvarHorasTrabalhadas(ViewModel.ProjetoHorasTrabalhadasViewModel projetoHorasTrabalhadasViewModel)
        {
            try
            {
                //Salva
                Domain.Entities.ProjetoHorasTrabalhadas projetoHoraTrabalhadaEntidade = new Domain.Entities.ProjetoHorasTrabalhadas();
                TryUpdateModel(projetoHoraTrabalhadaEntidade, new[] { "IdProjeto", "DataTrabalhada", "MinutosTrabalhados" });
                projetoHoraTrabalhadaEntidade.IdUsuarioInclusao = 1;

                _projetoHorasTrabalhadasAppService.Add(projetoHoraTrabalhadaEntidade);
                return Json(new { Tipo = "success", redirectTo = Url.Action("EditarProjeto") + "?id=" + projetoHorasTrabalhadasViewModel.IdProjeto });
            }
            catch (Exception ex)
            {
                Response.StatusCode = 400;
                return Json(new { Validacao = ex.Message });
            }
        }

        /// <summary>
        /// Reports how many minutes are still free on a day for this project and user, so the
        /// client can limit a new entry to 24 hours in total.
        /// </summary>
        [HttpPost]
        public ActionResult ValidarDataHoraTrabalhada(int idProjeto, DateTime? data)
        {
            int IdUsuario = 1;
            // Matches DataTrabalhada by exact equality with the posted value, time part included.
            // A null date therefore matches only rows with a null date.
            var horasTrabalhadas = _projetoHorasTrabalhadasAppService.GetByFilter(p => p.DataExclusao == null
                                                                                    && p.IdProjeto == idProjeto
                                                                                    && p.IdUsuarioInclusao == IdUsuario
                                                                                    && p.DataTrabalhada == data).ToList();
            // 1440 is the number of minutes in a day: with 300 minutes already logged the answer
            // is 1140. Entries totalling more than a day make it negative.
            var totalMinutosTrabalhados = 1440 - horasTrabalhadas.Sum(p => p.MinutosTrabalhados) ;

            return Json(new { Validacao = totalMinutosTrabalhados });
        }

        /// <summary>
        /// Saves the free-text notes tab; the whitelist limits the update to OutrasInformacoes.
        /// </summary>
        [HttpPost]
        public ActionResult SalvarOutrasObservacoes(ViewModel.ProjetoViewModel projetoViewModel)
        {
            try
            {
                Projeto projetoEntidade = _projetoAppService.GetById(projetoViewModel.IdProjeto);
                TryUpdateModel(projetoEntidade, new[] { "OutrasInformacoes" });
                _projetoAppService.Update(projetoEntidade);
                return Json(new { Tipo = "success", redirectTo = Url.Action("EditarProjeto") + "?id=" + projetoEntidade.IdProjeto });
            }
            catch (Exception ex)
            {
                Response.StatusCode = 400;
                return Json(new { Validacao = ex.Message });
            }
        }

        /// <summary>
        /// Rebuilds the leader dropdown from the checkboxes the client posts, so the client can
        /// refresh the leader choices when the team selection changes without saving.
        /// </summary>
        [HttpPost]
        public ActionResult ListaUsuariosDesenvolvedores(ViewModel.ProjetoViewModel projetoViewModel)
        {
            try
            {
                projetoViewModel.lstUsuarioDesenvolvedorLiderViewModel = CarregarUsuariosDesenvolvedoresLider(projetoViewModel.lstUsuarioDesenvolvedorViewModel,
                                                                                                            projetoViewModel.IdUsuarioDesenvolvedor != null ? Convert.ToInt32(projetoViewModel.IdUsuarioDesenvolvedor) : 0);
                return Json(new { Tipo = "success", data = projetoViewModel.lstUsuarioDesenvolvedorLiderViewModel });
            }
            catch (Exception ex)
            {
                Response.StatusCode = 400;
                return Json(new { Validacao = ex.Message });
            }
        }

        /// <summary>
        /// Renders the risk-comments partial for a project. A missing model or an IdProjeto of 0 or
        /// less redirects to Index.
        /// </summary>
        public ActionResult ComentariosRisco(ViewModel.ProjetoViewModel projetoViewModel)
        {
            try
            {
                if (projetoViewModel != null && projetoViewModel.IdProjeto > 0)
                {
                    var projetoComentarioLst = _projetoComentarioAppService.GetByFilter(p => p.DataExclusao == null
                                                                                          && p.IdProjeto == projetoViewModel.IdProjeto).ToList();
                    var projetoComentarioViewModelList = Mapper
                                                  .Map<IEnumerable<ProjetoComentario>, IEnumerable<ProjetoComentarioViewModel>>(projetoComentarioLst)
                                                  .ToList();
                    // Looks up each comment author's name with one GetById call per comment, so a
                    // project with many comments makes many user lookups.
                    foreach (var item in projetoComentarioViewModelList)
                    {
                        item.NomeUsuarioComentario = _usuarioAppService.GetById(item.IdUsuarioComentario).Nome;
                    }
                    projetoViewModel.lstProjetoComentarioViewModel = projetoComentarioViewModelList;
                    return PartialView("Editar/_partialRisco", projetoViewModel);
                }
                else
                {
                    return RedirectToAction("Index");
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }
        /// <summary>
        /// Adds a risk comment authored by the fixed user 1. A null ComentarioRisco throws inside
        /// the try and ends as an HTTP 400 JSON reply.
        /// </summary>
        [HttpPost]
        public ActionResult SalvarComentarioRisco(ViewModel.ProjetoViewModel projetoViewModel)
        {
            try
            {
                Domain.Entities.ProjetoComentario projetoComentarioEntidade = new Domain.Entities.ProjetoComentario();
                // Turns line breaks into HTML breaks so the comment keeps its lines when shown.
                // Only the exact Environment.NewLine sequence is replaced.
                projetoComentarioEntidade.Descricao = projetoViewModel.ComentarioRisco.Replace(Environment.NewLine, "<br />");
                projetoComentarioEntidade.IdProjeto = projetoViewModel.IdProjeto;
                projetoComentarioEntidade.IdUsuarioComentario = 1;
                _projetoComentarioAppService.Add(projetoComentarioEntidade);

                return Json(new { Tipo = "success", redirectTo = Url.Action("EditarProjeto") + "?id=" + projetoViewModel.IdProjeto});
            }
            catch (Exception ex)
            {
                Response.StatusCode = 400;
                return Json(new { Validacao = ex.Message });
            }
        }

        /// <summary>
        /// Splits a minute count into whole hours and leftover minutes; for example, 135 gives 2
        /// hours and 15 minutes.
        /// </summary>
        public void ConverteMinutosEmHorasEMinutos(decimal totalMinutos, out int horas, out int minutos)
        {
            horas = Convert.ToInt32(Math.Floor(totalMinutos / 60));
            // Convert.ToInt32 rounds a decimal to the nearest even integer, so a fractional total
            // such as 135.5 gives 16 minutes.
            minutos = Convert.ToInt32((totalMinutos % 60));
        }

        #region Métodos Comuns
        /// <summary>
        /// Each dropdown helper puts a "- SELECIONE -" placeholder with value "0" first and then
        /// appends the non-deleted rows. A value of 0 therefore means nothing was chosen.
        /// </summary>
        private IEnumerable<SelectListItem> CarregarRiscos()
        {
            var projetoRiscoList = _projetoRiscoAppService.GetByFilter(p => p.DataExclusao == null).ToList();
            IEnumerable<ProjetoRiscoViewModel> lstRiscos = Mapper.Map<IEnumerable<ProjetoRisco>, IEnumerable<ProjetoRiscoViewModel>>(projetoRiscoList);
            List<SelectListItem> lstItem = new List<SelectListItem>();
            lstItem.Add(new SelectListItem { Value = "0", Text = "- SELECIONE -" });
            lstItem.AddRange(lstRiscos.Select(p => new SelectListItem
            {
                Text = p.DescricaoProjetoRisco.ToString(),
                Value = p.IdProjetoRisco.ToString()
            }));
            return lstItem;
        }
        private IEnumerable<SelectListItem> CarregarStatus()
        {
            var projetoStatusList = _projetoStatusAppService.GetByFilter(p => p.DataExclusao == null).ToList();
            IEnumerable<ProjetoStatusViewModel> lstStatus = Mapper.Map<IEnumerable<ProjetoStatus>, IEnumerable<ProjetoStatusViewModel>>(projetoStatusList);
            List<SelectListItem> lstItem = new List<SelectListItem>();
            lstItem.Add(new SelectListItem { Value = "0", Text = "- SELECIONE -" });
            lstItem.AddRange(lstStatus.Select(p => new SelectListItem
            {
                Text = p.DescricaoProjetoStatus.ToString(),
                Value = p.IdProjetoStatus.ToString()
            }));
            return lstItem;
        }
        /// <summary>
        /// Unlike the developer list, this one also requires Ativo, so inactive users can't be
        /// picked as analyst or focal point.
        /// </summary>
        private IEnumerable<SelectListItem> CarregarUsuarios()
        {
            var usuariosList = _usuarioAppService.GetByFilter(p => p.DataExclusao == null && p.Ativo == true).ToList();
            IEnumerable<UsuarioViewModel> lstUsuario = Mapper.Map<IEnumerable<Usuario>, IEnumerable<UsuarioViewModel>>(usuariosList);
            List<SelectListItem> lstItem = new List<SelectListItem>();
            lstItem.Add(new SelectListItem { Value = "0", Text = "- SELECIONE -" });
            lstItem.AddRange(lstUsuario.Select(p => new SelectListItem
            {
                Text = p.Nome.ToString(),
                Value = p.IdUsuario.ToString()
            }));
            return lstItem;
        }
        /// <summary>
        /// Returns plain view models instead of SelectListItems, so callers can set the Selecionado
        /// flag on each user for the multiselect.
        /// </summary>
        private List<UsuarioViewModel> CarregarUsuariosDesenvolvedores()
        {
            var usuariosList = _usuarioAppService.GetByFilter(u => u.DataExclusao == null).ToList();
            IEnumerable<UsuarioViewModel> lstUsuarioViewModel = Mapper.Map<IEnumerable<Usuario>, IEnumerable<UsuarioViewModel>>(usuariosList);
            return lstUsuarioViewModel.ToList();
        }
        /// <summary>
        /// Builds the leader dropdown from the users flagged Selecionado, fetched again by id. With
        /// nothing selected only the placeholder is returned.
        /// </summary>
        private IEnumerable<SelectListItem> CarregarUsuariosDesenvolvedoresLider(List<UsuarioViewModel> lstUsuarios, int idUsuarioLider)
        {
            List<int> lstInt = new List<int>();
            foreach (var item in lstUsuarios.Where(p => p.Selecionado == true))
            {
                lstInt.Add(item.IdUsuario);
            }
            List<SelectListItem> lstItem = new List<SelectListItem>();
            var usuariosList = _usuarioAppService.GetByFilter(u => lstInt.Contains(u.IdUsuario)).ToList();
            IEnumerable<UsuarioViewModel> lstUsuariosSelecionados = Mapper.Map<IEnumerable<Usuario>, IEnumerable<UsuarioViewModel>>(usuariosList);
            lstItem.Add(new SelectListItem { Value = "0", Text = "- SELECIONE -" });
            lstItem.AddRange(lstUsuariosSelecionados.Select(p => new SelectListItem
            {
                Text = p.Nome.ToString(),
                Value = p.IdUsuario.ToString()
            }));
            // Preselects the item whose value equals the leader id. If that user is not among the
            // selected developers, the placeholder is preselected instead. An id of 0 matches the
            // placeholder directly.
            var index = lstItem.FindIndex(p => p.Value == idUsuarioLider.ToString());
            if (index >= 0)
            {
                lstItem[index].Selected = true;
            }
            else
            {
                lstItem[0].Selected = true;
            }
            return lstItem;
        }


        /// <summary>
        /// Offers every value of EnumsNivelPrioridade after the placeholder. The text comes from
        /// Utils.GetEnumDescription and the value is the enum's integer.
        /// </summary>
        private IEnumerable<SelectListItem> CarregarNiveis()
        {
            List<EnumsNivelPrioridade> enums = Enum.GetValues(typeof(EnumsNivelPrioridade)).OfType<EnumsNivelPrioridade>().ToList();

            List<SelectListItem> nivel = new List<SelectListItem>();
            nivel.Add(new SelectListItem { Value = "0", Text = "- SELECIONE -" });
            nivel.AddRange(enums.Select(n => new SelectListItem
            {
                Text = Utils.GetEnumDescription(n),
                Value = ((int)n).ToString()
            }));

            return nivel;
        }



        #endregion
    }

}
