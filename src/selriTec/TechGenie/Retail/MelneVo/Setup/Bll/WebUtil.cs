using System;
using System.Net;
using System.Text;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.Bll
{
    /// <summary>
    /// Plain calls to the registration web service.
    /// </summary>
    public class WebUtil
    {
        /// <summary>
        /// Returns the body of a GET on the url, or string.Empty when the request fails, which
        /// callers take as a failed call.
        /// </summary>
        public static string HttpGet(string url)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    return client.DownloadString(url);
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
