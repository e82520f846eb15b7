/*
 * Checks the client read endpoints against the seeded clients: lookup by Id, filtering, listing
 * all clients, and each client's addresses, mails and phones, which the tests insert themselves.
 * Most of these endpoints answer Not Found with a message, rather than an empty list, when nothing
 * matches.
 */
using System.Linq;
using System.Net;
using Xunit;

namespace CustomerAccess.WebApi.Tests
{
    public class ClientsServiceTests : ApiTest
    {
        [Fact]
        public void ClientAnswersTheClientOrNotFound()
        {
            Assert.Equal("Ana Pérez", (string)Get("ClientsService/Client/1")["Name"]);
            // Client 9 does not exist.
            Assert.Equal("No se encontraron clientes", (string)Get("ClientsService/Client/9", HttpStatusCode.NotFound)["Message"]);
        }

        [Fact]
        public void ClientFilterAppliesEveryGivenFilter()
        {
            // A lone number finds the client owning that policy, and adding document type and
            // number narrows the match. A document type that contradicts the policy's client gives
            // an empty array, not Not Found.
            Assert.Equal(new[] { 1L }, Get("ClientsService/ClientFilter/12345").Select(client => (long)client["Id"]));
            Assert.Equal(new[] { 2L }, Get("ClientsService/ClientFilter/54321/CUIT/30712345678").Select(client => (long)client["Id"]));
            Assert.Empty(Get("ClientsService/ClientFilter/12345/CUIT"));
        }

        [Fact]
        public void AllClientsAnswersEveryClient()
        {
            // Expected in seed order.
            Assert.Equal(new[] { "Ana Pérez", "Acme SA" }, Get("ClientsService/AllClients").Select(client => (string)client["Name"]));
        }

        [Fact]
        public void AddressesAnswersTheClientsAddresses()
        {
            Sql("INSERT INTO Addresses (ClientId, Address, Locality, ZipCode, ProvinceId) VALUES (1, 'Av. Corrientes 1234', 'CABA', '1043', 2)");

            var address = Get("ClientsService/Addresses/1").Single();
            // Only ProvinceId 2 is stored, so the province name in the answer comes from the
            // server's own lookup.
            Assert.Equal("Ciudad Autónoma de Buenos Aires", (string)address["Province"]);
            // Client 2 has no addresses.
            Assert.Equal("No se encontraron direcciones", (string)Get("ClientsService/Addresses/2", HttpStatusCode.NotFound)["Message"]);
        }

        [Fact]
        public void EMailsAnswersTheClientsMails()
        {
            Sql("INSERT INTO EMails (ClientId, Mail) VALUES (1, 'ana@example.com'), (2, 'info@acme.com')");

            Assert.Equal("ana@example.com", (string)Get("ClientsService/EMails/1").Single()["Mail"]);
            // Client 3 does not exist, so only the status is checked.
            Get("ClientsService/EMails/3", HttpStatusCode.NotFound);
        }

        [Fact]
        public void PhoneNumbersAnswersTheClientsPhones()
        {
            Sql("INSERT INTO PhoneNumbers (ClientId, CountryCodeNumber, ProvinceCodeNumber, Number) VALUES (1, 54, 11, 45551234)");

            // The phone number comes back as a JSON number, not a string.
            Assert.Equal(45551234, (long)Get("ClientsService/PhoneNumbers/1").Single()["Number"]);
            Get("ClientsService/PhoneNumbers/2", HttpStatusCode.NotFound);
        }
    }
}
