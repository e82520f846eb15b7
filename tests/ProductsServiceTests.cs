/*
 * Checks that the movement history endpoint filters on policy number, cover and transaction type
 * together. Of three seeded movements only one matches all three, and a policy with no movements
 * answers Not Found with a message.
 */
using System.Linq;
using System.Net;
using Xunit;

namespace CustomerAccess.WebApi.Tests
{
    public class ProductsServiceTests : ApiTest
    {
        [Fact]
        public void MovementHistoryAnswersTheMovementsOfThatCoverAndType()
        {
            Sql(@"INSERT INTO MovementHistory (PolicyNumber, Cover, TransactionType, MovementDate, Description, Amount) VALUES
                    ('000012345', 1, 2, '2026-01-10', 'Aporte', 1500.25), ('000012345', 1, 3, '2026-01-11', 'Rescate', 200), ('000012345', 2, 2, '2026-01-12', 'Aporte', 90)");

            var movement = Get("ProductsService/MovementHistory/000012345/1/2").Single();

            // The amount comes back with its decimals intact as a decimal.
            Assert.Equal(1500.25m, (decimal)movement["Amount"]);
            Assert.Equal("No se encontraron movimientos", (string)Get("ProductsService/MovementHistory/000054321/1/2", HttpStatusCode.NotFound)["Message"]);
        }
    }
}
