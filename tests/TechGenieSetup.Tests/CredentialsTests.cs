/*
 * Checks that the retail credential file written by AppInfra stores its values encrypted, and pins
 * down the output shape of EncryptStringAES.
 */
using System;
using System.IO;
using System.Xml;
using selriTec.TechGenie.Retail.MelneVo.Setup.Bll;
using Xunit;

namespace TechGenieSetup.Tests
{
    public class CredentialsTests
    {
        [Fact]
        public void CredentialsFileHoldsEveryValueEncrypted()
        {
            // The file is read from the shared application data folder, where
            // CreateUserCredentialXMLRetail is expected to write it.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\TechGenie\AppInfrastructureUserCredential.xml";

            AppInfra.CreateUserCredentialXMLRetail("1001", "F4CDA827EB42", "http://localhost:8085/Service/", "true", "Ann");

            XmlDocument document = new XmlDocument();
            document.LoadXml(File.ReadAllText(path));
            XmlNode credentials = document.SelectSingleNode("AppInfrastructure/UserCredintial");
            string[] elements = { "UserID", "PermissionServiceBaseURL", "PaymentBaseURLRetail", "ThankYouPageUrl", "UserName", "AccessCode", "ServiceBaseURL", "IsTGRetail", "TFN", "IsScanOnly" };
            // The count makes sure no extra element sits beside the ten listed ones.
            Assert.Equal(elements.Length, credentials.ChildNodes.Count);
            foreach (string element in elements)
            {
                // Encrypted: a 4-byte IV length, a 16-byte IV and whole 16-byte blocks.
                Assert.Equal(4, Convert.FromBase64String(credentials[element].InnerText).Length % 16);
            }
            Assert.NotEqual("Ann", credentials["UserName"].InnerText);
        }

        [Fact]
        public void EncryptStringAESGivesNewBase64EachTimeAndNothingForNothing()
        {
            string first = AppInfra.EncryptStringAES("abc", AppInfra.XML_FILE_APP_INFRASTRUCTURE_Key);
            string second = AppInfra.EncryptStringAES("abc", AppInfra.XML_FILE_APP_INFRASTRUCTURE_Key);

            // "abc" fills one 16-byte block after padding, so the output is 4 + 16 + 16 = 36
            // bytes, and 36 bytes encode to 36 / 3 × 4 = 48 Base64 characters.
            Assert.Equal(48, first.Length);
            Assert.Equal(36, Convert.FromBase64String(first).Length);
            // Equal input and key must still give different text, so the IV stored in front has to
            // differ between calls.
            Assert.NotEqual(first, second);
            // Empty input gives an empty string rather than a ciphertext.
            Assert.Equal(string.Empty, AppInfra.EncryptStringAES(string.Empty, AppInfra.XML_FILE_APP_INFRASTRUCTURE_Key));
        }
    }
}
