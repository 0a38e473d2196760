/*
 * Encrypts and decrypts byte arrays and files with the RijndaelManaged symmetric cipher, using the
 * configurable Mode and Padding and passing the Salt argument as the cipher key. The byte-array
 * Encrypt and Decrypt do the work; the file overloads read the whole source into memory, call
 * them, and may write the result to a destination file.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace Syrevex.Utilities
{
    public class RSAEncryptor : IEncryptor
    {
        public CipherMode Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }
        private CipherMode _Mode = CipherMode.ECB;

        public PaddingMode Padding
        {
            get { return _Padding; }
            set { _Padding = value; }
        }
        /// <summary>
        /// With zero padding, decryption keeps the pad: a 20-byte input encrypts to 32 bytes and
        /// decrypts back to 32 bytes, the last 12 of them zero.
        /// </summary>
        private PaddingMode _Padding = PaddingMode.Zeros;

        public RSAEncryptor()
        {
        }

        public byte[] Encrypt(byte[] Salt, byte[] IV, byte[] Data)
        {
            // Salt is used as the key, so its length must be a Rijndael key size: 16, 24 or 32
            // bytes.
            ICryptoTransform pwdTransform = new RijndaelManaged() { Mode = Mode, Padding = this.Padding }.CreateEncryptor(Salt, IV);
            byte[] transformedBytes = null;
            using (MemoryStream cipherStream = new MemoryStream())
            {
                using (CryptoStream cryptoStream = new CryptoStream(cipherStream, pwdTransform, CryptoStreamMode.Write))
                {
                    cryptoStream.Write(Data, 0, Data.Length);
                    // FlushFinalBlock pads and writes the last block, which must happen before the
                    // memory stream is copied out, or that block would be missing.
                    cryptoStream.FlushFinalBlock();

                    transformedBytes = cipherStream.ToArray();
                }
            }

            return transformedBytes;
        }

        public byte[] Encrypt(byte[] Salt, byte[] IV, string Source)
        {
            byte[] data = FromFile(Source);
            if (data == null) { return ( null ); }

            return Encrypt(Salt, IV, data);
        }

        public void Encrypt(byte[] Salt, byte[] IV, byte[] Data, string Dest)
        {
            byte[] transformedBytes = Encrypt(Salt, IV, Data);
            ToFile(transformedBytes, Dest);
        }

        public void Encrypt(byte[] Salt, byte[] IV, string Source, string Dest)
        {
            byte[] data = FromFile(Source);
            if (data == null) { return; }

            Encrypt(Salt, IV, data, Dest);
        }

        public byte[] Decrypt(byte[] Salt, byte[] IV, byte[] EncryptedData)
        {
            ICryptoTransform pwdTransform = new RijndaelManaged() { Mode = Mode, Padding = this.Padding }.CreateDecryptor(Salt, IV);

            byte[] transformedBytes = null;
            using (MemoryStream cipherStream = new MemoryStream(EncryptedData))
            {
                using (CryptoStream cryptoStream = new CryptoStream(cipherStream, pwdTransform, CryptoStreamMode.Read))
                {
                    // Plaintext is never longer than its ciphertext, so a buffer of that length is
                    // large enough; the result is trimmed to the count that Read reports.
                    byte[] dummy = new byte[EncryptedData.Length];
                    int DecryptedCount = cryptoStream.Read(dummy, 0, dummy.Length);

                    transformedBytes = new byte[DecryptedCount];
                    Array.Copy(dummy, 0, transformedBytes, 0, DecryptedCount);
                }
            }

            return transformedBytes;
        }

        public void Decrypt(byte[] Salt, byte[] IV, byte[] EncryptedData, string Dest)
        {
            byte[] transformedBytes = Decrypt(Salt, IV, EncryptedData);
            ToFile(transformedBytes, Dest);
        }

        public byte[] Decrypt(byte[] Salt, byte[] IV, string Source)
        {
            byte[] data = FromFile(Source);
            if (data == null) { return ( null ); }

            return Decrypt(Salt, IV, data);
        }

        public void Decrypt(byte[] Salt, byte[] IV, string Source, string Dest)
        {
            byte[] data = FromFile(Source);
            if (data == null) { return; }

            byte[] transformedBytes = Decrypt(Salt, IV, data);
            ToFile(transformedBytes, Dest);
        }

        private void ToFile(byte[] Data, string Dest)
        {
            FileInfo DestInfo = new FileInfo(Dest);
            // FileMode.Create truncates any existing file, so the destination is overwritten.
            using (FileStream Stream = DestInfo.Open(FileMode.Create, FileAccess.ReadWrite))
            {
                Stream.Write(Data, 0, Data.Length);
            }
        }

        /// <summary>
        /// Reads the whole file into one array; a missing file makes Open throw
        /// FileNotFoundException.
        /// </summary>
        private byte[] FromFile(string Source)
        {
            byte[] Data = null;
            FileInfo SourceInfo = new FileInfo(Source);
            using (FileStream Stream = SourceInfo.Open(FileMode.Open, FileAccess.Read))
            {
                Data = new byte[Stream.Length];
                Stream.Read(Data, 0, (int)Stream.Length);
            }
            return Data;
        }
    }
}
