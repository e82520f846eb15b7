/*
 * Exercises the account endpoints through ApiTest's in-memory server and seeded data. It covers
 * the AccountValidate rules, both by route and by posted body, user creation behind Basic
 * credentials, and the two user lookups.
 */
using System;
using System.Net;
using CustomerAccess.Model.Clients;
using Xunit;

namespace CustomerAccess.WebApi.Tests
{
    public class AccountServiceTests : ApiTest
    {
        /// <summary>
        /// Each row changes one segment of the route (document type, number, sex, policy, user
        /// name) from the valid case of the seeded person client, so each expected status isolates
        /// one rule. The last row uses the seeded company, which already has a user.
        /// </summary>
        [Theory]
        [InlineData("DNI/20123456/F/12345/ana", eStatusCreate.Created)]
        [InlineData("DNI/20999999/F/12345/ana", eStatusCreate.InvalidData)]
        [InlineData("DNI/20123456/F/54321/ana", eStatusCreate.InvalidPolicy)]
        [InlineData("DNI/20123456/F/12345/acme", eStatusCreate.InvalidUserName)]
        [InlineData("CUIT/30712345678/Compa%C3%B1%C3%ADa/54321/nuevo", eStatusCreate.AlreadyExists)]
        public void AccountValidateAppliesEachRule(string path, eStatusCreate expected)
        {
            // The response body is compared as an integer against the enum value.
            Assert.Equal((int)expected, (int)Get("AccountService/AccountValidate/" + path));
        }

        /// <summary>
        /// A person's birth date must equal the seeded one to get code 200, and a day off gives
        /// 500. The company client has no stored birth date and gets 503.
        /// </summary>
        [Theory]
        [InlineData("DNI", "20123456", "F", "1980-05-01", "200")]
        [InlineData("DNI", "20123456", "F", "1980-05-02", "500")]
        [InlineData("CUIT", "30712345678", "COMPANIA", null, "503")]
        public void PostAccountValidateChecksTheBirthDateAndNamesCompanies(string docType, string docNumber, string sex, string birthDate, string code)
        {
            var body = new { DocType = docType, DocNumber = docNumber, Sex = sex, Policy = "", User = "nuevo", BirthDate = birthDate };

            Assert.Equal(code, (string)Post("AccountService/AccountValidate", body, Credentials)["Code"]);
        }

        [Fact]
        public void CreateUserStoresTheUserBehindBasicCredentials()
        {
            var body = new { User = "ana", DocType = "DNI", DocNumber = "20123456", Sex = "F", Policy = "12345", BirthDate = new DateTime(1980, 5, 1) };

            // Requests with no credentials, or with a wrong password, are refused with 401 before
            // anything is stored.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(System.Net.Http.HttpMethod.Post, "AccountService/CreateUser", body).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, Send(System.Net.Http.HttpMethod.Post, "AccountService/CreateUser", body, "customeraccess:otra").StatusCode);
            var user = Post("AccountService/CreateUser", body, Credentials);

            // The seeded user holds Id 1, so the new row gets Id 2.
            Assert.Equal(2, (long)user["Id"]);
            // The posted policy 12345 is stored left-padded with zeros to nine digits, the same
            // shape as the seeded policy numbers.
            Assert.Equal("000012345", (string)Get("AccountService/User/ana")["Policy"]);

            // A body with no document data and a non-numeric policy gets Bad Request and exactly
            // this one-field JSON message.
            var failed = Post("AccountService/CreateUser", new { User = "otro", Policy = "abc" }, Credentials, HttpStatusCode.BadRequest);
            Assert.Equal("{\"Message\":\"No se pudo crear el usuario.\"}", failed.ToString(Newtonsoft.Json.Formatting.None));
        }

        [Fact]
        public void UserAnswersTheUserOfThatName()
        {
            Assert.Equal("30712345678", (string)Get("AccountService/User/acme")["DocNumber"]);
            // An unknown user name still answers 200, with a JSON null body rather than Not Found.
            Assert.Equal(Newtonsoft.Json.Linq.JTokenType.Null, Get("AccountService/User/nadie").Type);
        }

        [Fact]
        public void UserByClientAnswersTheUserOfThatDocument()
        {
            // The sex segment is percent-encoded because it holds non-ASCII characters.
            Assert.Equal("acme", (string)Get("AccountService/UserByClient/CUIT/30712345678/Compa%C3%B1%C3%ADa")["User"]);
        }
    }
}
