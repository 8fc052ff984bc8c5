/*
 * At application start, passes WebApiConfig.Register to the Web API configuration, then registers
 * global filters, MVC routes, the AutoMapperConfig mappings and the SimpleInjectorConfig
 * components, in that order.
 */
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;
using Garrevan.PO.UI.MVC.App_Start;
using Garrevan.PO.UI.MVC.AutoMapper;

namespace Garrevan.PO.UI.MVC
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
            AutoMapperConfig.RegisterMappings();
            SimpleInjectorConfig.RegisterComponents();
        }
    }
}
