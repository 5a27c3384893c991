using System.Net;
using Xunit;

namespace Shop.Tests
{
    [Collection("site")]
    public class StartTests
    {
        readonly Site site;
        public StartTests(Site site) { this.site = site; }

        [Fact]
        public void HomePageSendsANewShopToTheInstallWizard()
        {
            // Redirects aren't followed, so the 302 itself is checked.
            var r = site.Client(false).GetAsync(site.Url("/")).Result;
            Assert.Equal(HttpStatusCode.Found, r.StatusCode);
            Assert.EndsWith("/setup/", r.Headers.Location.ToString());
        }
    }
}
