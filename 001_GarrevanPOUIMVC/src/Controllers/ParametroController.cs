/*
 * Lists, creates, edits and soft-deletes parameter records through the injected parameter
 * application service. It converts between entity and view model with the static AutoMapper
 * mapper. Delete does not remove a row: it stamps DataExclusao. Index lists only records whose
 * DataExclusao is null, so a deleted parameter drops out of the list. Create and edit redirect to
 * Index when they succeed. Delete returns a JSON Resposta for a script caller.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using AutoMapper;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Common;
using Garrevan.PO.UI.MVC.ViewModel;

namespace Garrevan.PO.UI.MVC.Controllers
{
    public class ParametroController : Controller
    {
        #region Objetos Globais
        /// <summary>
        /// Supplied by the dependency resolver through the constructor.
        /// </summary>
        private readonly IParametroAppService _parametroAppService;
        #endregion
        #region Controller
        public ParametroController(IParametroAppService parametroAppService)
        {
            _parametroAppService = parametroAppService;
        }

        public ActionResult Index()
        {
            // Only records that have not been soft-deleted are listed.
            IEnumerable<Parametro> parametro = _parametroAppService.GetByFilter(p => p.DataExclusao == null);
            IEnumerable<ParametroViewModel> parametroDTO = Mapper.Map<IEnumerable<Parametro>, IEnumerable<ParametroViewModel>>(parametro);
            return View(parametroDTO);
        }
        #endregion
        #region Create
        /// <summary>
        /// Without an HttpPost attribute this action answers any verb and binds the fields it
        /// receives. If validation fails, the same view model is shown again.
        /// </summary>
        public ActionResult CreateParametrizacao(ParametroViewModel _param)
        {

            if (ModelState.IsValid)
            {
                _param.Nome = _param.Nome;
                _param.Valor = _param.Valor;

                // AutoMapper builds a new entity from the posted model before the service stores
                // it.
                var parametro = Mapper.Map<ParametroViewModel, Parametro>(_param);

                _parametroAppService.Add(parametro);

                return RedirectToAction("Index");
            }
            return View(_param);

        }
        #endregion
        #region Edit
        /// <summary>
        /// Loads the record by id for the edit form. The GET and POST overloads share a name and
        /// are told apart by the HttpPost attribute.
        /// </summary>
        public ActionResult EditParametrizacao(int id)
        {
            Parametro parametro = _parametroAppService.GetById(id);
            ParametroViewModel paramvm = Mapper.Map<Parametro, ParametroViewModel>(parametro);
            return View(paramvm);
        }

        [HttpPost]
        public ActionResult EditParametrizacao(ParametroViewModel _param)
        {
            // The entity is built from the posted view model instead of being loaded from the
            // store first, and is then passed to Update.
            Parametro parametro = Mapper.Map<ParametroViewModel, Parametro>(_param);

            _parametroAppService.Update(parametro);

            return RedirectToAction("Index");
        }
        #endregion
        #region Delete
        //Delete
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            try
            {
                var param = _parametroAppService.GetById(id);
                // Stamps the server's local time, which hides the record from Index on the next
                // load.
                param.DataExclusao = DateTime.Now;
                _parametroAppService.Update(param);
                return Json(new Resposta<string>("success"));
            }
            catch (Exception ex)
            {
                // Any exception from the lookup or the update is sent back as a JSON Resposta
                // carrying its message, so the request does not fail.
                return Json(new Resposta<string>(ex.Message));
            }
        }
        #endregion
    }
}
