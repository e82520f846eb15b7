/*
 * Global Web API exception filter that reports each unhandled action exception to Elmah. It sets
 * no response, so the framework's default error reply still follows.
 */
using System;
using System.Net.Http;
using System.Web.Http.Filters;

namespace CustomerAccess.WebApi.Filters
{
    public class ExceptionHandlingFilter : ExceptionFilterAttribute
    {
        public override void OnException(HttpActionExecutedContext actionExecutedContext)
        {
            if (actionExecutedContext.Exception != null)
            {
                Elmah.ErrorSignal.FromCurrentContext().Raise(actionExecutedContext.Exception);
            }
        }
    }
}
