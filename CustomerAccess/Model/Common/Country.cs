/*
 * Country with a numeric id and a name; Province references it.
 */
namespace CustomerAccess.Model.Common
{
    public class Country
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
