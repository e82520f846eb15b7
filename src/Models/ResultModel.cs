/*
 * Generic envelope that pairs a success flag and an error list with a typed payload.
 */
using System.Collections.Generic;

namespace CustomerAccess.WebApi.Models
{
    public class ResultModel<T>
    {
        public ResultModel()
        {
            // Starts as an empty list, so Add works without a null check.
            Errors = new List<ErrorModel>();
        }

        public bool Success { get; set; }
        public IList<ErrorModel> Errors { get; set; }
        public T Data { get; set; }
    }
}
