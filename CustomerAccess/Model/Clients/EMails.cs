/*
 * One e-mail address row belonging to the client in ClientId.
 */
namespace CustomerAccess.Model.Clients
{
    public class EMails
    {
        public long Id { get; set; }
        public long ClientId { get; set; }
        public string Mail { get; set; }
    }
}
