/*
 * Serves signature workflow endpoints under api/SigningOfDocumentsService: listing a policy's
 * documents awaiting signature, recording an online signature for a set of documents, and listing
 * a user's policies awaiting signature. Each action creates its own SignatureRequestService, and
 * UsersService where needed, on every call. The two read actions answer 404 with an HttpError when
 * their parameter is missing and 200 with data otherwise. They log exceptions to Elmah and then
 * return 500. The signing action always answers 200 and reports the outcome through
 * ResultModel.Success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Results;
using CustomerAccess.Interfaces.Service;
using CustomerAccess.Model.Account;
using CustomerAccess.Model.Documentations;
using CustomerAccess.Services;
using CustomerAccess.WebApi.Models;

namespace CustomerAccess.WebApi.Controllers.SigningOfDocuments
{
    [RoutePrefix("api/SigningOfDocumentsService")]
    public class SigningOfDocumentsServiceController : ApiController
    {


        /// <summary>
        /// The empty default in the route template lets the URL leave out policyNumber, so the
        /// action gets no value and returns the 404 below.
        /// </summary>
        [HttpGet]
        [Route("GetDocumentsPendingSignature/{policyNumber=}")]
        public HttpResponseMessage GetDocumentsPendingSignature(string policyNumber)
        {
            try
            {

                if (string.IsNullOrEmpty(policyNumber))
                {
                    return Request.CreateResponse(HttpStatusCode.NotFound,
                        new HttpError("El llamado esperaba un parámetro"));
                }

                ISignatureRequestService signatureRequestService =
                    new SignatureRequestService();

                // Null DocumentId and DocumentName become empty strings. Each nullable date
                // becomes ToShortDateString in the server's current culture, or an empty string
                // when missing, so those fields are never null in the response.
                List<DocumentPendingSignatureModel> response =
                    signatureRequestService.GetSignatureRequestsByPolicy(policyNumber).Select(
                        x => new DocumentPendingSignatureModel
                        {
                            Id = x.Id,
                            DocumentType = x.DocumentType,
                            DestinedTo = x.DestinationContent,
                            DocumentId = string.IsNullOrEmpty(x.DocumentId) ? string.Empty : x.DocumentId,
                            State = x.Status,
                            DocumentName = string.IsNullOrEmpty(x.DocumentName) ? string.Empty : x.DocumentName,
                            DocumentTypeDescription = x.DocumentTypeDescription,
                            IssueDate = x.EmmissionDate != null ? x.EmmissionDate.Value.ToShortDateString() : "",
                            AcceptanceDeadline = x.AcceptanceDeadline != null ? x.AcceptanceDeadline.Value.ToShortDateString() : "",
                            DocumentDate = x.DocumentDate != null ? x.DocumentDate.Value.ToShortDateString() : ""

                        }).ToList();

                return response == null ? Request.CreateResponse(HttpStatusCode.NotFound,
                          new HttpError("Error al obtener los documentos.")) :
                    Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception ex)
            {
                // The full exception goes to Elmah, while the client receives only a fixed message
                // with status 500.
                Elmah.ErrorSignal.FromCurrentContext().Raise(ex);
                return Request.CreateResponse(HttpStatusCode.InternalServerError, new HttpError("Error al obtener los documentos."));
            }
        }


        [HttpPost]
        [Route("SignatureOnline")]
        public HttpResponseMessage SignatureOnline(SignatureOnlineModel model)
        {
            // Created before the try so that the catch can still return it with Success set to
            // false.
            var result = new ResultModel<long>();

            try
            {
                ISignatureRequestService signatureRequestService =
                    new SignatureRequestService();

                result.Data = signatureRequestService.SaveSignatureOnline(model.DocumentIds, model.User, model.PolicyNumber);
                result.Success = true;
                return Request.CreateResponse(HttpStatusCode.OK, result);
            }
            catch (Exception)
            {
                // Any exception here, including a null model body failing at model.DocumentIds, is
                // not logged and still answers 200. Callers must read Success, and Errors stays
                // the empty list created by the constructor.
                result.Success = false;
                return Request.CreateResponse(HttpStatusCode.OK, result);
            }
        }

        [HttpGet]
        [Route("GetPoliciesPendingSignatureByUser/{userName=}")]
        public HttpResponseMessage GetPoliciesPendingSignatureByUser(string userName)
        {
            try
            {
                // Only null is rejected here; an empty name still goes on to GetUser.
                if (userName == null)
                {
                    return Request.CreateResponse(HttpStatusCode.NotFound,
                        new HttpError("El llamado esperaba un parámetro"));
                }

                ISignatureRequestService signatureRequestService =
                    new SignatureRequestService();

                IUsersService userService = new UsersService();

                // If no user is returned, reading user.Id throws, and the catch turns that into a
                // 500.
                Users user = userService.GetUser(userName);

                // Obtengo las polizas pendientes de firma del usuario.
                var response = signatureRequestService.GetPoliciesPendingSignatureByUser(user.Id);

                return response == null ? Request.CreateResponse(HttpStatusCode.NotFound,
                   new HttpError("Error al obtener las pólizas.")) :
                   Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception ex)
            {
                Elmah.ErrorSignal.FromCurrentContext().Raise(ex);
                return Request.CreateResponse(HttpStatusCode.InternalServerError, new HttpError("Error al intentar obtener la documentación pendiente de firma."));
            }

        }

    }
}
