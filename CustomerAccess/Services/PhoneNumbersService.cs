using System.Collections.Generic;
using CustomerAccess.Model.Clients;

namespace CustomerAccess.Services
{
    public class PhoneNumbersService
    {
        public List<PhoneNumbers> GetPhoneNumbers(string clientId)
        {
            return DataAccess.QueryOrNull<PhoneNumbers>("SELECT * FROM PhoneNumbers WHERE ClientId = @p0 ORDER BY Id", clientId);
        }
    }
}
