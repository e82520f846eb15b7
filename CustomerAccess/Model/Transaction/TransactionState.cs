/*
 * Request state with a numeric id and a description.
 */
namespace CustomerAccess.Model.Transaction
{
    public class TransactionState
    {
        public int Id { get; set; }
        public string Description { get; set; }
    }
}
