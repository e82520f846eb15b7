/*
 * Gives every test a fresh data folder, an emptied mail pickup folder, and the application's own
 * Web API configuration hosted on an in-memory HttpServer, then seeds two clients, two policies
 * and one user. Tests use Send, Get and Post to issue requests and read JSON back, Sql and Scalar
 * to set up or inspect rows directly, and SentMail and ReportText to decode outputs. xUnit builds
 * a new instance for each test and calls Dispose afterwards, which removes that test's data
 * folder.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web.Http;
using CustomerAccess.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CustomerAccess.WebApi.Tests
{
    /// <summary>
    /// Each test gets its own SQLite file (DataDirectory in a new folder), an empty mail folder and
    /// the real controllers through WebApiConfig.Register on an in-memory HttpServer.
    /// </summary>
    public abstract class ApiTest : IDisposable
    {
        /// <summary>
        /// One fixed path is shared by every test, and each constructor wipes it, so concurrent
        /// tests would clobber each other's mail; parallel runs are disabled for the assembly
        /// above.
        /// </summary>
        protected const string MailFolder = "/tmp/CustomerAccess.Tests/Mail";
        /// <summary>
        /// The user:password pair for Basic authentication, built from the test configuration's
        /// basicUser and basicPass settings.
        /// </summary>
        protected static readonly string Credentials = ConfigurationManager.AppSettings["basicUser"] + ":" + ConfigurationManager.AppSettings["basicPass"];
        /// <summary>
        /// A new GUID-named folder under the temp path for each instance, so no test sees another
        /// test's database.
        /// </summary>
        private readonly string dataFolder = Path.Combine(Path.GetTempPath(), "CustomerAccess.Tests", Guid.NewGuid().ToString("N"));
        private readonly HttpServer server;
        private readonly HttpClient client;

        protected ApiTest()
        {
            Directory.CreateDirectory(dataFolder);
            // DataDirectory is an AppDomain-wide setting, so it always points at the most recently
            // constructed test's folder; this is another reason tests have to run one at a time.
            AppDomain.CurrentDomain.SetData("DataDirectory", dataFolder);
            if (Directory.Exists(MailFolder))
            {
                Directory.Delete(MailFolder, true);
            }
            Directory.CreateDirectory(MailFolder);

            HttpConfiguration config = new HttpConfiguration();
            // Register wires up the real routes, and EnsureInitialized completes the configuration
            // before the server handles its first request.
            WebApiConfig.Register(config);
            config.EnsureInitialized();
            server = new HttpServer(config);
            client = new HttpClient(server);

            // Tests depend on these Ids and numbers. Client 1 is a person owning policy 1
            // (application A-100, status Vigente). Client 2 is a company owning policy 2
            // (application A-200, status Anulada) and already has user acme.
            Sql(@"INSERT INTO Clients (Id, Name, DocType, DocNumber, Sex, BirthDate) VALUES
                    (1, 'Ana Pérez', 'DNI', '20123456', 'F', '1980-05-01'), (2, 'Acme SA', 'CUIT', '30712345678', 'Compañía', NULL);
                  INSERT INTO Policies (Id, PolicyNumber, ApplicationId, ClientId, Status, ValidFrom, ValidTo) VALUES
                    (1, '000012345', 'A-100', 1, 'Vigente', '2026-01-01', '2026-12-31'), (2, '000054321', 'A-200', 2, 'Anulada', '2025-01-01', '2025-12-31');
                  INSERT INTO Users (Id, User, DocType, DocNumber, Sex, Policy) VALUES (1, 'acme', 'CUIT', '30712345678', 'Compañía', '000054321');");
        }

        protected static void Sql(string sql)
        {
            DataAccess.Execute(sql);
        }

        protected static object Scalar(string sql)
        {
            return DataAccess.Scalar(sql);
        }

        protected HttpResponseMessage Send(HttpMethod method, string path, object body = null, string credentials = null)
        {
            HttpRequestMessage request = new HttpRequestMessage(method, "http://localhost/api/" + path);
            if (body != null)
            {
                // Bodies are serialized by Json.NET and sent as UTF-8 JSON.
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            }
            if (credentials != null)
            {
                // Basic authentication: the user:password string's UTF-8 bytes, base64-encoded.
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials)));
            }
            // Blocks on the result so all the helpers stay synchronous.
            return client.SendAsync(request).Result;
        }

        protected JToken Get(string path, HttpStatusCode status = HttpStatusCode.OK)
        {
            // Get never sends credentials, so endpoints that require them have to be called
            // through Post or Send.
            return Read(Send(HttpMethod.Get, path), status);
        }

        protected JToken Post(string path, object body, string credentials = null, HttpStatusCode status = HttpStatusCode.OK)
        {
            return Read(Send(HttpMethod.Post, path, body, credentials), status);
        }

        private static JToken Read(HttpResponseMessage response, HttpStatusCode status)
        {
            string content = response.Content.ReadAsStringAsync().Result;
            // The failure message carries the actual status and body, which shows the server's
            // error text when a test fails.
            Assert.True(status == response.StatusCode, response.StatusCode + ": " + content);
            // Every response read this way has to be JSON; a non-JSON body makes Parse throw.
            return JToken.Parse(content);
        }

        /// <summary>The headers and the decoded (base64, UTF-8) body of the one mail dropped in the pickup folder.</summary>
        protected static string SentMail()
        {
            // Single fails unless exactly one mail file exists. The file is split once, at the
            // first blank line, into headers and a body taken to be base64.
            string[] parts = File.ReadAllText(Directory.GetFiles(MailFolder).Single()).Split(new[] { "\r\n\r\n" }, 2, StringSplitOptions.None);
            return parts[0] + "\n" + Encoding.UTF8.GetString(Convert.FromBase64String(parts[1]));
        }

        /// <summary>The text of a report answered as JSON.</summary>
        protected static string ReportText(JToken report)
        {
            // Reports answered as JSON carry their text base64-encoded in Content.
            return Encoding.UTF8.GetString(Convert.FromBase64String((string)report["Content"]));
        }

        public void Dispose()
        {
            client.Dispose();
            server.Dispose();
            // Recursive delete, so the SQLite file and anything else written for this test go with
            // the folder.
            Directory.Delete(dataFolder, true);
        }
    }
}
