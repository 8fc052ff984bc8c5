using AutoMapper;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Common;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.UI.MVC.ViewModel;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace Garrevan.PO.UI.MVC.Controllers
{
    /// <summary>
    /// Profile CRUD over IPerfilAppService. Deletes are logical, so the listing filters on
    /// DataExclusao.
    /// </summary>
    public class PerfilController : Controller
    {
        private readonly IPerfilAppService _perfilAppService;

        public PerfilController(IPerfilAppService perfilAppService)
        {
            _perfilAppService = perfilAppService;
        }

        /// <summary>
        /// Exibir tela principal do módulo de perfis
        /// </summary>
        /// <returns>Retorna tela principal do módulo de perfis</returns>
        public ActionResult Index()
        {
            // Only profiles with no DataExclusao are listed; Delete hides a profile by setting
            // that field.
            IEnumerable<Perfil> lstPerfil = _perfilAppService.GetByFilter(p => p.DataExclusao == null);
            IEnumerable<PerfilViewModel> lstPerfilModel = Mapper.Map<IEnumerable<Perfil>, IEnumerable<PerfilViewModel>>(lstPerfil);
            return View(lstPerfilModel);
        }

        /// <summary>
        /// Exibir página para cadastro de perfil
        /// </summary>
        /// <returns>Retorna página de cadastro de perfil</returns>
        public ActionResult CreatePerfil()
        {
            return View();
        }

        /// <summary>
        /// Cadastrar perfil
        /// </summary>
        /// <param name="_perfil">Model de cadastro de perfil</param>
        /// <returns>Retorna tela principal do módulo de perfis</returns>
        [HttpPost]
        public ActionResult CreatePerfil(PerfilViewModel _perfil)
        {
            if (ModelState.IsValid)
            {
                _perfil.Ativo = _perfil.Ativo;
                Perfil perfil = Mapper.Map<PerfilViewModel, Perfil>(_perfil);
                _perfilAppService.Add(perfil);
                return RedirectToAction("Index");
            }
            return View(_perfil);
        }

        /// <summary>
        /// Carregar a página para edição de perfil
        /// </summary>
        /// <param name="id">Identificador do perfil</param>
        /// <returns>Retorna tela de alteração de perfil</returns>
        public ActionResult EditPerfil(int id)
        {
            Perfil entity = _perfilAppService.GetById(id);
            PerfilViewModel _model = Mapper.Map<Perfil, PerfilViewModel>(entity);
            return View(_model);
        }

        /// <summary>
        /// Alterar o perfil informado
        /// </summary>
        /// <param name="_perfil">Modelo de alteração de perfil</param>
        /// <returns>Retorna tela principal de modulo de perfis</returns>
        [HttpPost]
        public ActionResult EditPerfil(PerfilViewModel _perfil)
        {
            Perfil _model = Mapper.Map<PerfilViewModel, Perfil>(_perfil);
            _perfilAppService.Update(_model);
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Deleta o perfil 
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Retorn para acao uma request com mensagem success ou error</returns>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int? id)
        {
            try
            {
                // Convert.ToInt32 turns a null id into 0. If no profile comes back, the next line
                // throws, and the catch answers with that exception's message.
                Perfil entity = _perfilAppService.GetById(Convert.ToInt32(id));
                // Deletion is logical: the row stays and only DataExclusao is set, which is enough
                // for Index to stop listing it.
                entity.DataExclusao = DateTime.Now;
                _perfilAppService.Update(entity);
                return Json(new Resposta<string>("success"));
            }
            catch (Exception ex)
            {
                // Failures still reach the client as a normal JSON response holding the exception
                // message, so callers must read the body to tell them from the "success" reply.
                return Json(new Resposta<string>(ex.Message));
            }

        }
    }
}
