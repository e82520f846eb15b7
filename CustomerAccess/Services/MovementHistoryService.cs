/*
 * Returns a policy's movements for one cover and transaction type, oldest first, or null when none
 * match. Movements without a date come first because SQLite sorts NULL lowest.
 */
using System.Collections.Generic;
using CustomerAccess.Interfaces.Service;
using CustomerAccess.Model.Products;

namespace CustomerAccess.Services
{
    public class MovementHistoryService : IMovementHistoryService
    {
        public ICollection<MovementHistory> GetMovementHistory(string policyNumber, short cover, short transac)
        {
            return DataAccess.QueryOrNull<MovementHistory>(
                "SELECT * FROM MovementHistory WHERE PolicyNumber = @p0 AND Cover = @p1 AND TransactionType = @p2 ORDER BY MovementDate, Id",
                policyNumber, cover, transac);
        }
    }
}
