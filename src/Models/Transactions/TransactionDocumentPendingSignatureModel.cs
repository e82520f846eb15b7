/*
 * Transaction whose payload is the list of documents awaiting signature under it.
 */
using System.Collections.Generic;

namespace CustomerAccess.WebApi.Models.Transactions
{
    public class TransactionDocumentPendingSignatureModel : TransactionModel
    {
        public IList<TransactionDocumentPendingSignatureItemModel> Documents { get; set; }
    }
}
