/*
 * Checks that FileDownloader, wired as the setup window wires it, saves the configured setup file
 * and reports success or failure before Completed. Download subscribes to all three events,
 * records their names in order and blocks until Completed fires.
 */
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Threading;
using selriTec.TechGenie.Retail.MelneVo.Setup.Bll;
using selriTec.TechGenie.Retail.Setup.Utility;
using Xunit;

namespace TechGenieSetup.Tests
{
    public class DownloadTests
    {
        /// <summary>
        /// The setting key and its value are both stored in encoded form, so the key is encoded
        /// before the lookup and the value is decoded after it.
        /// </summary>
        private static readonly string SetupUrl = CryptoHelper.DecryptBase64(ConfigurationSettings.AppSettings[CryptoHelper.EncryptBase64("SetupDownLoadUrl")]);

        /// <summary>
        /// Runs a FileDownloader set up as MainViewModel.DownloadFile sets it and returns the
        /// events that it raised, in order.
        /// </summary>
        private static List<string> Download(string url)
        {
            List<string> events = new List<string>();
            ManualResetEvent completed = new ManualResetEvent(false);
            FileDownloader downloader = new FileDownloader();
            downloader.Completed += (sender, e) => { events.Add("Completed"); completed.Set(); };
            downloader.FileDownloadSucceeded += (sender, e) => events.Add("Succeeded");
            downloader.FileDownloadFailed += (sender, ex) => events.Add("Failed");
            downloader.LocalDirectory = GlobalVariables.setUpFolderLocation;
            downloader.Files.Clear();
            downloader.Files.Add(new FileDownloader.FileInfo(url));
            downloader.Start();
            // If Completed is not raised within 30 seconds, this assertion fails the test instead
            // of letting it hang.
            Assert.True(completed.WaitOne(30000));
            return events;
        }

        [Fact]
        public void TheConfiguredSetupIsSavedAtSetUpFilePath()
        {
            // Deleting the file first means the content checked below can only come from this
            // download.
            File.Delete(GlobalVariables.setUpFilePath);
            using (new LocalServer(SetupUrl, "product setup"))
            {
                Assert.Equal(new[] { "Succeeded", "Completed" }, Download(SetupUrl));
            }
            Assert.Equal("product setup", File.ReadAllText(GlobalVariables.setUpFilePath));
        }

        [Fact]
        public void AFailedDownloadIsReportedBeforeCompleted()
        {
            // UnusedUrl picks a port with nothing listening, so the request cannot connect.
            Assert.Equal(new[] { "Failed", "Completed" }, Download(LocalServer.UnusedUrl("/Setup/Missing.exe")));
        }
    }
}
