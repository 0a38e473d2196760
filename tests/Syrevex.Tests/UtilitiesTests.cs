/*
 * Tests for the utility helpers: a key-and-IV cipher on byte arrays and on files, HSB colour
 * conversion, hex-string parsing and XML text escaping. Each test builds its inputs, runs a
 * conversion and its inverse where one exists, and checks both results and the exception types
 * thrown on bad input.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Syrevex.Utilities;
using Xunit;

namespace Syrevex.Tests
{
    public class UtilitiesTests
    {
        /// <summary>
        /// A 16-byte ASCII key and a 16-byte IV, shared by both cipher tests.
        /// </summary>
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("0123456789abcdef");
        private static readonly byte[] IV = new byte[16];

        [Fact]
        public void CipherRoundTripsThroughBytesAndFiles()
        {
            IEncryptor encryptor = new RSAEncryptor();
            byte[] plain = Encoding.UTF8.GetBytes("a settings string");
            byte[] cipher = encryptor.Encrypt(Key, IV, plain);
            Assert.NotEqual(plain, cipher);
            // Zero padding leaves zeros after the text.
            Assert.Equal("a settings string", Encoding.UTF8.GetString(encryptor.Decrypt(Key, IV, cipher)).TrimEnd('\0'));

            // With PKCS7 the padding is removed on decrypt, so the file round trip can compare
            // exact bytes without trimming zeros.
            encryptor.Padding = PaddingMode.PKCS7;
            string source = Path.GetTempFileName(), encrypted = Path.GetTempFileName(), decrypted = Path.GetTempFileName();
            File.WriteAllBytes(source, plain);
            encryptor.Encrypt(Key, IV, source, encrypted);
            encryptor.Decrypt(Key, IV, encrypted, decrypted);
            Assert.Equal(plain, File.ReadAllBytes(decrypted));
            foreach (string file in new[] { source, encrypted, decrypted }) File.Delete(file);
        }

        [Fact]
        public void CipherErrors()
        {
            IEncryptor encryptor = new RSAEncryptor();
            // A random GUID file name in the temp folder does not exist, so the path overload must
            // throw FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => encryptor.Decrypt(Key, IV, Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())));
            encryptor.Padding = PaddingMode.PKCS7;
            // The padding switch comes first because only a PKCS7 padding check can reject the
            // wrong key's output; ThrowsAny also accepts subclasses of CryptographicException.
            Assert.ThrowsAny<CryptographicException>(() => encryptor.Decrypt(Encoding.ASCII.GetBytes("fedcba9876543210"), IV, encryptor.Encrypt(Key, IV, new byte[3])));
        }

        [Fact]
        public void HsbColourConvertsBothWays()
        {
            // Hue 120 at full saturation and brightness 0.5 is expected to give pure green,
            // 0,255,0.
            Assert.Equal(Color.FromArgb(255, 0, 255, 0).ToArgb(), HSBColor.FromAhsb(255, 120, 1, 0.5f).ToColor().ToArgb());
            // The colours vary alpha, including a nearly transparent grey with zero saturation;
            // comparing ToArgb values checks only the packed ARGB numbers.
            foreach (Color colour in new[] { Color.FromArgb(200, 30, 144, 255), Color.FromArgb(255, 250, 128, 114), Color.FromArgb(10, 128, 128, 128), Color.FromArgb(255, 139, 0, 139) })
            {
                Assert.Equal(colour.ToArgb(), HSBColor.FromColor(colour).ToColor().ToArgb());
            }
            HSBColor wrapped = HSBColor.FromAhsb(255, -30, 2, -1);
            // Out-of-range parts are normalised: hue -30 wraps to 330, saturation 2 clamps to 1
            // and brightness -1 clamps to 0.
            Assert.Equal(new[] { 330f, 1f, 0f }, new[] { wrapped.H, wrapped.S, wrapped.B });
            // Alpha is not clamped: 256 throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => HSBColor.FromAhsb(256, 0, 0, 0));
        }

        [Fact]
        public void HexStringConvertsToBytes()
        {
            // Upper- and lower-case digits both parse, two characters per byte.
            Assert.Equal(new byte[] { 0x0a, 0xff, 0x10 }, HexStringConverter.ToByteArray("0aFF10"));
            Assert.Throws<FormatException>(() => HexStringConverter.ToByteArray("zz"));
            // An odd-length string such as "abc" throws ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => HexStringConverter.ToByteArray("abc"));
        }

        [Fact]
        public void UnescapeUndoesEscape()
        {
            // The calls compile on a null writer only as extension methods, so Escape and Unescape
            // must not use the receiver.
            XmlWriter writer = null;
            // The text already holds "&lt;" beside a bare "&", so the round trip matches only if
            // the ampersand escape is undone exactly once.
            string text = "literal &lt; text & <a b='c' d=\"e\">";
            Assert.Equal(text, writer.Unescape(writer.Escape(text)));
        }
    }
}
