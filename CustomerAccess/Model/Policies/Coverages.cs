/*
 * One coverage of a policy; a null InsuredAmount prints as nothing in the coverage certificate.
 */
namespace CustomerAccess.Model.Policies
{
    public class Coverages
    {
        public long Id { get; set; }
        public long PolicyId { get; set; }
        public string Description { get; set; }
        public decimal? InsuredAmount { get; set; }
    }
}
