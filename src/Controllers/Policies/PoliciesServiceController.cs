/*
 * Exposes HTTP endpoints under api/PoliciesService for several jobs: recording customer requests
 * to change address, mail or phone; listing provinces and policies; confirming a mail change by
 * token; and producing payment, coverage certificate and non-repetition clause reports. Each
 * change request follows the same path. A private validator collects ErrorModel entries, and if
 * there are any the result is returned with status 200, so callers must check Errors. Otherwise an
 * entity is built around a new TransactionRequests linked to the policy by application id and
 * inserted through its service, and the new id comes back as RequestNumber. Every action creates
 * its own service objects per call.
 */
using CustomerAccess.Interfaces.Service;
using CustomerAccess.Model.Clients;
using CustomerAccess.Model.Common;
using CustomerAccess.Services;
using CustomerAccess.WebApi.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.ComponentModel.DataAnnotations;
using CustomerAccess.Model.Transaction;
using CustomerAccess.Model.Policies;
using CustomerAccess.Model.Reports;
using System.Collections;
using CustomerAccess.Interfaces;

namespace CustomerAccess.WebApi.Controllers.Policies
{
    using TransactionRequests = CustomerAccess.Model.Transaction.TransactionRequests;

    [RoutePrefix("api/PoliciesService")]
    public class PoliciesServiceController : ApiController
    {
        private UsersService _userService;

        /// <summary>
        /// Se inicializa el _service
        /// </summary>
        public PoliciesServiceController()
        {
            _userService = new UsersService();
        }

        #region Solicitud de cambio de domicilio 
        [HttpPost]
        [Route("ChangeAddressRequest")]
        public HttpResponseMessage ChangeAddressRequest(ChangeAddressRequestModel model)
        {
            // Validation, entity building and the insert all sit inside this try, so any
            // exception, including one from InsertEntity, becomes a 404 with a fixed text body.
            try
            {
                ResultModel<ChangeAddressRequestModel> result = new ResultModel<ChangeAddressRequestModel>();
                // Validation runs before anything is built, so a non-empty Errors list means
                // nothing was inserted.
                result.Errors = ValidChangeAddressRequestData(model);
                if(result.Errors.Any()){
                    // The client gets status 200 with Errors filled and Success left at its
                    // default value, so it must look at Errors rather than the status code.
                    return Request.CreateResponse(HttpStatusCode.OK, result);
                }
              
                // The transaction type comes from the client's IdAddressType, the state is fixed
                // at 1, and RequestDate is today's date with no time part. The policy is
                // identified only by ApplicationId. Apartment and Floor are copied without any
                // validation.
                ChangeAddressRequest entity = new ChangeAddressRequest()
                {
                    Address = model.Address,
                    Apartment = model.Apartment,
                    Floor = model.Floor,
                    Locality = model.Locality,
                    ZipCode = model.ZipCode,
                    TransactionRequest = new TransactionRequests()
                    {
                        TransactionType = new TransactionType() 
                        {
                            Id = model.IdAddressType
                        },
                        TransactionState = new TransactionState()
                        {
                            Id = 1
                        },
                        RequestDate = DateTime.Today,
                        Policy = new CustomerAccess.Model.Policies.Policies() {
                            ApplicationId = model.IdApplication
                        }
                    },
                    Province = new Province() { 
                        Id = model.IdProvince,
                        Country = new Country(){
                            Id = 9 //Id de pais Argentina Siempre
                        }
                    }
                };

                // InsertEntity returns the stored entity, and its Id is what the client receives
                // as the request number.
                ChangeAddressRequest entityInserted = new ChangeAddressRequestService().InsertEntity(entity);
                // Only RequestNumber is sent back; none of the address fields from the request are
                // echoed.
                result.Data = new ChangeAddressRequestModel(){ RequestNumber = entityInserted.Id };
                result.Success = true;

                return Request.CreateResponse(HttpStatusCode.OK, result);
            }
            catch (Exception)
            {
                // The body is a plain string, so it is serialized as a JSON string rather than as
                // an object with status and data fields.
                return Request.CreateResponse(HttpStatusCode.NotFound, "{ status = NotFound, data = dirección no encontrada }");
            }
        }

