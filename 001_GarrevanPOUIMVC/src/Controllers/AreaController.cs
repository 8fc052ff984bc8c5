/*
 * Lists, creates, edits and soft-deletes areas through the area service, mapping between the Area
 * entity and AreaViewModel with the static AutoMapper Mapper in each direction. Index shows only
 * areas whose DataExclusao is null. Delete stamps that date instead of removing the row, so a
 * deleted area drops out of the list but stays stored. Create and edit posts redirect to Index on
 * success and otherwise render the form again.
 */
using AutoMapper;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.UI.MVC.ViewModel;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;

namespace Garrevan.PO.UI.MVC.Controllers
{
    public class AreaController : Controller
    {
        #region Atributos House
        /// <summary>
        /// Area service used for every read and write. The constructor sets it once.
        /// </summary>
        private readonly IAreaAppService _areaAppService;
        #endregion
        #region Construtor
        public AreaController(IAreaAppService areaAppService)
        {
            _areaAppService = areaAppService;
        }
        #endregion
        #region Action Result

        public ActionResult Index()
        {
            // Only areas with a null DataExclusao are listed, so those stamped by Delete are left
            // out.
            var area = _areaAppService.GetByFilter(a => a.DataExclusao == null);

            IEnumerable<AreaViewModel> areaViewModels = Mapper.Map<IEnumerable<Area>, IEnumerable<AreaViewModel>>(area);

            return View(areaViewModels);
        }

        public ActionResult CreateArea(AreaViewModel area)
        {
            // When the bound model is valid, the mapped entity is added and the browser is
            // redirected. Otherwise the same view model is shown again.
            if (ModelState.IsValid)
            {
                var areaEntidade = Mapper.Map<AreaViewModel, Area>(area);

                _areaAppService.Add(areaEntidade);

                return RedirectToAction("Index");
            }

            return View(area);
        }

        public ActionResult EditArea(int id)
        {
            // Only the bound id is validated here. On success the stored area is loaded and mapped
            // for the edit form.
            if (ModelState.IsValid)
            {
                var area = _areaAppService.GetById(id);
                var areaViewModel = Mapper.Map<Area, AreaViewModel>(area);
                return View(areaViewModel);
            }

            return View();
        }

        [HttpPost] //Edição de acordo com as informações preenchidas em tela
        public ActionResult EditArea(AreaViewModel _area)
        {
            if (ModelState.IsValid)
            {
                var area = Mapper.Map<AreaViewModel, Area>(_area);

                _areaAppService.Update(area);

                return RedirectToAction("Index");
            }

            return View();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            try
            {
                Area area = _areaAppService.GetById(id);
                // Soft delete: the row stays and only the exclusion time is set, which hides it
                // from Index.
                area.DataExclusao = DateTime.Now;
                _areaAppService.Update(area);
                return Json(new { Message = "success" });
            }
            catch (Exception ex)
            {
                // Any exception from the load or update comes back as JSON carrying its message.
                // The response status is not changed here.
                return Json(new { ex.Message });
            }
        }

        #endregion
    }
}
