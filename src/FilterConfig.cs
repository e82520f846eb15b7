using System.Web;
using System.Web.Mvc;
using CustomerAccess.WebApi.Filters;

namespace CustomerAccess.WebApi
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
            filters.Add(new ExceptionHandlingFilter());
        }
    }
}
