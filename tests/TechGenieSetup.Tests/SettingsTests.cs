/*
 * Checks that the shipped configuration decodes to setup mode "1" and a local registration URL.
 */
using System.Configuration;
using selriTec.TechGenie.Retail.MelneVo.Setup.Bll;
using Xunit;

namespace TechGenieSetup.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ShippedSettingsReadAsTheStartReadsThem()
        {
            // Keys and values are stored encoded, so each key is encoded before the lookup and its
            // value is decoded after.
            string setupMode = CryptoHelper.DecryptBase64(ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("CurrentSetupMode")]);
            string registrationUrl = CryptoHelper.DecryptBase64(ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("RegistrationUrl")]);

            Assert.Equal("1", setupMode);
            Assert.Equal("http://localhost:8085/Registration/", registrationUrl);
        }
    }
}
