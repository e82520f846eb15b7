/*
 * User account record with document type, number, sex, birth date and a policy;
 * IUsersService.GetUser returns it.
 */
using System;

namespace CustomerAccess.Model.Account
{
    public class Users
    {
        public long Id { get; set; }
        public string User { get; set; }
        public string DocType { get; set; }
        public string DocNumber { get; set; }
        public string Sex { get; set; }
        public string Policy { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
