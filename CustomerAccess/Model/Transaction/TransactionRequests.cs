/*
 * Header shared by the change requests. Inserting it stores only the Ids of its type, state and
 * policy, plus RequestDate.
 */
using System;

namespace CustomerAccess.Model.Transaction
{
    public class TransactionRequests
    {
        public long Id { get; set; }
        public TransactionType TransactionType { get; set; }
        public TransactionState TransactionState { get; set; }
        public DateTime RequestDate { get; set; }
        public CustomerAccess.Model.Policies.Policies Policy { get; set; }
    }
}