        /// <summary>
        /// Every rule is checked independently, so all failures are reported together; for example,
        /// an empty Address and an empty ZipCode yield codes 1 and 4. A province id of -1 marks
        /// "none chosen", and any other value, including 0, passes.
        /// </summary>
        private IList<ErrorModel> ValidChangeAddressRequestData(ChangeAddressRequestModel model)
        {
            IList<ErrorModel> result = new List<ErrorModel>();
            if (string.IsNullOrEmpty(model.Address))
            {
                result.Add(new ErrorModel()
                {
                    Code = 1,
                    Description = "Debe ingresar la calle"
                });
            }
            if (string.IsNullOrEmpty(model.Locality))
            {
                result.Add(new ErrorModel()
                {
                    Code = 3,
                    Description = "Debe ingresar la localidad"
                });
            }
            if (string.IsNullOrEmpty(model.ZipCode))
            {
                result.Add(new ErrorModel()
                {
                    Code = 4,
                    Description = "Debe ingresar el código postal"
                });
            }
            if (model.IdProvince == -1)
            {
                result.Add(new ErrorModel()
                {
                    Code = 5,
                    Description = "Debe ingresar una provincia"
                });
            }
            return result;

        }
        #endregion

        #region Obtener provincias
        [HttpGet]
        [Route("GetProvinces")]
        public HttpResponseMessage GetProvinces()
        {
            // Select is deferred, so the projection runs when Any checks for items and again when
            // the response is serialized.
            IEnumerable<ProvinceModel> provinces =
                new ProvinceService().GetAllProvinces().Select(x =>
                    new ProvinceModel()
                    {
                        Id = x.Id,
                        Name = x.Name
                    });

            
            // A Select result is never null, so in practice only an empty province list triggers
            // this 404 instead of an empty array.
            if (provinces == null || !provinces.Any())
            {
                return Request.CreateResponse(HttpStatusCode.NotFound, "{ status = NotFound, data = Provincias no encontradas }");
            }

            return Request.CreateResponse(HttpStatusCode.OK, provinces);
        }
        #endregion

