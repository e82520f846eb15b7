/*
 * Builds the payments report through PoliciesService.PolicyReport. It supplies a title with the
 * date range and a callback that writes each policy's payments and their total, so unknown policy
 * numbers and the null result are handled there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerAccess.Interfaces.Service;
using CustomerAccess.Model.Policies;
using CustomerAccess.Model.Reports;

namespace CustomerAccess.Services
{
    public class PaymentsService : IPaymentsService
    {
        /// <summary>Los pagos de las pólizas entre ambas fechas, inclusive; null si ninguna póliza existe.</summary>
        public Report GenerateReport(List<string> policyNumbers, DateTime startDate, DateTime endDate, string user)
        {
            string title = string.Format(PoliciesService.Culture, "Pagos del {0:dd/MM/yyyy} al {1:dd/MM/yyyy}", startDate, endDate);
            return PoliciesService.PolicyReport("Pagos.txt", title, policyNumbers, user, (text, policy) =>
            {
                // Both sides are compared as yyyy-MM-dd text, so time of day is ignored and the
                // range is inclusive: a payment late on endDate still counts.
                List<Payments> payments = DataAccess.Query<Payments>(
                    "SELECT * FROM Payments WHERE PolicyId = @p0 AND date(PaymentDate) BETWEEN @p1 AND @p2 ORDER BY PaymentDate",
                    policy.Id, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"));
                foreach (Payments payment in payments)
                {
                    // Culture gives es-AR formatting, so an amount of 1234.5 prints as $ 1.234,50.
                    text.AppendFormat(PoliciesService.Culture, "  {0:dd/MM/yyyy}  $ {1:N2}", payment.PaymentDate, payment.Amount).AppendLine();
                }
                // A policy with no payments in the range still gets a line reading Total: $ 0,00.
                text.AppendFormat(PoliciesService.Culture, "  Total: $ {0:N2}", payments.Sum(payment => payment.Amount)).AppendLine();
            });
        }
    }
}
