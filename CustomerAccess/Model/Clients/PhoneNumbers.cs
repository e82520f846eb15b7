/*
 * Phone number row for a client: country code, province code, number, and an optional internal
 * number.
 */
namespace CustomerAccess.Model.Clients
{
    public class PhoneNumbers
    {
        public long Id { get; set; }
        public long ClientId { get; set; }
        public int CountryCodeNumber { get; set; }
        public int ProvinceCodeNumber { get; set; }
        public long Number { get; set; }
        public int? InternalNumber { get; set; }
    }
}
