/*
 * Named group record with a numeric id; GroupsDocService lists them by Id.
 */
namespace CustomerAccess.Model.Documentations
{
    public class GroupsDoc
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
