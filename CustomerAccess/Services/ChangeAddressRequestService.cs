/*
 * Stores an address change as two rows: first the shared transaction header, then the address row
 * pointing to it. The caller supplies only the policy's ApplicationId, and the full policy is
 * loaded so its Id can go into the header.
 */
using CustomerAccess.Interfaces.Service;
using CustomerAccess.Model.Transaction;

namespace CustomerAccess.Services
{
    public class ChangeAddressRequestService : IChangeAddressRequestService
    {
        /// <summary>Guarda la solicitud para la póliza de TransactionRequest.Policy.ApplicationId y el cambio; devuelve la entidad con su Id.</summary>
        public ChangeAddressRequest InsertEntity(ChangeAddressRequest entity)
        {
            TransactionRequests request = entity.TransactionRequest;
            // Throws KeyNotFoundException before any row is written when no policy has that
            // application id.
            request.Policy = new PoliciesService().GetPolicyByApplication(request.Policy.ApplicationId);
            request.Id = DataAccess.InsertTransactionRequest(request);
            entity.Id = DataAccess.Insert("INSERT INTO ChangeAddressRequests (TransactionRequestId, Address, Apartment, Floor, Locality, ZipCode, ProvinceId) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                request.Id, entity.Address, entity.Apartment, entity.Floor, entity.Locality, entity.ZipCode, entity.Province?.Id);
            return entity;
        }
    }
}
