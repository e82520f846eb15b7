/*
 * Input for a phone change request, with the number split into country code, province code and
 * local number. InternalNumber is nullable, so an absent extension stays null and is not read as
 * 0.
 */
using System.ComponentModel.DataAnnotations;

namespace CustomerAccess.WebApi.Models
{
    public class ChangePhoneRequestModel
    {
        public long RequestNumber { get; set; }
        public long Number { get; set; }
        public int CountryCodeNumber { get; set; }
        public int ProvinceCodeNumber { get; set; }
        public int? InternalNumber { get; set; }
        public string State { get; set; }
        public string RequestDate { get; set; }
        public string IdApplication { get; set; }
        public int IdPhoneType { get; set; }

    }
}
