using System;

namespace selriTec.TechGenie.Retail.Setup.Bll
{
    /// <summary>
    /// Standard Base64 decoding of a character array.
    /// </summary>
    public class Base64Decoder
    {
        private readonly char[] _source;

        public Base64Decoder(char[] source)
        {
            _source = source;
        }

        public byte[] GetDecoded()
        {
            return Convert.FromBase64CharArray(_source, 0, _source.Length);
        }
    }
}
