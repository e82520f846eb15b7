/*
 * Payment on a policy; PaymentsService filters payments by the calendar day of PaymentDate.
 */
using System;

namespace CustomerAccess.Model.Policies
{
    public class Payments
    {
        public long Id { get; set; }
        public long PolicyId { get; set; }
        public DateTime PaymentDate { get; set; }
        public decimal Amount { get; set; }
    }
}
