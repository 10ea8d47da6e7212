using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace E3.ExTool.Common
{
    /// <summary>
    /// Reads the encrypted settings file: AES-256-CBC with PKCS7 padding under the key and IV
    /// below, as `openssl enc -aes-256-cbc -K KEY -iv IV` writes it (see README).
    /// </summary>
    public static class CommonUtil
    {
        private const string KEY = "b284e259e62a9a83cc2fec689e095aa31855deb845d57409956c8e78419eee9a";
        private const string IV = "004771d1ad1e01909249a25e6073a024";

        /// <summary>
        /// Decrypts the buffer and returns its UTF-8 text; throws CryptographicException when the
        /// buffer was not encrypted under this key.
        /// </summary>
        public static string Decrypt(byte[] buffer)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(FromHex(KEY), FromHex(IV)))
            using (var stream = new CryptoStream(new MemoryStream(buffer), decryptor, CryptoStreamMode.Read))
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static byte[] FromHex(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }
    }
}
