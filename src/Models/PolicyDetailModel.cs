/*
 * Pairs a policy entity with a home address, reusing the address change request shape.
 */
using System.ComponentModel.DataAnnotations;

namespace CustomerAccess.WebApi.Models
{
    public class PolicyDetailModel
    {
        public CustomerAccess.Model.Policies.Policies Policy { get; set; }
        public ChangeAddressRequestModel HomeAddress { get; set; }
    }
}
