/*
 * Lists all client forms in Id order, or null when there are none, and fetches one form by id, or
 * null when it is absent.
 */
using System.Collections.Generic;
using CustomerAccess.Model.Documentations;

namespace CustomerAccess.Services
{
    public class FormClientsService
    {
        public List<FormClients> GetFormsClients()
        {
            return DataAccess.QueryOrNull<FormClients>("SELECT * FROM FormClients ORDER BY Id");
        }

        public FormClients GetForm(string id)
        {
            return DataAccess.Single<FormClients>("SELECT * FROM FormClients WHERE Id = @p0", id);
        }
    }
}
