/*
 * Reads clients and decides whether a new user account may be created for one. GetClient,
 * GetAllClient and GetClientFilter read through DataAccess. Both validation entry points first
 * find the client by document type, number and sex, then pass it to Validate, which runs one fixed
 * sequence of checks.
 */
using System;
using System.Collections.Generic;
using CustomerAccess.Interfaces.Service;
using CustomerAccess.Model.Clients;

namespace CustomerAccess.Services
{
    public class ClientsService : IClientsService
    {
        public Clients GetClient(string id)
        {
            return DataAccess.Single<Clients>("SELECT * FROM Clients WHERE Id = @p0", id);
        }

        public List<Clients> GetAllClient()
        {
            return DataAccess.QueryOrNull<Clients>("SELECT * FROM Clients ORDER BY Id");
        }

        /// <summary>Los clientes que cumplen cada filtro dado; los vacíos no filtran.</summary>
        public List<Clients> GetClientFilter(string policyNumber, string docType, string docNumber, string sex)
        {
            // A null or empty filter matches everything. The left join keeps clients without
            // policies, and DISTINCT merges the rows of a client who has several policies. Returns
            // an empty list, not null, when none match.
            return DataAccess.Query<Clients>(
                "SELECT DISTINCT c.* FROM Clients c LEFT JOIN Policies p ON p.ClientId = c.Id " +
                "WHERE (ifnull(@p0, '') = '' OR p.PolicyNumber = @p0) AND (ifnull(@p1, '') = '' OR c.DocType = @p1) " +
                "AND (ifnull(@p2, '') = '' OR c.DocNumber = @p2) AND (ifnull(@p3, '') = '' OR c.Sex = @p3) ORDER BY c.Id",
                policyNumber, docType, docNumber, sex);
        }

        public eStatusCreate GetClientValidate(string docType, string docNumber, string sex, string policy, string user)
        {
            return Validate(FindClient(docType, docNumber, sex), policy, user);
        }

        public eStatusCreate ValidateClientInfo(string docType, string docNumber, string sex, string policy, string user, DateTime? birthDate)
        {
            Clients client = FindClient(docType, docNumber, sex);
            // A birth date that differs by day is treated like a missing client and gives
            // InvalidData; two null dates count as equal.
            return Validate(client != null && client.BirthDate?.Date == birthDate?.Date ? client : null, policy, user);
        }

        private Clients FindClient(string docType, string docNumber, string sex)
        {
            return DataAccess.Single<Clients>("SELECT * FROM Clients WHERE DocType = @p0 AND DocNumber = @p1 AND Sex = @p2", docType, docNumber, sex);
        }

        private eStatusCreate Validate(Clients client, string policy, string user)
        {
            UsersService users = new UsersService();
            if (client == null)
            {
                return eStatusCreate.InvalidData;
            }
            // Skipped for an empty policy. An unknown number yields a null ClientId, which never
            // equals client.Id, so it also gives InvalidPolicy.
            if (!string.IsNullOrEmpty(policy) && new PoliciesService().GetPolicy(policy)?.ClientId != client.Id)
            {
                return eStatusCreate.InvalidPolicy;
            }
            if (users.GetUser(user) != null)
            {
                return eStatusCreate.InvalidUserName;
            }
            if (users.GetUserByClient(client.DocType, client.DocNumber, client.Sex) != null)
            {
                return eStatusCreate.AlreadyExists;
            }
            return eStatusCreate.Created;
        }
    }
}
