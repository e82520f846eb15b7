/*
 * Province with id, name and country; ProvinceService fills only Id and Name.
 */
namespace CustomerAccess.Model.Common
{
    public class Province
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public Country Country { get; set; }
    }
}
