/*
 * Transaction carrying address details. Unlike ChangeAddressRequestModel, it holds the province as
 * a name string instead of an id and has no address type.
 */
namespace CustomerAccess.WebApi.Models.Transactions
{
    public class TransactionAddressModel : TransactionModel
    {
        public string ZipCode { get; set; }

        public string Locality { get; set; }

        public string Address { get; set; }

        public int? Floor { get; set; }

        public string Apartment { get; set; }

        public string Province { get; set; }

        public string Country { get; set; }
    }
}
