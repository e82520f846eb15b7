/*
 * Checks that the transaction types come back as a JSON object keyed by Id, seven in all, with key
 * 7 naming the mail change.
 */
using Xunit;

namespace CustomerAccess.WebApi.Tests
{
    public class TransactionServiceTests : ApiTest
    {
        [Fact]
        public void GetTransactionTypesAnswersTheShippedTypes()
        {
            var types = Get("TransactionService/GetTransactionTypes");

            Assert.Equal("Cambio de mail", (string)types["7"]);
            Assert.Equal(7, ((Newtonsoft.Json.Linq.JObject)types).Count);
        }
    }
}
