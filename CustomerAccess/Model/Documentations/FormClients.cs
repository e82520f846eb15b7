/*
 * Client form entry with a name, description and file name, tied to a group through GroupId.
 */
namespace CustomerAccess.Model.Documentations
{
    public class FormClients
    {
        public long Id { get; set; }
        public long GroupId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string FileName { get; set; }
    }
}
