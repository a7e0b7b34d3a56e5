using System;

namespace selriTec.TechGenie.Retail.Setup.Bll
{
    /// <summary>
    /// Standard Base64 encoding of a byte array.
    /// </summary>
    public class Base64Encoder
    {
        private readonly byte[] _source;

        public Base64Encoder(byte[] source)
        {
            _source = source;
        }

        public char[] GetEncoded()
        {
            return Convert.ToBase64String(_source).ToCharArray();
        }
    }
}