        #region Solicitud de cambio de mail
        [HttpPost]
        [Route("ChangeMailRequest")]
        public HttpResponseMessage ChangeMailRequest(ChangeMailRequestModel model)
        {
            try
            {
                ResultModel<ChangeMailRequestModel> result = new ResultModel<ChangeMailRequestModel>();
                result.Errors = ValidChangeMailRequestData(model);
                // As with address changes, validation errors return status 200 and nothing is
                // inserted.
                if (result.Errors.Any())
                {
                    return Request.CreateResponse(HttpStatusCode.OK, result);
                }

                // The request is stored with Confirm set to false, so it starts unconfirmed. The
                // transaction state is 1, and the policy is linked only by ApplicationId.
                ChangeMailRequest entity = new ChangeMailRequest()
                {
                    Confirm = false,
                    Mail = model.Email,
                    TransactionRequest = new TransactionRequests()
                    {
                        TransactionType = new TransactionType()
                        {
                            Id = 7//Solicitud de cambio de mail
                        },
                        TransactionState = new TransactionState()
                        {
                            Id = 1
                        },
                        RequestDate = DateTime.Today,
                        Policy = new CustomerAccess.Model.Policies.Policies()
                        {
                            ApplicationId = model.IdApplication
                        }
                    }
                };

                // The stored entity's Id becomes the RequestNumber returned to the client.
                ChangeMailRequest entityInserted = new ChangeMailRequestService().InsertEntity(entity);
                result.Data = new ChangeMailRequestModel() { RequestNumber = entityInserted.Id };
                result.Success = true;

                return Request.CreateResponse(HttpStatusCode.OK, result);
            }
            catch (Exception)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound, "{ status = NotFound, data = dirección no encontrada }");
            }
        }

        /// <summary>
        /// The else-if gives the main mail at most one error: code 1 if it is empty, otherwise code
        /// 2 if the format is invalid. The confirmation is only checked for presence. The mismatch
        /// check (code 4) runs only when both values are present, and it compares exactly, so two
        /// mails that differ only in letter case still fail. For example, an empty mail with a
        /// filled confirmation yields code 1 alone.
        /// </summary>
        private IList<ErrorModel> ValidChangeMailRequestData(ChangeMailRequestModel model)
        {
            EmailAddressAttribute emailChecker = new EmailAddressAttribute();
            IList<ErrorModel> result = new List<ErrorModel>();
            if (string.IsNullOrEmpty(model.Email))
            {
                result.Add(new ErrorModel()
                {
                    Code = 1,
                    Description = "Debe ingresar el mail"
                });
            }else if(!emailChecker.IsValid(model.Email))
            {
                result.Add(new ErrorModel()
                {
                    Code = 2,
                    Description = "Debe ingresar un mail valido"
                });
            }
            if (string.IsNullOrEmpty(model.EmailConfirm))
            {
                result.Add(new ErrorModel()
                {
                    Code = 3,
                    Description = "Debe ingresar el mail de confirmación"
                });
            }
            if (!string.IsNullOrEmpty(model.Email) && !string.IsNullOrEmpty(model.EmailConfirm) && !model.Email.Equals(model.EmailConfirm))
            {
                result.Add(new ErrorModel()
                {
                    Code = 4,
                    Description = "Las direcciones de correo ingresadas no son iguales"
                });
            }
            return result;
        }
        #endregion

        #region Validar Mail de cambio de mail
        [HttpGet]
        [Route("ValidateMail/{token=}")]
        public HttpResponseMessage ValidateMail(string token)
        {
            try
            {
                // Errors is never filled here; only Success carries the outcome.
                ResultModel<object> result = new ResultModel<object>();
               
                IChangeMailRequestService changeMailService = new ChangeMailRequestService();
                // Success is whatever the service reports for the token. A rejected token still
                // returns status 200 with Success false, and only an exception produces the 404.
                result.Success = changeMailService.ValidateMail(token);
                return Request.CreateResponse(HttpStatusCode.OK, result);
            }
            catch (Exception)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound, "{ status = NotFound, data = no fue posible validar el Email }");
            }
        }

        #endregion

        #region Solicitud de cambio de telefono
        [HttpPost]
        [Route("ChangePhoneRequest")]
        public HttpResponseMessage ChangePhoneRequest(ChangePhoneRequestModel model)
        {
            try
            {
                ResultModel<ChangePhoneRequestModel> result = new ResultModel<ChangePhoneRequestModel>();
                result.Errors = ValidChangePhoneRequestData(model);
                if (result.Errors.Any())
                {
                    return Request.CreateResponse(HttpStatusCode.OK, result);
                }

                // The transaction type comes from IdPhoneType. InternalNumber is copied as it is
                // and may be null for phone types other than 3.
                ChangePhoneRequest entity = new ChangePhoneRequest()
                {
                    Number = model.Number,
                    CountryCodeNumber = model.CountryCodeNumber,
                    ProvinceCodeNumber = model.ProvinceCodeNumber,
                    InternalNumber = model.InternalNumber,
                    TransactionRequest = new TransactionRequests()
                    {
                        TransactionType = new TransactionType()
                        {
                            Id = model.IdPhoneType//Solicitud de cambio de telefono
                        },
                        TransactionState = new TransactionState()
                        {
                            Id = 1
                        },
                        RequestDate = DateTime.Today,
                        Policy = new CustomerAccess.Model.Policies.Policies()
                        {
                            ApplicationId = model.IdApplication
                        }
                    }
                };

                // The stored entity's Id becomes the RequestNumber returned to the client.
                ChangePhoneRequest entityInserted = new ChangePhoneRequestService().InsertEntity(entity);
                result.Data = new ChangePhoneRequestModel() { RequestNumber = entityInserted.Id };
                result.Success = true;

                return Request.CreateResponse(HttpStatusCode.OK, result);
            }
            catch (Exception)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound, "{ status = NotFound, data = dirección no encontrada }");
            }
        }

        /// <summary>
        /// Numeric fields equal to 0 count as not entered. Every error here uses code 1, so clients
        /// can only tell them apart by Description. When IdPhoneType is 3, a non-null
        /// InternalNumber is also required.
        /// </summary>
        private IList<ErrorModel> ValidChangePhoneRequestData(ChangePhoneRequestModel model)
        {
            IList<ErrorModel> result = new List<ErrorModel>();
            if (model.Number == 0)
            {
                result.Add(new ErrorModel()
                {
                    Code = 1,
                    Description = "Debe ingresar un número teléfonico"
                });
            }
            if (model.CountryCodeNumber == 0)
            {
                result.Add(new ErrorModel()
                {
                    Code = 1,
                    Description = "Debe ingresar un código de país"
                });
            }
            if (model.ProvinceCodeNumber == 0)
            {
                result.Add(new ErrorModel()
                {
                    Code = 1,
                    Description = "Debe ingresar un código de provincia"
                });
            }
            if (model.IdPhoneType == 3)
            {
                if (model.InternalNumber == null)
                {
                    result.Add(new ErrorModel()
                    {
                        Code = 1,
                        Description = "Debe ingresar un número de interno"
                    });
                }
            }
            return result;
        }
        #endregion

        #region Obtener todas las polizas
        /// <summary>
        /// Obtener todas las polizas
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("AllPolicies")]
        public HttpResponseMessage GetAllPolicies()
        {
            IPoliciesService policyService = new PoliciesService();
            ICollection<CustomerAccess.Model.Policies.Policies> policies = policyService.GetPolicyAll();
                
            // Only a null collection gives 404; an empty collection is returned as an empty array
            // with status 200.
            if (policies == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound, "{ status = NotFound, data = pólizas no encontradas }");
            }
            return Request.CreateResponse(HttpStatusCode.OK, policies);
        }
        #endregion

        #region Obtener polizas por estado
        /// <summary>
        /// Obtener polizas por estado x idCliente
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("StatusPolicies/{status=}/{clientid=}")]
        public HttpResponseMessage GetStatusPolicies(string status, string clientid)
        {

            // Either route value being null stops the call with 404 before the service is queried.
            if (status == null || clientid == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound, new HttpError("El llamado esperaba un parámetro"));
            }
            IPoliciesService policyService = new PoliciesService();
            ICollection<CustomerAccess.Model.Policies.Policies> policies = policyService.GetStatusPolicies(status, clientid);

            // As with all policies, only a null result gives 404, and an empty collection returns
            // 200.
            if (policies == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound, "{ status = NotFound, data = pólizas no encontradas }");
            }
            return Request.CreateResponse(HttpStatusCode.OK, policies);
        }
        #endregion

        #region Reportes
        [HttpGet]
        [Route("PaymentsReport/{jsonPolicyIds=}/{startDate=}/{endDate=}/{user=}")]
        public HttpResponseMessage GetPaymentsReport(string jsonPolicyIds, string startDate, string endDate, string user)
        {
            // jsonPolicyIds is a JSON array carried in a URL segment, and blank entries are
            // dropped; for example, ["A","","B"] becomes A and B. There is no try block, so
            // malformed JSON throws out of the action.
            List<string> policyIds = JsonConvert.DeserializeObject<List<string>>(jsonPolicyIds).Where(pid => (!string.IsNullOrEmpty(pid))).ToList();
            // Each date must be a JSON-encoded string with its quotes, because it is parsed by
            // JsonConvert rather than by route binding.
            DateTime startDeserialized = JsonConvert.DeserializeObject<DateTime>(startDate);
            DateTime endDeserialized = JsonConvert.DeserializeObject<DateTime>(endDate);


            IPaymentsService paymentService = new PaymentsService();
            Report report = paymentService.GenerateReport(policyIds, startDeserialized, endDeserialized, user);


            // A null report from the service is the only failure signal; it turns into a 404
            // carrying an HttpError.
            if (report != null)
            {
                return Request.CreateResponse(HttpStatusCode.OK, report);
            }

            HttpError err = new HttpError("No se pudo generar el reporte");
            return Request.CreateResponse(HttpStatusCode.NotFound, err);
        }

        [HttpGet]
        [Route("CoveragesCertificateReport/{jsonPolicyIds=}/{user=}")]
        public HttpResponseMessage GetCoveragesCertificateReport(string jsonPolicyIds, string user)
        {
            // Same policy id parsing as the payments report: a JSON array with blank ids removed.
            List<string> policyIds = JsonConvert.DeserializeObject<List<string>>(jsonPolicyIds).Where(pid => (!string.IsNullOrEmpty(pid))).ToList();
         
            IPoliciesService policyService = new PoliciesService();
            Report report = policyService.GenerateCoveragesCertificateReport(policyIds, user);


            if (report != null)
            {
                return Request.CreateResponse(HttpStatusCode.OK, report);
            }

            HttpError err = new HttpError("No se pudo generar el reporte");
            return Request.CreateResponse(HttpStatusCode.NotFound, err);
        }

        [HttpGet]
        [Route("NonRepetitionClauseReport/{jsonPolicyIds=}/{jsonBussiness=}/{user=}")]
        public HttpResponseMessage GetNonRepetitionClauseReport(string jsonPolicyIds, string jsonBussiness, string user)
        {
            List<string> policyIds = JsonConvert.DeserializeObject<List<string>>(jsonPolicyIds).Where(pid => (!string.IsNullOrEmpty(pid))).ToList();
            // jsonBussiness must be a JSON object whose values are all strings; it is passed to
            // the service as a dictionary.
            var jsonBussinessDeserialized = JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonBussiness);

            IPoliciesService policyService = new PoliciesService();
            // A null report gives 404 with an HttpError, as in the other reports.
            Report report = policyService.GenerateNonRepetitionClauseReport(policyIds, jsonBussinessDeserialized, user);


            if (report != null)
            {
                return Request.CreateResponse(HttpStatusCode.OK, report);
            }

            HttpError err = new HttpError("No se pudo generar el reporte");
            return Request.CreateResponse(HttpStatusCode.NotFound, err);
        }

        #endregion

    }
}
