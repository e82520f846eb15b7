/*
 * Transaction carrying the phone number parts of a phone change. InternalNumber stays null when no
 * extension is given.
 */
using System.ComponentModel.DataAnnotations;

namespace CustomerAccess.WebApi.Models.Transactions
{
    public class TransactionPhoneModel : TransactionModel
    {
        public long Number { get; set; }
        public int CountryCodeNumber { get; set; }
        public int ProvinceCodeNumber { get; set; }
        public int? InternalNumber { get; set; }

    }
}
