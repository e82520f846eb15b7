/*
 * Id and name pair for a province.
 */
using System.ComponentModel.DataAnnotations;

namespace CustomerAccess.WebApi.Models
{
    public class ProvinceModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
