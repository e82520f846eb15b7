/*
 * Exercises the signing endpoints over four seeded signature requests: two pending and one signed
 * on policy 2, and one pending on policy 1. The tests check how pending documents are mapped, that
 * online signing changes only the named policy's pending requests and records a transaction
 * request, and the messages answered when a query fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Xunit;

namespace CustomerAccess.WebApi.Tests
{
    public class SigningOfDocumentsServiceTests : ApiTest
    {
        public SigningOfDocumentsServiceTests()
        {
            Sql(@"INSERT INTO SignatureRequests (Id, PolicyId, DocumentType, DocumentTypeDescription, DestinationContent, DocumentId, DocumentName, Status, EmmissionDate, AcceptanceDeadline) VALUES
                    (1, 2, 1, 'Endoso', 'Tomador', 'E-1', 'endoso.pdf', 'Pendiente', '2026-02-01', '2026-03-01'),
                    (2, 2, 2, 'Póliza', 'Tomador', NULL, NULL, 'Pendiente', NULL, NULL),
                    (3, 2, 1, 'Endoso', 'Tomador', 'E-0', 'viejo.pdf', 'Firmado online', NULL, NULL),
                    (4, 1, 1, 'Endoso', 'Asegurado', 'E-9', 'otro.pdf', 'Pendiente', NULL, NULL)");
        }

        [Fact]
        public void GetDocumentsPendingSignatureMapsThePolicysPendingDocuments()
        {
            var documents = Get("SigningOfDocumentsService/GetDocumentsPendingSignature/000054321");

            // Request 3 is already signed and request 4 is on policy 1, so only 1 and 2 are
            // pending for this policy.
            Assert.Equal(new[] { 1L, 2L }, documents.Select(document => (long)document["Id"]));
            Assert.Equal(new DateTime(2026, 2, 1).ToShortDateString(), (string)documents[0]["IssueDate"]);
            Assert.Equal("Tomador", (string)documents[0]["DestinedTo"]);
            // Request 2's null document fields come back as empty strings.
            Assert.Equal(new[] { "", "", "" }, new[] { "DocumentId", "DocumentName", "IssueDate" }.Select(field => (string)documents[1][field]));

            // Renaming the table makes the query fail, which the endpoint answers with 500 and a
            // fixed message.
            Sql("ALTER TABLE SignatureRequests RENAME TO SignatureRequestsAside");
            Assert.Equal("Error al obtener los documentos.", (string)Get("SigningOfDocumentsService/GetDocumentsPendingSignature/000054321", HttpStatusCode.InternalServerError)["Message"]);
        }

        [Fact]
        public void SignatureOnlineSignsOnlyThePolicysPendingDocuments()
        {
            // Request 3 is already signed and request 4 is on policy 1, so nothing is left to sign
            // and the call answers Success false.
            var refused = Post("SigningOfDocumentsService/SignatureOnline", new { DocumentIds = new List<long> { 3, 4 }, User = "acme", PolicyNumber = "000054321" });
            Assert.False((bool)refused["Success"]);

            var result = Post("SigningOfDocumentsService/SignatureOnline", new { DocumentIds = new List<long> { 1, 4 }, User = "acme", PolicyNumber = "000054321" });

            Assert.True((bool)result["Success"]);
            // Data holds the transaction request Id, which carries type 8 and policy 2.
            Assert.Equal("8|2", Scalar("SELECT TransactionTypeId || '|' || PolicyId FROM TransactionRequests WHERE Id = " + (long)result["Data"]));
            // Only request 1 changes, taking the user's name; request 4 stays pending even though
            // it was asked for.
            Assert.Equal("1:Firmado online:acme,2:Pendiente:,3:Firmado online:,4:Pendiente:", Scalar("SELECT group_concat(Id || ':' || Status || ':' || ifnull(SignatureOnlineUser, ''), ',') FROM SignatureRequests"));
            Assert.Equal(new[] { 2L }, Get("SigningOfDocumentsService/GetDocumentsPendingSignature/000054321").Select(document => (long)document["Id"]));
        }

        [Fact]
        public void GetPoliciesPendingSignatureByUserAnswersTheUsersPolicies()
        {
            Assert.Equal("000054321", (string)Get("SigningOfDocumentsService/GetPoliciesPendingSignatureByUser/acme").Single()["PolicyNumber"]);
            // An unknown user name answers 500 with a message rather than an empty list.
            Assert.Equal("Error al intentar obtener la documentación pendiente de firma.", (string)Get("SigningOfDocumentsService/GetPoliciesPendingSignatureByUser/nadie", HttpStatusCode.InternalServerError)["Message"]);
        }
    }
}
