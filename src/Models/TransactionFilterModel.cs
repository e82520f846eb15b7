/*
 * Transaction filter criteria: transaction type ids, application ids and a user.
 */
using System.Collections.Generic;

namespace CustomerAccess.WebApi.Models
{
    public class TransactionFilterModel
    {
        public IList<int> TransactionTypesIds { get; set; }
        public IList<string> ApplicationIds { get; set; }
        public string User { get; set; }
    }
}
