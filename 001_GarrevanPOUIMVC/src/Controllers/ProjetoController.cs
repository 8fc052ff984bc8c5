/*
 * Lists live projects and fills in each one's risk and status names from their own services. Index
 * maps the projects whose DataExclusao is null to ProjetoViewModel. It then calls the two private
 * helpers for each model; each helper does one GetById and reads the description from the result.
 * The remaining actions only return their default views.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.UI.MVC.ViewModel;
using AutoMapper;

namespace Garrevan.PO.UI.MVC.Controllers
{
    public class ProjetoController : Controller
    {
        #region Atributos House
        private readonly IProjetoAppService _projetoAppService;
        private readonly IProjetoStatusAppService _projetoStatusAppService;
        private readonly IProjetoRiscoAppService _projetoRiscoAppService;
        #endregion
        #region Construtor
        public ProjetoController(IProjetoAppService projetoAppService,
                                 IProjetoStatusAppService projetoStatusAppService,
                                 IProjetoRiscoAppService projetoRiscoAppService)
        {
            _projetoAppService = projetoAppService;
            _projetoStatusAppService = projetoStatusAppService;
            _projetoRiscoAppService = projetoRiscoAppService;
        }
        #endregion
        #region Action Result
        //Visualizar Padrão do Projeto 
        public ActionResult Index()
        {
            // Projects stamped with DataExclusao are left out.
            var projetos = _projetoAppService.GetByFilter(p => p.DataExclusao == null);

            IEnumerable<ProjetoViewModel> projetoViewModels = Mapper.Map<IEnumerable<Projeto>, IEnumerable<ProjetoViewModel>>(projetos);
            // Two lookups run per project, so ten projects take twenty GetById calls after the
            // list query.
            foreach (ProjetoViewModel model in projetoViewModels)
            {
                string nomeRisco = ObterNomeRisco(model.IdRisco);
                string nomeStatus = ObterNomeStatus(model.IdProjetoStatus);
                model.NomeRisco = nomeRisco;
                model.NomeStatus = nomeStatus;
            }
            return View(projetoViewModels);
        }

        public ActionResult ViewPage1()
        {
            return View();
        }

        //Direciona para a página de Edição
        public ActionResult Edit()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Delete()
        {
            return View();
        }

        //Direciona para a página criada especialmente para salvar um novo Projeto
        public ActionResult CreateProjeto()
        {
            return View();
        }

        //Direciona para a página criada especialmente para Excluir um Projeto
        public ActionResult Excluir()
        {
            return View();
        }

        //Direciona para a página criada especialmente para Editar um Projeto
        public ActionResult EditarProjeto()
        {
            return View();
        }
        #endregion

        #region Métodos Privados
        private string ObterNomeRisco(int? idRisco)
        {
            // Convert.ToInt32 turns a null IdRisco into 0, so a project without a risk is looked
            // up with id 0.
            return _projetoRiscoAppService.GetById(Convert.ToInt32(idRisco)).DescricaoProjetoRisco;
        }
        private string ObterNomeStatus(int idStatus)
        {
            // The status id is not nullable, so it goes straight to the lookup and the status
            // description is returned.
            return _projetoStatusAppService.GetById(idStatus).DescricaoProjetoStatus;
        }
        #endregion
    }
}
