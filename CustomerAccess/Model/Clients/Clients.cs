/*
 * Client identity row. ClientsService matches clients on DocType, DocNumber and Sex together, and
 * compares BirthDate by day only.
 */
using System;

namespace CustomerAccess.Model.Clients
{
    public class Clients
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string DocType { get; set; }
        public string DocNumber { get; set; }
        public string Sex { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
