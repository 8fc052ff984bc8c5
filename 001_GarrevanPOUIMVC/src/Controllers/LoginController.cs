using System.Web;
using System.Web.Mvc;

namespace Garrevan.PO.UI.MVC.Controllers
{
    public class LoginController : Controller
    {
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
            if (form["funcional"].ToString() == "1")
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
