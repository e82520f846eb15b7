/*
 * Requested phone change wrapping a TransactionRequests header, with the same number parts as
 * PhoneNumbers.
 */
namespace CustomerAccess.Model.Transaction
{
    public class ChangePhoneRequest
    {
        public long Id { get; set; }
        public TransactionRequests TransactionRequest { get; set; }
        public long Number { get; set; }
        public int CountryCodeNumber { get; set; }
        public int ProvinceCodeNumber { get; set; }
        public int? InternalNumber { get; set; }
    }
}
