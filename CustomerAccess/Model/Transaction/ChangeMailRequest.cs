/*
 * Requested e-mail change. Token is generated on insert, and ValidateMail later sets the stored
 * Confirm for that token.
 */
namespace CustomerAccess.Model.Transaction
{
    public class ChangeMailRequest
    {
        public long Id { get; set; }
        public TransactionRequests TransactionRequest { get; set; }
        public bool Confirm { get; set; }
        public string Mail { get; set; }
        public string Token { get; set; }
    }
}
