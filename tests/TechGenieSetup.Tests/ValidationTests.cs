using selriTec.TechGenie.Retail.Setup.Bll;
using Xunit;

namespace TechGenieSetup.Tests
{
    public class ValidationTests
    {
        [Fact]
        public void IsValidEmailAddressTakesAnAddressAndRejectsOtherText()
        {
            Assert.True(CommonHelper.IsValidEmailAddress("ann.lee@example.com"));
            Assert.False(CommonHelper.IsValidEmailAddress("ann.lee@example"));
        }
    }
}
