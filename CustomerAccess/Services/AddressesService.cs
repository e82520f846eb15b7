/*
 * Reads a client's addresses in Id order, or null when the client has none. The query aliases the
 * province name as Province so the name-matching mapper fills that string property.
 */
using System.Collections.Generic;
using CustomerAccess.Model.Clients;

namespace CustomerAccess.Services
{
    public class AddressesService
    {
        public List<Addresses> GetAddresses(string clientId)
        {
            return DataAccess.QueryOrNull<Addresses>(
                "SELECT a.Id, a.ClientId, a.Address, a.Floor, a.Apartment, a.Locality, a.ZipCode, p.Name AS Province " +
                "FROM Addresses a LEFT JOIN Provinces p ON p.Id = a.ProvinceId WHERE a.ClientId = @p0 ORDER BY a.Id", clientId);
        }
    }
}
