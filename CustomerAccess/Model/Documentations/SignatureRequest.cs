/*
 * Document to be signed for a policy. It holds the type code and description, the destination, the
 * document id and name, the status, the emission, acceptance-deadline and document dates, and who
 * signed online and when. DocumentId is a string, while SaveSignatureOnline in
 * ISignatureRequestService takes long ids.
 */
using System;

namespace CustomerAccess.Model.Documentations
{
    public class SignatureRequest
    {
        public long Id { get; set; }
        public long PolicyId { get; set; }
        public int DocumentType { get; set; }
        public string DocumentTypeDescription { get; set; }
        public string DestinationContent { get; set; }
        public string DocumentId { get; set; }
        public string DocumentName { get; set; }
        public string Status { get; set; }
        public DateTime? EmmissionDate { get; set; }
        public DateTime? AcceptanceDeadline { get; set; }
        public DateTime? DocumentDate { get; set; }
        public string SignatureOnlineUser { get; set; }
        public DateTime? SignatureOnlineDate { get; set; }
    }
}
