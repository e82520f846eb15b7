/*
 * Request type with a numeric id and description; ITransactionTypeService returns them all.
 */
namespace CustomerAccess.Model.Transaction
{
    public class TransactionType
    {
        public int Id { get; set; }
        public string Description { get; set; }
    }
}
