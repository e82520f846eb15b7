// Stand-in for System.Web.Optimization.BundleCollection (ASP.NET Web Optimization), which no
// registry here serves: the bare type that BundleConfig names; no bundles are served.
namespace System.Web.Optimization
{
    public class BundleCollection
    {
    }
}
