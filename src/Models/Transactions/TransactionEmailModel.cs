/*
 * Transaction carrying the email address of an email change.
 */
namespace CustomerAccess.WebApi.Models.Transactions
{
    public class TransactionEmailModel : TransactionModel
    {
        public string Email { get; set; }
    }
}
