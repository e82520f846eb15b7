/*
 * Covers signature requests: listing them by policy, recording an online signature of several
 * documents for a user and policy with a long result, and finding a user's policies pending
 * signature.
 */
using System.Collections.Generic;
using CustomerAccess.Model.Documentations;

namespace CustomerAccess.Interfaces.Service
{
    public interface ISignatureRequestService
    {
        ICollection<SignatureRequest> GetSignatureRequestsByPolicy(string policyNumber);
        long SaveSignatureOnline(List<long> documentIds, string user, string policyNumber);
        ICollection<CustomerAccess.Model.Policies.Policies> GetPoliciesPendingSignatureByUser(long userId);
    }
}
