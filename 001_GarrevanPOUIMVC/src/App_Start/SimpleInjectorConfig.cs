/*
 * Builds a Simple Injector container and has Bootstraper register the application's services into
 * it. It then installs the container as the MVC dependency resolver, so controllers such as the
 * ones below get their constructor arguments from it.
 */
using System;
using System.Collections.Generic;
using IoC;
using SimpleInjector;
using SimpleInjector.Integration.Web;
using System.Web;
using SimpleInjector.Lifestyles;
using System.Web.Http;
using System.Web.Mvc;


namespace Garrevan.PO.UI.MVC.App_Start
{
    public class SimpleInjectorConfig
    {

        public static void RegisterComponents()
        {
            var container = new Container();

            // Scoped services live in a thread scope when one is active, and otherwise in the
            // current web request.
            container.Options.DefaultScopedLifestyle = Lifestyle.CreateHybrid(
                new ThreadScopedLifestyle(),
                new WebRequestLifestyle()
            );

            Bootstraper.Register(container);

            IServiceProvider provider = container;
            // To resolve several services of a type, the resolver asks the container for
            // IEnumerable of that type and returns an empty array when the result is null.
            DependencyResolver.SetResolver(provider.GetService, t => (IEnumerable<object>)provider.GetService(typeof(IEnumerable<>).MakeGenericType(t)) ?? new object[0]);
        }
    }
}
