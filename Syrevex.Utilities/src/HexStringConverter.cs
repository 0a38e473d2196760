/*
 * Parses a string of hexadecimal digit pairs into bytes; for example "0AFF" becomes 0x0A, 0xFF.
 */
using System;

namespace Syrevex.Utilities
{
    public class HexStringConverter
    {
        public static byte[] ToByteArray(string HexString)
        {
            int NumberChars = HexString.Length;
            // The length must be even; an odd final digit makes Substring throw.
            byte[] Bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
                Bytes[i / 2] = Convert.ToByte(HexString.Substring(i, 2), 16);
            return Bytes;
        }
    }
}
