/*
 * Builds a payments report for policies over a date range; PaymentsService returns null when no
 * policy exists.
 */
using System;
using System.Collections.Generic;
using CustomerAccess.Model.Reports;

namespace CustomerAccess.Interfaces.Service
{
    public interface IPaymentsService
    {
        Report GenerateReport(List<string> policyNumbers, DateTime startDate, DateTime endDate, string user);
    }
}
