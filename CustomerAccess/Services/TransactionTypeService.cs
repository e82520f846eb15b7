/*
 * Lists every row of the TransactionTypes table, ordered by Id, with a single DataAccess query.
 */
using System.Collections.Generic;
using CustomerAccess.Interfaces.Service;
using CustomerAccess.Model.Transaction;

namespace CustomerAccess.Services
{
    public class TransactionTypeService : ITransactionTypeService
    {
        public ICollection<TransactionType> GetAll()
        {
            return DataAccess.Query<TransactionType>("SELECT * FROM TransactionTypes ORDER BY Id");
        }
    }
}
