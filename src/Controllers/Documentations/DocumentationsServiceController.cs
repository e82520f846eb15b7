/*
 * Web API actions under api/DocumentService serve client forms, FAQs, a client's communication
 * letters, their notification count, and document groups. Each action creates its service for that
 * call, turns a null result into 404 with an HttpError, and returns anything else with 200. The
 * notification count is the one action that signals not found with int.MinValue instead of null.
 * Downloaded passes a numeric id to SetDocumentLetterDownloaded and returns whatever that call
 * yields.
 */
using CustomerAccess.Model.Documentations;
using CustomerAccess.Services;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace CustomerAccess.WebApi.Controllers.Documentations
{
    [RoutePrefix("api/DocumentService")]
    public class DocumentationsServiceController : ApiController
    {

        [HttpGet, Route("FormsClients")]
        public HttpResponseMessage GetFormsClients()
        {

            // All forms are returned in one call; only null, not an empty set, produces the 404.
            var forms = new FormClientsService().GetFormsClients();

            if (forms == null)
            {
                var error = new HttpError("No se encontraron fomularios");
                return Request.CreateResponse(HttpStatusCode.NotFound, error);
            }
            else
            {
                return Request.CreateResponse(HttpStatusCode.OK, forms);
            }
        }
        [HttpGet, Route("Form/{id=}")]
        public HttpResponseMessage GetForm(string id)
        {
            // A null id returns 404 early, so GetForm is only called with a value.
            if (id == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound, new HttpError("El llamado esperaba un parámetro"));
            }
            var forms = new FormClientsService().GetForm(id);
            if (forms == null)
            {
                var error = new HttpError("No se encontraron fomularios");
                return Request.CreateResponse(HttpStatusCode.NotFound, error);
            }
            else
            {
                return Request.CreateResponse(HttpStatusCode.OK, forms);
            }
        }

        [HttpGet, Route("Faqs")]
        public HttpResponseMessage GetFaqs()
        {
            // Only null from GetFaqs gives 404; any other result is returned with 200.
            var faqs = new FaqsService().GetFaqs();
            if (faqs == null)
            {
                var error = new HttpError("No se encontraron preguntas frecuentes");
                return Request.CreateResponse(HttpStatusCode.NotFound, error);
            }
            else
            {
                return Request.CreateResponse(HttpStatusCode.OK, faqs);
            }
        }
        [HttpGet, Route("Communications")]
        public HttpResponseMessage GetCommunications(string clientid)
        {

            var communications = new DocumentLetterService().GetDocumentLetterAll(clientid);
            if (communications == null)
            {
                var error = new HttpError("No se encontraron preguntas frecuentes");
                return Request.CreateResponse(HttpStatusCode.NotFound, error);
            }
            else
            {
                return Request.CreateResponse(HttpStatusCode.OK, communications);
            }
        }

        [HttpGet, Route("Downloaded/{id=}")]
        public HttpResponseMessage SetDocumentLetterDownloaded(int id)
        {

            // The result of SetDocumentLetterDownloaded is checked for null just like a lookup,
            // and a non-null value is returned with 200.
            var communication = new DocumentLetterService().SetDocumentLetterDownloaded(id);
            if (communication == null)
            {
                var error = new HttpError("No se encontraron preguntas frecuentes");
                return Request.CreateResponse(HttpStatusCode.NotFound, error);
            }
            else
            {
                return Request.CreateResponse(HttpStatusCode.OK, communication);
            }
        }

        [HttpGet, Route("CommunicationNotif/{clientid=}")]
        public HttpResponseMessage GetCommunicationNotif(string clientid)
        {

            var communicationsCount = new DocumentLetterService().GetDocumentLetterNotif(clientid);
            // int.MinValue is the not-found signal. Every other value, including 0, is sent back
            // as the count with 200.
            if (communicationsCount == int.MinValue)
            {
                var error = new HttpError("No se encontraron preguntas frecuentes");
                return Request.CreateResponse(HttpStatusCode.NotFound, error);
            }
            else
            {
                return Request.CreateResponse(HttpStatusCode.OK, communicationsCount);
            }
        }

        [HttpGet, Route("Groups")]
        public HttpResponseMessage GetGroups()
        {
            // The result of GetGroupDocAll follows the same rule: null gives 404, and anything
            // else gives 200.
            var communications = new GroupsDocService().GetGroupDocAll();
            if (communications == null)
            {
                var error = new HttpError("No se encontraron registros");
                return Request.CreateResponse(HttpStatusCode.NotFound, error);
            }
            else
            {
                return Request.CreateResponse(HttpStatusCode.OK, communications);
            }
        }
    }
}
