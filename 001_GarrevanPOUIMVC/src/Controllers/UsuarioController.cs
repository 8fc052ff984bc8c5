/*
 * Lists users that are not deleted, edits a user's profile and area, serves the access-request
 * page, and soft-deletes users. It works through the user and profile application services and the
 * static AutoMapper mapper. Before the edit form renders, the GET action fills ViewBag.Perfis with
 * active profiles for a dropdown. Deleting stamps DataExclusao, which removes the user from Index,
 * and answers in JSON. Catch blocks in the page actions rethrow a new Exception that keeps only
 * the original message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Garrevan.PO.Common;
using Garrevan.PO.UI.MVC.ViewModel;
using AutoMapper;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.UI.MVC.Controllers
{
    public class UsuarioController : Controller
    {
        #region Objetos Globais
        private readonly IUsuarioAppService _usuarioAppService;
        /// <summary>
        /// Used only to build the profile dropdown.
        /// </summary>
        private readonly IPerfilAppService _perfilAppService;
        #endregion
        #region Controller
        public UsuarioController(IUsuarioAppService usuarioAppService, IPerfilAppService perfilAppService)
        {
            _usuarioAppService = usuarioAppService;
            _perfilAppService = perfilAppService;
        }
        #endregion
        #region Controller
        public ActionResult Index()
        {
            try
            {
                // ToList runs the filtered query before the results are mapped to view models.
                var usr = _usuarioAppService.GetByFilter(u => u.DataExclusao == null).ToList();
                var usrDTO = Mapper.Map<IEnumerable<Usuario>, IEnumerable<UsuarioViewModel>>(usr);
                return View(usrDTO);
            }
            catch (Exception ex)
            {
                // The new exception carries the original message but not its type or stack trace.
                throw new Exception(ex.Message);
            }            
        }

        public ActionResult EditUsuario(int? id)
        {
            try
            {
                // The dropdown holds only active profiles. The view needs this list whenever the
                // form renders.
                ViewBag.Perfis = CarregaPerfil();
                if (id.HasValue)
                {
                    UsuarioViewModel user = Mapper.Map<Usuario, UsuarioViewModel>(_usuarioAppService.GetById((int)id));
                    return View(user);
                }
                // A null id ends in this exception, and the catch below rethrows it with the same
                // message.
                throw new Exception("O ID está nulo");
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }           
        }


        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult EditUsuario(UsuarioViewModel usuarioViewModel)
        {
            try
            {
                if(usuarioViewModel != null)
                {
                    // The posted fields are mapped onto the entity loaded by IdUsuario, so entity
                    // members with no matching view-model member keep their stored values.
                    var user = Mapper.Map(usuarioViewModel, _usuarioAppService.GetById(usuarioViewModel.IdUsuario));
                    user.IdPerfil = usuarioViewModel.IdPerfil;
                    user.IdArea = usuarioViewModel.IdArea;
                    _usuarioAppService.Update(user);
                    return RedirectToAction("Index");
                }
                // A null bound model gives a 404 response.
                return HttpNotFound();
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }            
        }
        #endregion

        #region CreateView
        /// <summary>
        /// Renders the access-request view with no model and no service calls.
        /// </summary>
        public ActionResult SolicitaAcessoUsuario()
        {

            return View();
        }
        #endregion

        #region Delete
        //Delete
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult DeleteUsuario(int? id)
        {

            try
            {
                // Convert.ToInt32 turns a null id into 0, so a request with no id looks up user 0.
                var user = _usuarioAppService.GetById(Convert.ToInt32(id));
                // Soft delete: the exclusion time hides the user from Index. A failure in the
                // lookup or the update comes back as the exception message in JSON.
                user.DataExclusao = DateTime.Now;
                _usuarioAppService.Update(user);

                return Json(new Resposta<string>("success"));
            }
            catch (Exception ex)
            {
                return Json(new Resposta<string>(ex.Message));
            }
                      
        }
        #endregion

        #region PrivateMethods
        private IEnumerable<SelectListItem> CarregaPerfil()
        {
            // Only profiles with Ativo true are offered. ToList runs the query before mapping.
            var perfil = Mapper.Map<IEnumerable<Perfil>, IEnumerable<PerfilViewModel>>(_perfilAppService.GetByFilter(p => p.Ativo == true).ToList());

            //Select
            IEnumerable<SelectListItem> perfis = perfil.Select(p =>

                       new SelectListItem
                       {
                           Text = p.Nome.ToString(),
                           Value = p.IdPerfil.ToString()

                       });

            // Each option shows Nome and submits IdPerfil. The Select is lazy, so the options are
            // built only when the view enumerates them.
            return perfis;
        }
        #endregion
    }
}
