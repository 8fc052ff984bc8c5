/*
 * Sets up Web API routing. Attribute routes are mapped first, then a convention route
 * api/{controller}/{id}.
 */
using System.Web;
using System.Web.Http;

namespace Garrevan.PO.UI.MVC
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API routes
            config.MapHttpAttributeRoutes();

            // With id optional, both api/orders and api/orders/5 match; the first leaves id unset.
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
