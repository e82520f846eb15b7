/*
 * Policy row linking a policy number and an application id to a client. Change requests look
 * policies up by ApplicationId; reports and validation look them up by PolicyNumber.
 */
using System;

namespace CustomerAccess.Model.Policies
{
    public class Policies
    {
        public long Id { get; set; }
        public string PolicyNumber { get; set; }
        public string ApplicationId { get; set; }
        public long ClientId { get; set; }
        public string Status { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
    }
}
