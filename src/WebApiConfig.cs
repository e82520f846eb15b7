/*
 * Configures Web API to reply in indented JSON with ISO 8601 dates. It enables attribute routes
 * such as the controllers' Route and RoutePrefix declarations, and adds the Elmah-logging
 * exception filter globally.
 */
using System.Net.Http.Headers;
using System.Web.Http;
using CustomerAccess.WebApi.Filters;
using Newtonsoft.Json;

namespace CustomerAccess.WebApi
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // With the XML formatter gone, a client asking for XML still receives JSON.
            config.Formatters.Remove(config.Formatters.XmlFormatter);
            config.Formatters.JsonFormatter.SupportedMediaTypes.Add(new MediaTypeHeaderValue("application/json"));
            config.Formatters.JsonFormatter.SerializerSettings.Formatting = Formatting.Indented;
            config.Formatters.JsonFormatter.SerializerSettings.DateFormatHandling = DateFormatHandling.IsoDateFormat;

            // Rutas de API web
            config.MapHttpAttributeRoutes();
            // Registered globally, so it covers exceptions from every Web API action, including
            // ones with no local catch.
            config.Filters.Add(new ExceptionHandlingFilter());
        }
    }
}
