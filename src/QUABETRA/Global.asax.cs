/*
 * Registers a default route at startup, then gives each request a synchronization context that
 * holds that request's HttpContext. Awaited continuations reach Post, which queues them on the
 * thread pool. Send then puts the context and HttpContext.Current back on that thread before
 * running the callback.
 */
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace QUABETRA
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            // A bare "/" resolves to Home/Index; id may be left out.
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Home", action = "Index", id = UrlParameter.Optional });
        }

        // Mono has no ASP.NET synchronization context: this one keeps the request's HttpContext across awaits.
        protected void Application_BeginRequest()
        {
            SynchronizationContext.SetSynchronizationContext(new RequestContext { Context = Context });
        }

        private class RequestContext : SynchronizationContext
        {
            public HttpContext Context;

            public override void Send(SendOrPostCallback callback, object state)
            {
                // Reinstalling this context lets any awaits inside the callback capture it again,
                // so later continuations keep the request.
                SetSynchronizationContext(this);
                HttpContext.Current = Context;
                callback(state);
            }

            public override void Post(SendOrPostCallback callback, object state)
            {
                // Each continuation runs on a pool thread but goes through Send, so it sees the
                // request's HttpContext.
                ThreadPool.QueueUserWorkItem(_ => Send(callback, state));
            }
        }
    }
}
