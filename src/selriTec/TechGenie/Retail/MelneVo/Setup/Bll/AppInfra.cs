/*
 * Writes a per-machine XML credential file whose values are AES-encrypted.
 * CreateUserCredentialXMLRetail combines five caller-supplied values with five read from the
 * application configuration, and passes each non-empty one through EncryptStringAES. Every
 * encryption uses the XML_FILE_APP_INFRASTRUCTURE_Key constant as the pass phrase and the shared
 * static _salt. CreateAppInfraXMLFile creates and disposes a Process and writes nothing.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Xml;
using System.Windows;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Security.Cryptography;
using System.Configuration;
using Logger = selriTec.TechGenie.Retail.Setup.Logging.Logger;
using LoggerSeverity = selriTec.TechGenie.Retail.Setup.Logging.LogSeverity;
using selriTec.TechGenie.Retail.Setup.Utility.Resources;
using System.Windows.Threading;
using System.Windows.Interop;
using TechGenieSetup;



namespace selriTec.TechGenie.Retail.MelneVo.Setup.Bll
{
    /// <summary>
    /// This class is used to create the user credential file.
    /// </summary>
    public class AppInfra
    {
        /// <summary>
        /// Passed as sharedSecret to every EncryptStringAES call here, so changing it changes the
        /// derived AES key for all values written afterwards.
        /// </summary>
        public const string XML_FILE_APP_INFRASTRUCTURE_Key = "<APP_INFRASTRUCTURE_KEY>";

        #region CreateAppInfraXMLFile
        /// <summary>
        /// This method creates and disposes a process object; it writes no file.
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="AccessCode"></param>
        /// <param name="ServiceBaseURL"></param>
        public static void CreateAppInfraXMLFile(string UserID,string AccessCode,string ServiceBaseURL)
        {
            try
            {
                // The Process object is never configured or started; the using block only creates
                // and disposes it.
                using (new Process())
                {
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Produces an AppInfrastructure root holding one UserCredintial element with ten children
        /// in fixed order: UserID, PermissionServiceBaseURL, PaymentBaseURLRetail, ThankYouPageUrl,
        /// UserName, AccessCode, ServiceBaseURL, IsTGRetail, TFN, IsScanOnly.
        /// </summary>
        public static void CreateUserCredentialXMLRetail(string UserID, string AccessCode, string ServiceBaseURL, string IsRetail, string UserFirstName)
        {
            string applicationPath = string.Empty;
            string appInfraAppDataFolder = string.Empty;
            string strImplPermissionURL = string.Empty;
            string strPaymentURl = string.Empty;
            string strThankYOuPageUrl = string.Empty;
            string tfn = string.Empty;
            string isScanOnly = string.Empty;
           // Before lookup, the setting name is passed through CryptoHelper.EncryptBase64, and the
           // value found is passed through CryptoHelper.DecryptBase64, so each entry must be
           // stored in the config in that transformed form.
           strThankYOuPageUrl = CryptoHelper.DecryptBase64(ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("ThankYouPageUrl")]);
           strImplPermissionURL = CryptoHelper.DecryptBase64(ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("PermissionServiceBaseURL")]);
           strPaymentURl = CryptoHelper.DecryptBase64(ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("PaymentBaseURLRetail")]);

           tfn = CryptoHelper.DecryptBase64(ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("TFN")]);
          isScanOnly = CryptoHelper.DecryptBase64(ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("IsScanOnly")]);
                    // The file and its folder both sit under the machine-wide
                    // CommonApplicationData folder in a TechGenie subfolder, so every user of the
                    // machine shares one file.
                    applicationPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\TechGenie\AppInfrastructureUserCredential.xml";
            appInfraAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\TechGenie";
            // A freshly created folder cannot hold an old file, so an existing file is only looked
            // for and deleted when the folder already existed.
            if (!System.IO.Directory.Exists(appInfraAppDataFolder))
            {
                System.IO.Directory.CreateDirectory(appInfraAppDataFolder);
            }
            else
            {
                if (System.IO.File.Exists(applicationPath))
                {
                    System.IO.File.Delete(applicationPath);
                }
            }
            try
            {
                // A null encoding makes XmlTextWriter write UTF-8 and leave out the encoding
                // attribute in the XML declaration.
                using (XmlTextWriter xmlWriter = new XmlTextWriter(applicationPath, null))
                {
                    xmlWriter.Formatting = System.Xml.Formatting.Indented;
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement("AppInfrastructure");
                    xmlWriter.WriteStartElement("UserCredintial");

                    // Each element is written whether or not its value is present, so readers
                    // always see the same ten elements; for example, a null UserID yields an empty
                    // UserID element rather than an encrypted one.
                    if (!string.IsNullOrEmpty(UserID))
                        xmlWriter.WriteElementString("UserID", EncryptStringAES(UserID, XML_FILE_APP_INFRASTRUCTURE_Key));
                    else
                        xmlWriter.WriteElementString("UserID", "");

                    if (!string.IsNullOrEmpty(strImplPermissionURL))
                        xmlWriter.WriteElementString("PermissionServiceBaseURL", EncryptStringAES(strImplPermissionURL, XML_FILE_APP_INFRASTRUCTURE_Key));
                    else
                        xmlWriter.WriteElementString("PermissionServiceBaseURL", "");

                    if (!string.IsNullOrEmpty(strPaymentURl))
                        xmlWriter.WriteElementString("PaymentBaseURLRetail", EncryptStringAES(strPaymentURl, XML_FILE_APP_INFRASTRUCTURE_Key));
                    else
                        xmlWriter.WriteElementString("PaymentBaseURLRetail", "");

                    if (!string.IsNullOrEmpty(strThankYOuPageUrl))
                        xmlWriter.WriteElementString("ThankYouPageUrl", EncryptStringAES(strThankYOuPageUrl, XML_FILE_APP_INFRASTRUCTURE_Key));
                    else
                        xmlWriter.WriteElementString("ThankYouPageUrl", "");

                    if (!string.IsNullOrEmpty(UserFirstName))
                        xmlWriter.WriteElementString("UserName", EncryptStringAES(UserFirstName, XML_FILE_APP_INFRASTRUCTURE_Key));
                    else
                        xmlWriter.WriteElementString("UserName", "");

                    if (!string.IsNullOrEmpty(AccessCode))
                        xmlWriter.WriteElementString("AccessCode", EncryptStringAES(AccessCode, XML_FILE_APP_INFRASTRUCTURE_Key));
                    else
                        xmlWriter.WriteElementString("AccessCode", "");
                    if (!string.IsNullOrEmpty(ServiceBaseURL))
                        xmlWriter.WriteElementString("ServiceBaseURL", EncryptStringAES(ServiceBaseURL, XML_FILE_APP_INFRASTRUCTURE_Key));
                    else
                        xmlWriter.WriteElementString("ServiceBaseURL", "");

                    if (!string.IsNullOrEmpty(IsRetail))
                        xmlWriter.WriteElementString("IsTGRetail", EncryptStringAES(IsRetail, XML_FILE_APP_INFRASTRUCTURE_Key));
                    else
                        xmlWriter.WriteElementString("IsTGRetail", "");
                    if (!string.IsNullOrEmpty(tfn))
                        xmlWriter.WriteElementString("TFN", EncryptStringAES(tfn, XML_FILE_APP_INFRASTRUCTURE_Key));
                    else
                        xmlWriter.WriteElementString("TFN", "");

                    // IsScanOnly alone has a non-empty fallback: a missing config value is written
                    // as the plain text false, while a present value is encrypted like the others.
                    if (!string.IsNullOrEmpty(isScanOnly))
                        xmlWriter.WriteElementString("IsScanOnly", EncryptStringAES(isScanOnly, XML_FILE_APP_INFRASTRUCTURE_Key));
                    else
                        xmlWriter.WriteElementString("IsScanOnly", "false");
                    // These close UserCredintial and then AppInfrastructure, in reverse of the
                    // order they were opened.
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                    xmlWriter.Close();
                }
            }
            catch (Exception)
            {

            }
        }

        #region Encrypt String using AES Algorithm
        /// <summary>
        /// This function is used to Encrypt String using AES Algorithm.
        /// </summary>
        /// <param name="plainText"></param>
        /// <param name="sharedSecret"></param>
        /// <returns></returns>
        static byte[] _salt = Encoding.ASCII.GetBytes("<SALT_VALUE>");
        /// <summary>
        /// The result is Base64 of a 4-byte IV length, then the IV, then the ciphertext. The key
        /// comes from Rfc2898DeriveBytes over sharedSecret and _salt. Because RijndaelManaged
        /// creates a fresh random IV, the same plaintext encrypts differently on each call.
        /// Example: with the defaults of a 16-byte IV and CBC with PKCS7 padding, "abc" becomes one
        /// 16-byte block. That gives 4 + 16 + 16 = 36 bytes, which is 48 Base64 characters.
        /// </summary>
        public static string EncryptStringAES(string plainText, string sharedSecret)
        {
            string outStr = string.Empty;

            // If either the plain text or the secret is null or empty, nothing is encrypted and
            // the empty string is returned.
            if (!string.IsNullOrEmpty(plainText) && !string.IsNullOrEmpty(sharedSecret))
            {
                RijndaelManaged aesAlg = null;

                try
                {
                    // generate the key from the shared secret and the salt
                    Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(sharedSecret, _salt);

                    // Create a RijndaelManaged object
                    aesAlg = new RijndaelManaged();
                    // The default KeySize of 256 bits gives 256 / 8 = 32 key bytes taken from the
                    // derived-bytes stream.
                    aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);
                    // Create an encryptor to perform the stream transform.
                    ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                    // Create the streams used for encryption.
                    using (MemoryStream msEncrypt = new MemoryStream())
                    {
                        // prepend the IV
                        msEncrypt.Write(BitConverter.GetBytes(aesAlg.IV.Length), 0, sizeof(int));
                        // The IV is stored unencrypted after its length, so a reader can get it
                        // back before decrypting.
                        msEncrypt.Write(aesAlg.IV, 0, aesAlg.IV.Length);

                        // Disposing the writer flushes through the CryptoStream, which then writes
                        // the final padded block. This must finish before the buffer is read
                        // below.
                        using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))

                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            //Write all data to the stream.
                            swEncrypt.Write(plainText);
                        }

                        // MemoryStream.ToArray still returns the written bytes after the
                        // CryptoStream has closed the memory stream.
                        outStr = Convert.ToBase64String(msEncrypt.ToArray());
                    }
                }
                finally
                {
                    // Clear the RijndaelManaged object.
                    if (aesAlg != null)
                        aesAlg.Clear();
                }
            }
            // Either the Base64 payload or the empty string from the skipped-input case.
            return outStr;
        }
        #endregion

        #endregion CreateAppInfraXMLFile
    }
}
