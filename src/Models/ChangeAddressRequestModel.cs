/*
 * Input for an address change request: request number, address parts, province and address type
 * ids, state, application id, and date as text.
 */
using System.ComponentModel.DataAnnotations;

namespace CustomerAccess.WebApi.Models
{
    public class ChangeAddressRequestModel
    {
        public long RequestNumber { get; set; }

        public string ZipCode { get; set; }

        public string Locality { get; set; }

        public string Address { get; set; }

        /// <summary>
        /// Nullable, so an absent floor stays null instead of becoming 0.
        /// </summary>
        public int? Floor { get; set; }

        public string Apartment { get; set; }

        public int IdProvince { get; set; }

        public string Country { get; set; }

        public string State { get; set; }

        public string RequestDate { get; set; }

        public string IdApplication { get; set; }

        public int IdAddressType { get; set; }

    }
}
