/*
 * Lists a policy's movements for one cover and transaction type; MovementHistoryService returns
 * null when none match.
 */
using System.Collections.Generic;
using CustomerAccess.Model.Products;

namespace CustomerAccess.Interfaces.Service
{
    public interface IMovementHistoryService
    {
        ICollection<MovementHistory> GetMovementHistory(string policyNumber, short cover, short transac);
    }
}
