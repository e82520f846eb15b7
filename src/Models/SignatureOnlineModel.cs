/*
 * Request body for SignatureOnline, naming which documents a user signs for a policy.
 */
using System.Collections.Generic;

namespace CustomerAccess.WebApi.Models
{
    public class SignatureOnlineModel
    {
        public List<long> DocumentIds { get; set; }

        public string User { get; set; }

        public string PolicyNumber { get; set; }
    }
}
