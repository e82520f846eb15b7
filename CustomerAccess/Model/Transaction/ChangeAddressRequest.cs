/*
 * Requested address change wrapping a TransactionRequests header. On insert only Province.Id is
 * stored, and a null Province stores no province.
 */
using CustomerAccess.Model.Common;

namespace CustomerAccess.Model.Transaction
{
    public class ChangeAddressRequest
    {
        public long Id { get; set; }
        public TransactionRequests TransactionRequest { get; set; }
        public string Address { get; set; }
        public string Apartment { get; set; }
        public int? Floor { get; set; }
        public string Locality { get; set; }
        public string ZipCode { get; set; }
        public Province Province { get; set; }
    }
}
