// Stand-in for ELMAH's Elmah.ErrorSignal, which no registry here serves: it records the
// exception by writing it to the error output, with or without an HttpContext.
using System;

namespace Elmah
{
    public class ErrorSignal
    {
        public static ErrorSignal FromCurrentContext()
        {
            return new ErrorSignal();
        }

        public void Raise(Exception e)
        {
            Console.Error.WriteLine("{0:u} {1}", DateTime.Now, e);
        }
    }
}
