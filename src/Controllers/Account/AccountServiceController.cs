/*
 * Web API actions under api/AccountService check whether supplied client data can get an account,
 * look up users, and create users. Each action creates a new ClientsService or UsersService for
 * the call and wraps its result in an HTTP response, so the actions share no state. Before a
 * policy reaches a service, it is padded to nine digits. In both POST actions, a Sex value
 * starting with "CO" in any case becomes "Compañía". Only the two POST actions carry
 * BasicAuthentication.
 */
using CustomerAccess.Model.Account;
using CustomerAccess.Model.Clients;
using CustomerAccess.Services;
using CustomerAccess.WebApi.Filters;
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace CustomerAccess.WebApi.Controllers.Account
{
    [RoutePrefix("api/AccountService")]
    public class AccountServiceController : ApiController
    {

        /// <summary>
        /// The trailing "=" in each segment gives it a default, so shorter URLs still match this
        /// route.
        /// </summary>
        [HttpGet, Route("AccountValidate/{typedoc=}/{numdoc=}/{sex=}/{policy=}/{user=}")]
        public HttpResponseMessage GetAccountValidate(string typedoc, string numdoc, string sex, string policy, string user)
        {
            // For example, "1234" becomes "000001234". A value that fails TryParse, such as null
            // or "AB12", is passed on unchanged.
            if (long.TryParse(policy, out long policyNumber))
            {
                policy = policyNumber.ToString("D9");
            }

            eStatusCreate status = new ClientsService().GetClientValidate(typedoc, numdoc, sex, policy, user);
            // The status enum is returned with 200 whatever its value, and the caller interprets
            // it.
            return Request.CreateResponse(HttpStatusCode.OK, status);

        }
        [HttpGet, Route("User/{id=}")]
        public HttpResponseMessage GetUser(string id)
        {
            Users user = new UsersService().GetUser(id);
            // There is no null check here, so a missing user still comes back with 200.
            return Request.CreateResponse(HttpStatusCode.OK, user);

        }
        [HttpGet, Route("UserByClient/{DocType=}/{DocNumber=}/{Sex=}")]
        public HttpResponseMessage GetUserByClient(string DocType, string DocNumber, string Sex)
        {
            Users user = new UsersService().GetUserByClient(DocType,DocNumber,Sex);
            return Request.CreateResponse(HttpStatusCode.OK, user);

        }

        [HttpPost, Route("CreateUser")]
        [BasicAuthentication]
        public HttpResponseMessage PostCreateUser(Users userform)
        {

            // This rejects the body when model binding or validation attributes on Users failed,
            // before any normalization runs.
            if (!ModelState.IsValid)
            {
                return Request.CreateResponse(HttpStatusCode.BadRequest, ModelState);
            }
            else
            {
                try
                {
                    if (!string.IsNullOrEmpty(userform.Policy))
                    {
                        // Convert.ToInt64 throws on non-numeric or overflowing text. The catch
                        // below turns that into a 400 with the generic message, unlike the
                        // validate actions, which keep an unparsable policy as sent.
                        userform.Policy = Convert.ToInt64(userform.Policy).ToString("D9");
                    }

                    if (userform.Sex != null && userform.Sex.ToUpper().StartsWith("CO")) //Como se califica al cliente
                    userform.Sex = "Compañía";

                    new UsersService().InsertUser(userform);

                    // The caller gets the normalized object back, including the padded Policy and
                    // the rewritten Sex.
                    return Request.CreateResponse(HttpStatusCode.OK,userform);
                }
                catch (Exception ex)
                {
                    // The full exception is logged through Elmah for the current request, while
                    // the client only sees the generic message.
                    Elmah.ErrorSignal.FromCurrentContext().Raise(ex);
                    return Request.CreateResponse(HttpStatusCode.BadRequest, new HttpError("No se pudo crear el usuario."));
                }
            }
        }

        [HttpPost, Route("AccountValidate")]
        [BasicAuthentication]
        public HttpResponseMessage AccountValidate(Users userform)
        {
            if (long.TryParse(userform.Policy, out long policyNumber))
            {
                userform.Policy = policyNumber.ToString("D9");
            }

            // This default is what the caller gets when DocType is null, because the service is
            // then never called. It is also the answer for any status not listed in the switch.
            ResultValidate response = new ResultValidate("500", "Los datos ingresados no corresponden a un cliente válido.");

            if (userform.DocType != null)
            {
                if (userform.Sex != null && userform.Sex.ToUpper().StartsWith("CO")) //Como se califica al cliente
                    userform.Sex = "Compañía";

                // Each status maps to a code/message pair carried in the body: InvalidPolicy gives
                // "501", and Created gives "200".
                switch (new ClientsService().ValidateClientInfo(userform.DocType, userform.DocNumber, userform.Sex, userform.Policy, userform.User, userform.BirthDate))
                                    {
                                        case eStatusCreate.InvalidData:
                                            response = new ResultValidate("500", "Los datos ingresados no corresponden a un cliente válido.");
                                            break;
                                        case eStatusCreate.InvalidPolicy:
                                            response = new ResultValidate("501", "La póliza ingresada es inválida o no corresponde al cliente");
                                            break;
                                        case eStatusCreate.InvalidUserName:
                                            response = new ResultValidate("502", "El nombre de usuario no está disponible en el sistema.");
                                            break;
                                        case eStatusCreate.AlreadyExists:
                                            response = new ResultValidate("503", "Los datos ingresados ya tienen un usuario asignado.");
                                            break;
                                        case eStatusCreate.Created:
                                            response = new ResultValidate("200", "OK");
                                            break;
                                    }
            }
            // The HTTP status is 200 even for the 500–503 codes, so callers must read the code
            // inside ResultValidate.
            return Request.CreateResponse(HttpStatusCode.OK, response);
        }
    }

}
