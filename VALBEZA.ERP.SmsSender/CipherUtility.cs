/*
 * Encrypts and decrypts strings with any SymmetricAlgorithm that has a parameterless constructor,
 * deriving both key and IV from a password and salt through Rfc2898DeriveBytes. Text is written as
 * UTF-16 before encryption and the ciphertext travels as Base64. Decrypt therefore only reverses
 * output that Encrypt made with the same algorithm, password and salt.
 */
namespace VALBEZA.ERP.SmsSender
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    internal static class CipherUtility
    {

        public static string Encrypt<T>(string value, string password, string salt)
            where T : SymmetricAlgorithm, new()
        {
            // The salt bytes are the UTF-16 encoding of the salt string, two bytes per character.
            DeriveBytes rgb = new Rfc2898DeriveBytes(password, Encoding.Unicode.GetBytes(salt));

            SymmetricAlgorithm algorithm = new T();

            // Key and then IV are drawn in sequence from one derived byte stream, so Decrypt must
            // request them in the same order and sizes to get the same values. For AesManaged's
            // default 256-bit key and 128-bit block, >> 3 gives 32 key bytes and 16 IV bytes.
            byte[] rgbKey = rgb.GetBytes(algorithm.KeySize >> 3);
            byte[] rgbIV = rgb.GetBytes(algorithm.BlockSize >> 3);

            ICryptoTransform transform = algorithm.CreateEncryptor(rgbKey, rgbIV);

            using (MemoryStream buffer = new MemoryStream())
            {
                using (CryptoStream stream = new CryptoStream(buffer, transform, CryptoStreamMode.Write))
                {
                    using (StreamWriter writer = new StreamWriter(stream, Encoding.Unicode))
                    {
                        writer.Write(value);
                    }
                }
                // Read only after the writer and CryptoStream are disposed, because closing them
                // flushes the final padded block into buffer; ToArray still works on the closed
                // MemoryStream.
                return Convert.ToBase64String(buffer.ToArray());
            }
        }

        public static string Decrypt<T>(string text, string password, string salt)
           where T : SymmetricAlgorithm, new()
        {
            DeriveBytes rgb = new Rfc2898DeriveBytes(password, Encoding.Unicode.GetBytes(salt));

            SymmetricAlgorithm algorithm = new T();

            byte[] rgbKey = rgb.GetBytes(algorithm.KeySize >> 3);
            byte[] rgbIV = rgb.GetBytes(algorithm.BlockSize >> 3);

            ICryptoTransform transform = algorithm.CreateDecryptor(rgbKey, rgbIV);

            // Text that is not valid Base64 throws FormatException here, before any decryption
            // starts.
            using (MemoryStream buffer = new MemoryStream(Convert.FromBase64String(text)))
            {
                using (CryptoStream stream = new CryptoStream(buffer, transform, CryptoStreamMode.Read))
                {
                    using (StreamReader stream2 = new StreamReader(stream, Encoding.Unicode))
                    {
                        return stream2.ReadToEnd();
                    }
                }
            }
        }
    }
}
