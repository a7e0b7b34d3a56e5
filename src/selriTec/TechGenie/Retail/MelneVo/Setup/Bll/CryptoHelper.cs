using System.Text;
using selriTec.TechGenie.Retail.Setup.Bll;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.Bll
{
    /// <summary>
    /// Static helpers that turn a string into Base64 text and back, always through UTF-8.
    /// </summary>
    public class CryptoHelper
    {
        /// <summary>
        /// Encode the given string using 
        /// Base64 encoding method
        /// </summary>
        /// <param name="Key">Value to encode.</param>
        /// <returns>string</returns>
        public static string EncryptBase64(string Key)
        {
            // A null Key makes GetBytes throw ArgumentNullException; an empty Key gives an empty
            // byte array.
            byte[] bytes = Encoding.UTF8.GetBytes(Key);
            Base64Encoder encoder = new Base64Encoder(bytes);
            StringBuilder sb = new StringBuilder();
            sb.Append(encoder.GetEncoded());
            return sb.ToString();
        }

        /// <summary>
        /// Decode the given string using 
        /// Base64 decoding method
        /// </summary>
        /// <param name="Key">Base64 value to decode.</param>
        /// <returns>Decoded value.</returns>
        public static string DecryptBase64(string Key)
        {
            StringBuilder result = new StringBuilder();
            // Null or empty input skips decoding and returns an empty string.
            if (!string.IsNullOrEmpty(Key))
            {
                char[] data = Key.ToCharArray();
                Base64Decoder decoder = new Base64Decoder(data);
                byte[] decodedData = decoder.GetDecoded();
                result.Append(Encoding.UTF8.GetChars(decodedData));
            }
            return result.ToString();

        }
    }
}
