/*
 * Two MVC actions that each return their default view, passing no model and reading no input.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Garrevan.PO.Application.Interfaces;

namespace Garrevan.PO.UI.MVC.Controllers
{
    public class PriorizacaoProjetosController : Controller
    {
        // GET: PriorizacaoProjetos
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Renders the view named after this action rather than Index.
        /// </summary>
        public ActionResult PriorizacaoProjeto()
        {
            return View();
        }
    }
}
