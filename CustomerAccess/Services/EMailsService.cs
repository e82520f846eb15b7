/*
 * Reads a client's e-mail addresses in Id order, or null when the client has none.
 */
using System.Collections.Generic;
using CustomerAccess.Model.Clients;

namespace CustomerAccess.Services
{
    public class EMailsService
    {
        public List<EMails> GetEMails(string clientId)
        {
            return DataAccess.QueryOrNull<EMails>("SELECT * FROM EMails WHERE ClientId = @p0 ORDER BY Id", clientId);
        }
    }
}
