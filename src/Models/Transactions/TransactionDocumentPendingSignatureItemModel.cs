/*
 * One document within a pending-signature transaction. It records, separately for online and
 * in-person signing, the status, date and user as strings, plus the document's type, name,
 * destination and policy status.
 */
namespace CustomerAccess.WebApi.Models.Transactions
{
    public class TransactionDocumentPendingSignatureItemModel
    {
        public int DocumentType { get; set; }

        public string DocumentName { get; set; }

        public string DestinationContent { get; set; }

        public string SignatureOnlineStatus { get; set; }

        public string SignatureOnlineDate { get; set; }

        public string SignatureOnlineUser { get; set; }

        public string SignatureInPersonStatus { get; set; }

        public string SignatureInPersonDate { get; set; }

        public string SignatureInPersonUser { get; set; }

        public string PolicyStatus { get; set; }

    }
}
