/*
 * Serves the dashboard page by returning its default view with no model.
 */
using System.Web;
using System.Web.Mvc;

namespace Garrevan.PO.UI.MVC.Controllers
{
    public class DashboardController : Controller
    {
        // GET: Dashboard
        public ActionResult Index()
        {
            return View();
        }
    }
}
