/*
 * Response shape for one document awaiting signature, filled by GetDocumentsPendingSignature. The
 * three date fields carry short-date strings in server culture, or an empty string when the source
 * date is missing.
 */
using System;

namespace CustomerAccess.WebApi.Models
{
    public class DocumentPendingSignatureModel
    {
        public long Id { get; set; }
        public int DocumentType { get; set; }
        public String DestinedTo { get; set; }
        public String DocumentTypeDescription { get; set; }
        public String DocumentId { get; set; }
        public string DocumentName { get; set; }
        public string IssueDate { get; set; }
        public string State { get; set; }
        public string AcceptanceDeadline { get; set; }
        public string DocumentDate { get; set; }
    }
}
