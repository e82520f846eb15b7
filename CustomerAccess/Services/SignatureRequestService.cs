/*
 * Reads and updates signature requests through DataAccess. It lists a policy's pending requests,
 * signs a chosen subset online, and finds the policies of a user's client that still have pending
 * requests. SaveSignatureOnline builds on GetSignatureRequestsByPolicy, so a request can be signed
 * only if it is pending and belongs to the given policy number. Every successful signing also
 * records one transaction request for that policy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerAccess.Interfaces.Service;
using CustomerAccess.Model.Documentations;
using CustomerAccess.Model.Policies;
using CustomerAccess.Model.Transaction;

namespace CustomerAccess.Services
{
    public class SignatureRequestService : ISignatureRequestService
    {
        /// <summary>
        /// Status text of a request awaiting signature; both queries filter on it, so it has to
        /// match the stored value exactly.
        /// </summary>
        private const string Pending = "Pendiente";
        private const string SignedOnline = "Firmado online";
        /// <summary>
        /// Transaction type id given to the transaction request recorded when documents are signed
        /// online.
        /// </summary>
        private const int SignatureOnlineType = 8;

        /// <summary>
        /// Joins through Policies so the match is on the policy number rather than the policy Id,
        /// and keeps only Pending rows ordered by Id.
        /// </summary>
        public ICollection<SignatureRequest> GetSignatureRequestsByPolicy(string policyNumber)
        {
            return DataAccess.Query<SignatureRequest>(
                "SELECT s.* FROM SignatureRequests s JOIN Policies p ON p.Id = s.PolicyId WHERE p.PolicyNumber = @p0 AND s.Status = @p1 ORDER BY s.Id",
                policyNumber, Pending);
        }

        /// <summary>Firma online los documentos pendientes de la póliza entre documentIds y devuelve el número de la solicitud registrada.</summary>
        public long SaveSignatureOnline(List<long> documentIds, string user, string policyNumber)
        {
            // The intersection drops any requested Id that is already signed or belongs to another
            // policy; for example, pending {1, 2} and requested {1, 4} leave {1}.
            List<long> pending = GetSignatureRequestsByPolicy(policyNumber).Select(document => document.Id).Intersect(documentIds).ToList();
            // Throwing here, before any insert, means a request with nothing left to sign records
            // no transaction request and changes no rows.
            if (!pending.Any())
            {
                throw new InvalidOperationException("Ninguno de los documentos está pendiente de firma en la póliza " + policyNumber);
            }
            // The transaction request is inserted before the status updates, with state id 1 and
            // today's date; its Id is the value the method returns.
            long requestId = DataAccess.InsertTransactionRequest(new TransactionRequests
            {
                TransactionType = new TransactionType { Id = SignatureOnlineType },
                TransactionState = new TransactionState { Id = 1 },
                RequestDate = DateTime.Today,
                Policy = new PoliciesService().GetPolicy(policyNumber)
            });
            // Each remaining Id gets its own update, stamping the signing user and the current
            // time.
            foreach (long id in pending)
            {
                DataAccess.Execute("UPDATE SignatureRequests SET Status = @p0, SignatureOnlineUser = @p1, SignatureOnlineDate = @p2 WHERE Id = @p3",
                    SignedOnline, user, DateTime.Now, id);
            }
            return requestId;
        }

        /// <summary>Las pólizas del cliente del usuario que tienen documentos pendientes de firma.</summary>
        public ICollection<Policies> GetPoliciesPendingSignatureByUser(long userId)
        {
            return DataAccess.Query<Policies>(
                "SELECT DISTINCT p.* FROM Users u JOIN Clients c ON c.DocType = u.DocType AND c.DocNumber = u.DocNumber AND c.Sex = u.Sex " +
                "JOIN Policies p ON p.ClientId = c.Id JOIN SignatureRequests s ON s.PolicyId = p.Id AND s.Status = @p1 " +
                "WHERE u.Id = @p0 ORDER BY p.PolicyNumber", userId, Pending);
        }
    }
}
