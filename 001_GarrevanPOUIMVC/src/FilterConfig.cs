/*
 * Adds one global MVC filter, HandleErrorAttribute, so every controller action gets its exception
 * handling.
 */
using System.Web;
using System.Web.Mvc;

namespace Garrevan.PO.UI.MVC
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
