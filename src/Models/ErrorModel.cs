/*
 * Error entry with a numeric code and text, listed by ResultModel.
 */
namespace CustomerAccess.WebApi.Models
{
    public class ErrorModel
    {
        public int Code { get; set; }
        public string Description { get; set; }
    }
}
