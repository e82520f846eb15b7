/*
 * Covers listing policies and building two text reports from policy numbers for a user.
 * PoliciesService returns null collections for empty results, and a null report when none of the
 * numbers exists. Its GetPolicy and GetPolicyByApplication sit outside this contract.
 */
using System.Collections.Generic;
using CustomerAccess.Model.Reports;

namespace CustomerAccess.Interfaces.Service
{
    public interface IPoliciesService
    {
        ICollection<CustomerAccess.Model.Policies.Policies> GetPolicyAll();
        ICollection<CustomerAccess.Model.Policies.Policies> GetStatusPolicies(string status, string clientId);
        Report GenerateCoveragesCertificateReport(List<string> policyNumbers, string user);
        Report GenerateNonRepetitionClauseReport(List<string> policyNumbers, Dictionary<string, string> businesses, string user);
    }
}
