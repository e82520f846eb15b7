/*
 * Pairs a code with a message; the constructor sets both, and both stay settable afterwards.
 */
namespace CustomerAccess.Model.Account
{
    public class ResultValidate
    {
        public ResultValidate(string code, string message)
        {
            Code = code;
            Message = message;
        }

        public string Code { get; set; }
        public string Message { get; set; }
    }
}
