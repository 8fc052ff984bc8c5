/*
 * Lists profiles and prepares the profile create/edit form, mapping Perfil entities to
 * PerfilViewModel. CadastrarEditar chooses between edit and new by whether the bound IdPerfil is
 * non-zero. In both cases it attaches the list of users that have no parent user and no exclusion
 * date.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.UI.MVC.ViewModel;
using AutoMapper;
using System;
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.UI.MVC.Controllers
{
    public class PermissaoController : Controller
    {

        #region Atributos House
        private readonly IPerfilAppService _perfilAppService;
        private readonly IUsuarioAppService _usuarioAppService;
        private readonly IAreaAppService _areaAppService;
        #endregion

        #region Construtor
        public PermissaoController(IPerfilAppService perfilAppService,
                                   IUsuarioAppService usuarioAppService,
                                   IAreaAppService areaAppService)
        {
            _perfilAppService = perfilAppService;
            _usuarioAppService = usuarioAppService;
            _areaAppService = areaAppService;
        }
        #endregion
        // GET: Permissao
        public ActionResult Index()//Lista os perfis
        {
            // Every profile is listed; unlike the area and user queries, no DataExclusao filter is
            // applied.
            var perfils = _perfilAppService.GetAll();

            IEnumerable<PerfilViewModel> perfilViewModels = Mapper.Map<IEnumerable<Perfil>, IEnumerable<PerfilViewModel>>(perfils);

            return View(perfilViewModels);
        }

        public ActionResult Index1()
        {
            return View();
        }

        public ActionResult Index2()
        {
            return View();
        }

        public ActionResult CadastrarEditar(PerfilViewModel perfil)
        { 
            try
            {
                // IdPerfil 0, the default when no id is bound, means a new profile. Any other id
                // loads the stored profile for editing.
                if (perfil.IdPerfil != 0)
                {
                    PerfilViewModel perfilExistente = Mapper.Map<Perfil, PerfilViewModel>(_perfilAppService.GetById(perfil.IdPerfil));
                    // Both branches attach the same user list, so the view can always read
                    // lstUsuariosGerencia.
                    perfilExistente.lstUsuariosGerencia = CarregarUsuarioGerencias();
                    return View(perfilExistente);
                }
                else
                {
                    // The incoming model is replaced, so nothing posted with id 0 reaches the new
                    // form.
                    perfil = new PerfilViewModel();
                    perfil.lstUsuariosGerencia = CarregarUsuarioGerencias();
                    return View(perfil);
                }
            }
            catch (Exception ex)
            {
                // Rethrows with only the message, dropping the original exception type and stack
                // trace.
                throw new Exception(ex.Message);
            }
        }
        private IEnumerable<SelectListItem> CarregarGerencia()
        {
            // Maps live areas into select options, with the area name as text and IdArea as value.
            // Select is lazy, so the options are built only when enumerated.
            IEnumerable<AreaViewModel> _gerencias = Mapper.Map<IEnumerable<Area>, IEnumerable<AreaViewModel>>(_areaAppService.GetByFilter(a => a.DataExclusao == null).ToList());
            IEnumerable<SelectListItem> categorias = _gerencias.Select(a => new SelectListItem()
            {
                Text = a.Nome.ToString(),
                Value = a.IdArea.ToString()
            });
            return categorias;
        }

        private List<UsuarioViewModel> CarregarUsuarioGerencias()
        {
            // Users with no parent and no exclusion date. ToList runs the query before mapping.
            IEnumerable<UsuarioViewModel> _usuarioGerencias = Mapper.Map<IEnumerable<Usuario>, IEnumerable<UsuarioViewModel>>(_usuarioAppService.GetByFilter(u => u.DataExclusao == null && u.IdUsuarioPai == null).ToList());
            return _usuarioGerencias.ToList();
        }
    }
}
