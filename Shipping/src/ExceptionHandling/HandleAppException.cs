using System;
using System.Web;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace Shipping.ExceptionHandling
{
    /// <summary>
    /// HTTP module that logs any unhandled request error through the "GlobalExceptionLogger" policy
    /// and then shows the shared error page.
    /// </summary>
    class HandleAppException : IHttpModule
    {
        public void Dispose()
        {
            // Nothing to dispose; 
        }

        public void Init(HttpApplication context)
        {
            // Subscribes once per HttpApplication instance, so every pooled instance gets its own
            // handler.
            context.Error  += new EventHandler(this.OnUnhandledException);
        }

        protected virtual void OnUnhandledException(object sender, EventArgs e)
        {
            // Exception and transfer if applicable 
            HttpApplication app = (HttpApplication) sender;
            // Look for the last error which occurred 
            // (may be generic -- not indicative of where the problem occurred) 
            Exception raisedException = app.Server.GetLastError().GetBaseException();

            // Logging comes before the transfer because Server.Transfer ends the current request
            // and no code after it would run.
            ExceptionPolicy.HandleException(raisedException, "GlobalExceptionLogger");

            HttpContext.Current.Server.Transfer("~/Errors/ErrorPage.aspx");
        }

    }
}
