/*
 * Skips requests for .axd handlers and maps a single route, {controller}/{action}/{id}; a bare "/"
 * goes to Login/Index, and id may be left out.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace Garrevan.PO.UI.MVC
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Login", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
