/*
 * Input for an email change request, holding the new address and its confirmation copy, with the
 * request date as text.
 */
using System.ComponentModel.DataAnnotations;

namespace CustomerAccess.WebApi.Models
{
    public class ChangeMailRequestModel
    {
        public long RequestNumber { get; set; }

        public string IdApplication { get; set; }

        public string State { get; set; }
        public string RequestDate { get; set; }
        public string Email { get; set; }
        public string EmailConfirm { get; set; }

    }
}
