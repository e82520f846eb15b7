/*
 * Covers the policy endpoints. These are the change requests for address, phone and mail, each
 * stored as a transaction request on the policy found through its application id, plus the
 * province and policy lookups and three text reports. Assertions read stored rows directly with
 * Scalar, joining each change row to its TransactionRequests row. Report routes carry JSON arrays,
 * objects and date strings as escaped path segments.
 */
using System;
using System.Linq;
using System.Net;
using Xunit;

namespace CustomerAccess.WebApi.Tests
{
    public class PoliciesServiceTests : ApiTest
    {
        [Fact]
        public void ChangeAddressRequestStoresTheRequestForThePolicyOfTheApplication()
        {
            var body = new { IdApplication = "A-100", IdAddressType = 1, IdProvince = 6, Address = "San Martín 50", Floor = 3, Locality = "Córdoba", ZipCode = "5000" };

            var result = Post("PoliciesService/ChangeAddressRequest", body);

            Assert.True((bool)result["Success"]);
            // The concatenated row reads type 1, state 1, policy 1 (from application A-100),
            // today's date, then the posted address, floor and province. RequestNumber is the
            // ChangeAddressRequests Id, not the transaction request's Id.
            Assert.Equal("1|1|1|" + DateTime.Today.ToString("yyyy-MM-dd") + "|San Martín 50|3|6", Scalar(
                @"SELECT r.TransactionTypeId || '|' || r.TransactionStateId || '|' || r.PolicyId || '|' || date(r.RequestDate) || '|' || c.Address || '|' || c.Floor || '|' || c.ProvinceId
                  FROM ChangeAddressRequests c JOIN TransactionRequests r ON r.Id = c.TransactionRequestId WHERE c.Id = " + (long)result["Data"]["RequestNumber"]));
        }

        [Fact]
        public void ChangeAddressRequestRefusesMissingDataAndUnknownApplications()
        {
            // Only the application and an invalid province are sent, so the answer is still 200
            // but carries four validation errors with codes 1, 3, 4 and 5.
            var errors = Post("PoliciesService/ChangeAddressRequest", new { IdApplication = "A-100", IdProvince = -1 })["Errors"];
            Assert.Equal(new[] { 1, 3, 4, 5 }, errors.Select(error => (int)error["Code"]));

            // An unknown application answers Not Found.
            Assert.Equal(HttpStatusCode.NotFound, Send(System.Net.Http.HttpMethod.Post, "PoliciesService/ChangeAddressRequest",
                new { IdApplication = "X-1", IdProvince = 1, Address = "Calle 1", Locality = "La Plata", ZipCode = "1900" }).StatusCode);
            // Neither the invalid call nor the unknown-application call stored a transaction
            // request.
            Assert.Equal(0L, Scalar("SELECT count(*) FROM TransactionRequests"));
        }

        [Fact]
        public void ChangePhoneRequestStoresThePhoneAndWantsAnInternalForType3()
        {
            var phone = new { IdApplication = "A-200", IdPhoneType = 3, Number = 43210000, CountryCodeNumber = 54, ProvinceCodeNumber = 351 };
            // Phone type 3 sent without InternalNumber is refused with a single error.
            Assert.Equal("Debe ingresar un número de interno", (string)Post("PoliciesService/ChangePhoneRequest", phone)["Errors"].Single()["Description"]);

            var result = Post("PoliciesService/ChangePhoneRequest", new { phone.IdApplication, phone.IdPhoneType, phone.Number, phone.CountryCodeNumber, phone.ProvinceCodeNumber, InternalNumber = 12 });

            Assert.True((bool)result["Success"]);
            // Application A-200 resolves to policy 2; the row also holds transaction type 3 and
            // the number and internal number as sent.
            Assert.Equal("2|3|43210000|12", Scalar("SELECT r.PolicyId || '|' || r.TransactionTypeId || '|' || c.Number || '|' || c.InternalNumber FROM ChangePhoneRequests c JOIN TransactionRequests r ON r.Id = c.TransactionRequestId"));
        }

        [Fact]
        public void ChangeMailRequestMailsATokenThatValidatesOnce()
        {
            // A malformed address and a confirmation that differs from it give codes 2 and 4.
            Assert.Equal(new[] { 2, 4 }, Post("PoliciesService/ChangeMailRequest", new { IdApplication = "A-100", Email = "ana@", EmailConfirm = "otra@example.com" })["Errors"].Select(error => (int)error["Code"]));

            var result = Post("PoliciesService/ChangeMailRequest", new { IdApplication = "A-100", Email = "ana@example.com", EmailConfirm = "ana@example.com" });

            Assert.True((bool)result["Success"]);
            // The request is stored unconfirmed with a token, and the mail has to carry that
            // token.
            string token = (string)Scalar("SELECT Token FROM ChangeMailRequests WHERE Confirm = 0 AND Mail = 'ana@example.com'");
            Assert.Contains("To: ana@example.com", SentMail());
            Assert.Contains(token, SentMail());
            // Mail change requests are recorded as transaction type 7, dated today.
            Assert.Equal("7|" + DateTime.Today.ToString("yyyy-MM-dd"), Scalar("SELECT TransactionTypeId || '|' || date(RequestDate) FROM TransactionRequests"));

            Assert.True((bool)Get("PoliciesService/ValidateMail/" + token)["Success"]);
            // A token validates only once: the second use, like an unknown token, answers Success
            // false with status 200.
            Assert.False((bool)Get("PoliciesService/ValidateMail/" + token)["Success"]);
            Assert.False((bool)Get("PoliciesService/ValidateMail/desconocido")["Success"]);
        }

        [Fact]
        public void GetProvincesAnswersArgentinasProvinces()
        {
            var provinces = Get("PoliciesService/GetProvinces");

            // All 24 provinces are returned.
            Assert.Equal(24, provinces.Count());
            Assert.Contains("Tucumán", provinces.Select(province => (string)province["Name"]));
        }

        [Fact]
        public void AllPoliciesAnswersEveryPolicy()
        {
            Assert.Equal(new[] { "000012345", "000054321" }, Get("PoliciesService/AllPolicies").Select(policy => (string)policy["PolicyNumber"]));
        }

        [Fact]
        public void StatusPoliciesAnswersTheClientsPoliciesInThatStatus()
        {
            // Client 1 has only a Vigente policy, so asking for Anulada gives Not Found.
            Assert.Equal("A-100", (string)Get("PoliciesService/StatusPolicies/Vigente/1").Single()["ApplicationId"]);
            Get("PoliciesService/StatusPolicies/Anulada/1", HttpStatusCode.NotFound);
        }

        [Fact]
        public void PaymentsReportListsThePaymentsInTheSpan()
        {
            // The span below includes both of its end dates, so 1000.5 and 250 count. The 999
            // payment falls the day after the end, and the 70 payment belongs to policy 2.
            Sql("INSERT INTO Payments (PolicyId, PaymentDate, Amount) VALUES (1, '2026-01-10', 1000.5), (1, '2026-03-31', 250), (1, '2026-04-01', 999), (2, '2026-02-01', 70)");

            // The list also holds an empty and an unknown policy number, which do not stop the
            // report. The dates travel as quoted JSON strings, and the last segment is the user.
            string text = ReportText(Get("PoliciesService/PaymentsReport/" + Uri.EscapeDataString("[\"000012345\",\"\",\"999999999\"]") + "/%222026-01-10%22/%222026-03-31%22/ana"));

            // Dates are written day first, and amounts use dots for thousands and a comma for
            // decimals; 1000.5 + 250 gives the total 1.250,50.
            Assert.Contains("10/01/2026  $ 1.000,50", text);
            Assert.Contains("Total: $ 1.250,50", text);
            Assert.DoesNotContain("999,00", text);
            Assert.DoesNotContain("000054321", text);
            // When no listed policy exists, the report answers Not Found with a message.
            Assert.Equal("No se pudo generar el reporte", (string)Get("PoliciesService/PaymentsReport/%5B%22999999999%22%5D/%222026-01-01%22/%222026-12-31%22/ana", HttpStatusCode.NotFound)["Message"]);
        }

        [Fact]
        public void CoveragesCertificateReportListsEachPolicysCoverages()
        {
            Sql("INSERT INTO Coverages (PolicyId, Description, InsuredAmount) VALUES (1, 'Responsabilidad civil', 2000000), (2, 'Incendio', 5000)");

            var report = Get("PoliciesService/CoveragesCertificateReport/" + Uri.EscapeDataString("[\"000012345\",\"000054321\"]") + "/ana");

            Assert.Equal("CertificadoDeCoberturas.txt", (string)report["Name"]);
            // Each policy heading shows its status and validity span, with that policy's coverages
            // on the following lines, indented two spaces.
            Assert.Contains("Póliza 000012345 (Vigente), vigencia del 01/01/2026 al 31/12/2026" + Environment.NewLine + "  Responsabilidad civil: suma asegurada $ 2.000.000,00", ReportText(report));
            Assert.Contains("Incendio: suma asegurada $ 5.000,00", ReportText(report));
        }

        [Fact]
        public void NonRepetitionClauseReportNamesEachBusiness()
        {
            // Businesses are sent as an escaped JSON object mapping each tax number to a name.
            string businesses = Uri.EscapeDataString("{\"30500000007\":\"Constructora Sur SA\"}");

            string text = ReportText(Get("PoliciesService/NonRepetitionClauseReport/%5B%22000054321%22%5D/" + businesses + "/ana"));

            Assert.Contains("Póliza 000054321", text);
            Assert.Contains("Constructora Sur SA (CUIT 30500000007)", text);
            // An empty policy list answers Not Found.
            Get("PoliciesService/NonRepetitionClauseReport/%5B%5D/" + businesses + "/ana", HttpStatusCode.NotFound);
        }
    }
}
