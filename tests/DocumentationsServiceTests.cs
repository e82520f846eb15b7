/*
 * Covers the document endpoints: forms, groups, FAQs and the letters sent to a client. The
 * constructor seeds one group, two forms and three letters on top of ApiTest's data. The last test
 * shows that marking a letter downloaded lowers the client's notification count.
 */
using System.Linq;
using System.Net;
using Xunit;

namespace CustomerAccess.WebApi.Tests
{
    public class DocumentationsServiceTests : ApiTest
    {
        public DocumentationsServiceTests()
        {
            Sql(@"INSERT INTO GroupsDoc (Id, Name) VALUES (1, 'Siniestros');
                  INSERT INTO FormClients (Id, GroupId, Name, FileName) VALUES (1, 1, 'Denuncia de siniestro', 'denuncia.pdf'), (2, 1, 'Baja', 'baja.pdf');
                  INSERT INTO DocumentLetters (Id, ClientId, Name, LetterDate) VALUES (1, 1, 'Aviso de vencimiento', '2026-02-01'), (2, 1, 'Renovación', '2026-03-01'), (3, 2, 'Aviso', '2026-03-01');");
        }

        [Fact]
        public void FormsClientsAnswersEveryFormOrNotFound()
        {
            // After the table is emptied, the endpoint answers Not Found rather than an empty
            // list.
            Assert.Equal(new[] { "Denuncia de siniestro", "Baja" }, Get("DocumentService/FormsClients").Select(form => (string)form["Name"]));
            Sql("DELETE FROM FormClients");
            Get("DocumentService/FormsClients", HttpStatusCode.NotFound);
        }

        [Fact]
        public void FormAnswersTheFormOrNotFound()
        {
            Assert.Equal("baja.pdf", (string)Get("DocumentService/Form/2")["FileName"]);
            // Form 7 does not exist.
            Get("DocumentService/Form/7", HttpStatusCode.NotFound);
        }

        [Fact]
        public void FaqsAnswersTheQuestions()
        {
            Sql("INSERT INTO Faqs (Question, Answer) VALUES ('¿Cómo denuncio un siniestro?', 'Con el formulario de denuncia.')");

            Assert.Equal("Con el formulario de denuncia.", (string)Get("DocumentService/Faqs").Single()["Answer"]);
        }

        [Fact]
        public void GroupsAnswersTheGroups()
        {
            Assert.Equal("Siniestros", (string)Get("DocumentService/Groups").Single()["Name"]);
        }

        [Fact]
        public void CommunicationsAnswersTheClientsLetters()
        {
            // Only client 1's letters come back, newest letter date first: letter 2 before letter
            // 1.
            Assert.Equal(new[] { 2L, 1L }, Get("DocumentService/Communications?clientid=1").Select(letter => (long)letter["Id"]));
        }

        [Fact]
        public void DownloadedMarksTheLetterAndLowersTheNotificationCount()
        {
            // Client 1 starts with two letters not yet downloaded.
            Assert.Equal(2, (int)Get("DocumentService/CommunicationNotif/1"));

            Assert.True((bool)Get("DocumentService/Downloaded/2")["Downloaded"]);

            // Marking letter 2 downloaded drops the count from 2 to 1.
            Assert.Equal(1, (int)Get("DocumentService/CommunicationNotif/1"));
            // An unknown letter Id answers Not Found.
            Get("DocumentService/Downloaded/9", HttpStatusCode.NotFound);
        }
    }
}
