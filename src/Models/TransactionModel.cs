/*
 * Base shape for the transaction models: number, request date as text, state, policy number and
 * change request type.
 */
namespace CustomerAccess.WebApi.Models
{
    public class TransactionModel
    {
        public long TransactionNumber { get; set; }
        public string RequestDate { get; set; }
        public string State { get; set; }
        public string PolicyNumber { get; set; }
        public int TransactionChangeRequestType { get; set; }

    }
}
