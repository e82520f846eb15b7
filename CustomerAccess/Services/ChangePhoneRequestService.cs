/*
 * Stores a phone change as two rows: first the shared transaction header, then the phone row
 * pointing to it. The caller supplies only the policy's ApplicationId, and the full policy is
 * loaded so its Id can go into the header.
 */
using CustomerAccess.Interfaces.Service;
using CustomerAccess.Model.Transaction;

namespace CustomerAccess.Services
{
    public class ChangePhoneRequestService : IChangePhoneRequestService
    {
        /// <summary>Guarda la solicitud para la póliza de TransactionRequest.Policy.ApplicationId y el cambio; devuelve la entidad con su Id.</summary>
        public ChangePhoneRequest InsertEntity(ChangePhoneRequest entity)
        {
            TransactionRequests request = entity.TransactionRequest;
            // Throws KeyNotFoundException before any row is written when no policy has that
            // application id.
            request.Policy = new PoliciesService().GetPolicyByApplication(request.Policy.ApplicationId);
            request.Id = DataAccess.InsertTransactionRequest(request);
            entity.Id = DataAccess.Insert("INSERT INTO ChangePhoneRequests (TransactionRequestId, Number, CountryCodeNumber, ProvinceCodeNumber, InternalNumber) VALUES (@p0, @p1, @p2, @p3, @p4)",
                request.Id, entity.Number, entity.CountryCodeNumber, entity.ProvinceCodeNumber, entity.InternalNumber);
            return entity;
        }
    }
}
