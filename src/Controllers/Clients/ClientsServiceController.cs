/*
 * Read-only Web API actions under api/ClientsService return a client, a filtered client list, all
 * clients, and one client's addresses, e-mails and phone numbers. Each action creates the service
 * it needs for that call. Every action except ClientFilter turns a null result into 404 with an
 * HttpError message and returns anything else with 200. The actions that take an id also answer
 * 404 when that id is null, before any service is created.
 */
using CustomerAccess.Model.Clients;
using CustomerAccess.Services;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace CustomerAccess.WebApi.Controllers.Clients
{
    [RoutePrefix("api/ClientsService")]
    public class ClientsServiceController : ApiController
    {
        private UsersService _userService;

        public ClientsServiceController()
        {
            _userService = new UsersService();
        }

        [HttpGet, Route("Client/{id=}")]
        public HttpResponseMessage GetClient(string id)
        {
            // A null id counts as a not-found case rather than a bad request, and the message says
            // a parameter was expected.
            if (id == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound, new HttpError("El llamado esperaba un parámetro"));
            }
            else
            {
                var client = new ClientsService().GetClient(id);

                // Only null means not found. Any non-null result, even an empty one, goes back
                // with 200.
                if (client == null)
                {
                    var error = new HttpError("No se encontraron clientes");
                    return Request.CreateResponse(HttpStatusCode.NotFound, error);
                }
                else
                {
                    return Request.CreateResponse(HttpStatusCode.OK, client);
                }
            }


        }

        /// <summary>
        /// The segments are policy, document type, document number and sex, in that order. Each has
        /// a default, so trailing ones can be left off.
        /// </summary>
        [HttpGet, Route("ClientFilter/{PolicyNumber=}/{TypDoc=}/{NumDoc=}/{Sex=}")]
        public HttpResponseMessage GetClientFilter(string PolicyNumber, string TypDoc, string NumDoc, string Sex)
        {
            var client = new ClientsService();

            if (!string.IsNullOrEmpty(PolicyNumber))
            {
                // Unlike the account actions, this pads without parsing: "1234" becomes
                // "000001234", "AB" becomes "0000000AB", and a value of nine or more characters
                // stays as it is.
                PolicyNumber = PolicyNumber.PadLeft(9, '0');
            }

                var ret = client.GetClientFilter(PolicyNumber, TypDoc, NumDoc, Sex);

                // This action always answers 200, even when the filter finds nothing, because it
                // has no null check.
                return Request.CreateResponse(HttpStatusCode.OK, ret);
        }

        [HttpGet, Route("AllClients")]
        public HttpResponseMessage GetAllClients()
        {

            var clients = new ClientsService().GetAllClient();

            // An empty collection is not null, so it is returned with 200 rather than 404.
            if (clients == null)
            {
                var error = new HttpError("No se encontraron clientes");
                return Request.CreateResponse(HttpStatusCode.NotFound, error);
            }
            else
            {
                return Request.CreateResponse(HttpStatusCode.OK, clients);
            }
        }

        [HttpGet, Route("Addresses/{id=}")]
        public HttpResponseMessage GetAddresses(string id)
        {
            // This is the same null-id guard as GetClient, so addresses are never looked up
            // without a key.
            if (id == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound, new HttpError("El llamado esperaba un parámetro"));
            }
            else
            {
                // The addresses are looked up with the same id string the route received.
                var addresses = new AddressesService().GetAddresses(id);

                if (addresses == null)
                {
                    var error = new HttpError("No se encontraron direcciones");
                    return Request.CreateResponse(HttpStatusCode.NotFound, error);
                }
                else
                {
                    return Request.CreateResponse(HttpStatusCode.OK, addresses);
                }
            }


        }

        [HttpGet, Route("EMails/{id=}")]
        public HttpResponseMessage GetEMails(string id)
        {
            if (id == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound, new HttpError("El llamado esperaba un parámetro"));
            }
            else
            {
                var emails = new EMailsService().GetEMails(id);

                // A null list gives 404 with an e-mail-specific message; any other result is
                // returned with 200.
                if (emails == null)
                {
                    var error = new HttpError("No se encontraron correos eletrónicos");
                    return Request.CreateResponse(HttpStatusCode.NotFound, error);
                }
                else
                {
                    return Request.CreateResponse(HttpStatusCode.OK, emails);
                }
            }
        }
        [HttpGet, Route("PhoneNumbers/{id=}")]
        public HttpResponseMessage GetPhoneNumbers(string id)
        {
            if (id == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound, new HttpError("El llamado esperaba un parámetro"));
            }
            else
            {
                // The phone numbers are fetched by the raw id, and null is mapped to 404 as in the
                // other lookups.
                var phoneNumbers = new PhoneNumbersService().GetPhoneNumbers(id);

                if (phoneNumbers == null)
                {
                    var error = new HttpError("No se encontraron teléfonos");
                    return Request.CreateResponse(HttpStatusCode.NotFound, error);
                }
                else
                {
                    return Request.CreateResponse(HttpStatusCode.OK, phoneNumbers);
                }
            }


        }
    }
}
