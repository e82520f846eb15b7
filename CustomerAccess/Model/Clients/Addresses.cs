/*
 * Client address row. AddressesService fills Province with the province's name from a join, and
 * leaves it null when the row has no matching province.
 */
namespace CustomerAccess.Model.Clients
{
    public class Addresses
    {
        public long Id { get; set; }
        public long ClientId { get; set; }
        public string Address { get; set; }
        public int? Floor { get; set; }
        public string Apartment { get; set; }
        public string Locality { get; set; }
        public string ZipCode { get; set; }
        public string Province { get; set; }
    }
}
