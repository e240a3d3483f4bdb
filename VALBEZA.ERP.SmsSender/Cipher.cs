/*
 * Wraps CipherUtility's AES encryption behind a fixed access string. Each public method first
 * checks that the caller's password equals a built-in constant, then works with the built-in key
 * and salt. Every failure, including a wrong password, is caught and reported as a null return
 * rather than an exception. The Base64 variants add an extra Base64 layer over the UTF-16 bytes of
 * the already Base64 ciphertext, and DecryptBase64 removes that layer before calling Decrypt.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using VALBEZA.ERP.SmsSender;

namespace VALBEZA.ERP.SmsSender
{
    public static class Cipher
    {

        public static string Encrypt(string plainText, string password)
        {
            try
            {
                // The SecurityException thrown here is caught by this method's own catch, so a
                // missing or wrong password yields null and never reaches the caller as an
                // exception.
                if (string.IsNullOrEmpty(password) || "KEY_PLACEHOLDER" != password)
                    throw new System.Security.SecurityException("عدم مجوز دسترسی به متد رمزگذاری");

                // The key is derived from the same constant the password was checked against plus
                // the fixed salt, so all callers share one key.
                return CipherUtility.Encrypt<AesManaged>(plainText, "KEY_PLACEHOLDER", "SALT_PLACEHOLDER");
            }
            catch (Exception ex)
            {
           
                return null;
            }
        }

        public static string EncryptBase64(string plainText, string password)
        {
            try
            {
                if (string.IsNullOrEmpty(password) || "KEY_PLACEHOLDER" != password)
                    throw new System.Security.SecurityException("عدم مجوز دسترسی به متد رمزگذاری");

                // If Encrypt returns null, EncodeTo64 receives null, fails inside its own catch
                // and also returns null, so the null carries through.
                string encryptText = Encrypt(plainText, password);
               
                // The output is double encoded: Base64 of the UTF-16 bytes of a Base64 string. A
                // 24-character ciphertext becomes 48 bytes and then 64 characters.
                return EncodeTo64(encryptText);
            }
            catch (Exception ex)

            {
             
                return null;
            }
        }

        public static string Decrypt(string cipherText, string password)
        {
            try
            {
                // As in Encrypt, a wrong password ends in this method's catch and returns null.
                if (string.IsNullOrEmpty(password) || "KEY_PLACEHOLDER" != password)
                    throw new System.Security.SecurityException("عدم مجوز دسترسی به متد رمزگشایی");

                return CipherUtility.Decrypt<AesManaged>(cipherText, "KEY_PLACEHOLDER", "SALT_PLACEHOLDER");
            }
            catch (Exception ex)
            {

                return null;
            }
        }

        public static string DecryptBase64(string cipherTextBase64, string password)
        {
            try
            {
                if (string.IsNullOrEmpty(password) || "KEY_PLACEHOLDER" != password)
                    throw new System.Security.SecurityException("عدم مجوز دسترسی به متد رمزگشایی");


                // Reverses EncodeTo64. If the input is not valid Base64, cipherText is null, and
                // Decrypt's catch then returns null.
                string cipherText = DecodeFrom64(cipherTextBase64);
                return Decrypt(cipherText, password);
            }
            catch (Exception ex)
            {

                return null;
            }
        }


        /// <summary>
        /// Uses UTF-16 (Encoding.Unicode), which DecodeFrom64 must match to recover the same
        /// string.
        /// </summary>
        private static string EncodeTo64(string toEncode)
        {
            try
            {
                byte[] toEncodeAsBytes
      = System.Text.Encoding.Unicode.GetBytes(toEncode);
                return Convert.ToBase64String(toEncodeAsBytes);
            }
            catch (Exception ex)
            { return null; }
           
        }

        private static string DecodeFrom64(string toDecode)
        {
            try
            {
                byte[] toDecodeAsBytes
              = Convert.FromBase64String(toDecode);
                return System.Text.Encoding.Unicode.GetString(toDecodeAsBytes);
            }
            catch (Exception ex)
            {
               
                return null;
            }
        }
    }
}
