using Foundation.WebServices;
using Xunit;

namespace Tests.Utils;

public class WebServicesTests
{
    public class Routes
    {
        [HttpRoute("/projects/get")]
        public string GetProject(string name) => name;

        public string NotARoute() => "";
    }

    [Fact]
    public void RoutesAreFoundByMethodAndByUrl()
    {
        var routes = new HttpRoutesManager<Routes>();

        Assert.Equal("/projects/get", routes.GetUrlName("GetProject"));
        Assert.Equal("GetProject", routes.GetMethodInfoFromUrl("/projects/get").Name);
        // URL lookup is case-sensitive.
        Assert.Null(routes.GetMethodInfoFromUrl("/projects/GET"));
        // A method without HttpRoute has no URL.
        Assert.Null(routes.GetUrlName("NotARoute"));
    }
}
