/*
 * Exposes the transaction type catalogue under api/TransactionService as a map from id to
 * description. The constructor builds the concrete request, user, policy and transaction type
 * services that the controller holds.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using CustomerAccess.Interfaces;
using CustomerAccess.Interfaces.Service;
using CustomerAccess.Model.Account;
using CustomerAccess.Services;
using CustomerAccess.Model.Transaction;
using System.Collections.Generic;
using CustomerAccess.WebApi.Models.Transactions;

namespace CustomerAccess.WebApi.Controllers.TransactionRequests
{
    [RoutePrefix("api/TransactionService")]
    public class TransactionServiceController : ApiController
    {
        private readonly UsersService _userService;
        private readonly IChangeAddressRequestService _changeAddressRequestService;
        private readonly IChangePhoneRequestService _changePhoneRequestService;
        private readonly IChangeMailRequestService _changeMailRequestService;
        private readonly ISignatureRequestService _signatureRequestService;
        private readonly IPoliciesService _policiesService;
        private readonly ITransactionTypeService _transactionTypeService;

        /// <summary>
        /// Instantiates each concrete service directly, so every controller instance works against
        /// these classes and not against injected ones.
        /// </summary>
        public TransactionServiceController()
        {
            _userService = new UsersService();
            _changeAddressRequestService = new ChangeAddressRequestService();
            _changePhoneRequestService = new ChangePhoneRequestService();
            _changeMailRequestService = new ChangeMailRequestService();
            _signatureRequestService = new SignatureRequestService();
            _policiesService = new PoliciesService();
            _transactionTypeService = new TransactionTypeService();
        }

        [HttpGet]
        [Route("GetTransactionTypes")]
        public HttpResponseMessage GetTransactionTypes()
        {
            IDictionary<int, string> list = new Dictionary<int, string>();

            var transactionTypes = _transactionTypeService.GetAll().ToList();
            foreach (var transactionType in transactionTypes)
            {
                // Dictionary.Add throws on a repeated Id. No local catch exists here, so the
                // exception reaches the global ExceptionHandlingFilter, which logs it to Elmah.
                list.Add(transactionType.Id, transactionType.Description);
            }

            // An empty catalogue returns 404 whose body is a plain string, not an HttpError.
            if (list == null || !list.Any())
            {
                return Request.CreateResponse(HttpStatusCode.NotFound,
                    "{ status = NotFound, data = Tipos de transacción no encontradas }");
            }
            // Json.NET writes the int keys as property names, for example id 3 with description X
            // becomes {"3": "X"}.
            return Request.CreateResponse(HttpStatusCode.OK,list);
        }
    }
}
