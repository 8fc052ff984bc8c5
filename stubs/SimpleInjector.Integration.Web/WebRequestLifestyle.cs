// Stand-in for SimpleInjector.Integration.Web, which is not served here: a scoped lifestyle whose
// scope lives in the current HttpContext for one web request and is disposed when the request ends.
using System;
using System.Web;

namespace SimpleInjector.Integration.Web
{
    public sealed class WebRequestLifestyle : ScopedLifestyle
    {
        private static readonly object ScopeKey = new object();

        public WebRequestLifestyle() : base("Web Request")
        {
        }

        protected override Func<Scope> CreateCurrentScopeProvider(Container container)
        {
            return () => GetCurrentScopeCore(container);
        }

        protected override Scope GetCurrentScopeCore(Container container)
        {
            var context = HttpContext.Current;
            if (context == null) return null;
            var scope = (Scope)context.Items[ScopeKey];
            if (scope == null)
            {
                context.Items[ScopeKey] = scope = new Scope(container);
                var aplicacao = context.ApplicationInstance;
                EventHandler fim = null;
                fim = (s, e) => { aplicacao.EndRequest -= fim; scope.Dispose(); };
                aplicacao.EndRequest += fim;
            }
            return scope;
        }
    }
}
