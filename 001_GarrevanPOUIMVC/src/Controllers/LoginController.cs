/*
 * Checks a posted login form against the user service and sends a match to the home page. A user
 * matches only when the funcional field parses as an int, the password equals Senha, Ativo is true
 * and DataExclusao is null. When nothing matches, the Index view is rendered again with a failure
 * message and a style string that makes it visible.
 */
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Garrevan.PO.Application.Interfaces;

namespace Garrevan.PO.UI.MVC.Controllers
{
    public class LoginController : Controller
    {
        private readonly IUsuarioAppService _usuarioAppService;

        public LoginController(IUsuarioAppService usuarioAppService)
        {
            _usuarioAppService = usuarioAppService;
        }

        // GET: Login
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult IndexDefault()
        {
            return View();
        }

        [HttpPost]
        [ActionName("Index")]
        public ActionResult Login(FormCollection form)
        {
            int funcional;
            // A missing senha field becomes an empty string, so the filter compares against a
            // value and never against null.
            string senha = form["senha"] ?? "";
            if (int.TryParse(form["funcional"], out funcional) && _usuarioAppService.GetByFilter(u => u.Funcional == funcional && u.Senha == senha
                                                                                                 && u.Ativo == true && u.DataExclusao == null).Any())
            {
                return RedirectToAction("Index", "Home");
            }
            else
            {
                ViewBag.DisplayBlock = "display: block; ";
                ViewBag.LoginFail = "Funcional ou Senha inválida.";
                return View("Index");
            }
        }

        public ActionResult Index1()
        {
            return View();
        }

        public ActionResult Index2()
        {
            return View();
        }
    }
}
