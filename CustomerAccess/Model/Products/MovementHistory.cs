/*
 * Movement on a policy, keyed by PolicyNumber rather than a policy id, with short Cover and
 * TransactionType codes that MovementHistoryService filters on.
 */
using System;

namespace CustomerAccess.Model.Products
{
    public class MovementHistory
    {
        public long Id { get; set; }
        public string PolicyNumber { get; set; }
        public short Cover { get; set; }
        public short TransactionType { get; set; }
        public DateTime? MovementDate { get; set; }
        public string Description { get; set; }
        public decimal Amount { get; set; }
    }
}
