/*
 * Returns every transaction type.
 */
using System.Collections.Generic;
using CustomerAccess.Model.Transaction;

namespace CustomerAccess.Interfaces.Service
{
    public interface ITransactionTypeService
    {
        ICollection<TransactionType> GetAll();
    }
}
