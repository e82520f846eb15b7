using System;
using System.Configuration;
using System.Net.Configuration;
using System.Net.Mail;
using CustomerAccess.Interfaces.Service;
using CustomerAccess.Model.Transaction;

namespace CustomerAccess.Services
{
    public class ChangeMailRequestService : IChangeMailRequestService
    {
        /// <summary>Guarda la solicitud con un token nuevo y envía el token a la dirección nueva.</summary>
        public ChangeMailRequest InsertEntity(ChangeMailRequest entity)
        {
            TransactionRequests request = entity.TransactionRequest;
            request.Policy = new PoliciesService().GetPolicyByApplication(request.Policy.ApplicationId);
            request.Id = DataAccess.InsertTransactionRequest(request);
            entity.Token = Guid.NewGuid().ToString("N");
            entity.Id = DataAccess.Insert("INSERT INTO ChangeMailRequests (TransactionRequestId, Mail, Confirm, Token) VALUES (@p0, @p1, @p2, @p3)",
                request.Id, entity.Mail, entity.Confirm, entity.Token);

            // El SmtpClient de Mono no lee system.net/mailSettings: se le pasa la sección.
            SmtpSection settings = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
            using (SmtpClient client = new SmtpClient { DeliveryMethod = settings.DeliveryMethod, PickupDirectoryLocation = settings.SpecifiedPickupDirectory.PickupDirectoryLocation })
            {
                client.Send(settings.From, entity.Mail, "Confirmación del cambio de correo electrónico",
                    "Para confirmar su nueva dirección de correo electrónico use este código de validación: " + entity.Token);
            }
            return entity;
        }

        /// <summary>Confirma la solicitud aún no confirmada que tiene ese token.</summary>
        public bool ValidateMail(string token)
        {
            return DataAccess.Execute("UPDATE ChangeMailRequests SET Confirm = 1 WHERE Token = @p0 AND Confirm = 0", token) > 0;
        }
    }
}
