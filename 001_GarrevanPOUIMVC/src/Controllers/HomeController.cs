/*
 * Builds the home page from the five most recent posts shared for a user and maps the post DTOs
 * into HomeViewModel. Index builds that user itself, with id 1, no parent and the Master profile,
 * and passes it to the post service. The shown actions use only the post service; the other
 * injected services are just kept in fields. PostCadastrarEditar forwards the browser to the
 * Visualizar action of Posts.
 */
using AutoMapper;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Enums;
using Garrevan.PO.UI.MVC.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Garrevan.PO.UI.MVC.Controllers
{
    public class HomeController : Controller
    {
        #region Atributos House
        private readonly IPostAppService _postAppService;
        private readonly INivelCompartilhamentoAppService _nivelCompartilhamentoAppService;
        private readonly IAreaAppService _areaAppService;
        private readonly IPostNivelCompartUsuarioAppService _postNivelCompartUsuarioAppService;
        private readonly IUsuarioAppService _usuarioAppService;
        #endregion

        #region Construtor
        public HomeController(IPostAppService postAppService, 
                              INivelCompartilhamentoAppService nivelCompartilhamentoAppService,
                              IAreaAppService areaAppService,
                              IPostNivelCompartUsuarioAppService postNivelCompartUsuarioAppService,
                              IUsuarioAppService usuarioAppService)
        {
            _postAppService = postAppService;
            _nivelCompartilhamentoAppService = nivelCompartilhamentoAppService;
            _areaAppService = areaAppService;
            _postNivelCompartUsuarioAppService = postNivelCompartUsuarioAppService;
            _usuarioAppService = usuarioAppService;
        }
        #endregion

        #region Action Result
        public ActionResult Index()
        {
            // User built here with IdUsuario 1, no IdUsuarioPai and the Master profile id. It is
            // the only input to the post query below.
            Usuario usuarioLogado = new Usuario() { IdUsuario = 1, IdUsuarioPai = null, IdPerfil = (int)EnumPerfil.Master };
            try
            {
                // Sorts by DataInclusao, newest first, and keeps at most five posts, so three
                // shared posts give a list of three. ToList runs the query before mapping.
                var posts = _postAppService.BuscarPostsCompartilhadosPorUsuarioPai(usuarioLogado).OrderByDescending(n => n.DataInclusao).Take(5).ToList();
                var homeViewModel = new HomeViewModel();
                homeViewModel.HomePostViewModel = Mapper.Map<IEnumerable<Domain.DTOs.PostDTO>, IEnumerable<HomePostViewModel>>(posts);
                return View(homeViewModel);
            }
            catch (Exception ex)
            {
                // Rethrows with only the message, so the original exception type and stack trace
                // are not carried on.
                throw new Exception(ex.Message);
            }          
        }

        public ActionResult PostCadastrarEditar()
        {
            return RedirectToAction("Visualizar", "Posts");
        }
        #endregion
    }
}
