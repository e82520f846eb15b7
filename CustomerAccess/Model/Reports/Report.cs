/*
 * Named file payload with a MIME content type and raw bytes.
 */
namespace CustomerAccess.Model.Reports
{
    public class Report
    {
        public string Name { get; set; }
        public string ContentType { get; set; }
        public byte[] Content { get; set; }
    }
}
