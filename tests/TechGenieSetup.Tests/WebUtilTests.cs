/*
 * Checks that WebUtil.HttpGet returns the response body, and an empty string instead of an
 * exception when nothing listens.
 */
using selriTec.TechGenie.Retail.MelneVo.Setup.Bll;
using Xunit;

namespace TechGenieSetup.Tests
{
    public class WebUtilTests
    {
        [Fact]
        public void HttpGetGivesTheBody()
        {
            // UnusedUrl only picks a free port; the LocalServer below then listens on it.
            string url = LocalServer.UnusedUrl("/Registration/Ping");
            using (new LocalServer(url, "<Results />"))
            {
                Assert.Equal("<Results />", WebUtil.HttpGet(url));
            }
        }

        [Fact]
        public void HttpGetGivesEmptyWhereNothingListens()
        {
            Assert.Equal(string.Empty, WebUtil.HttpGet(LocalServer.UnusedUrl("/Registration/Ping")));
        }
    }
}
