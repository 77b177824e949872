/*
 * Encrypts text with AES into a Base64 string and decrypts it back. Both methods set up the cipher
 * the same way: the key string's UTF-8 bytes, ECB mode and PKCS7 padding. A string can only be
 * recovered with the same key text.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace POS.Common {
    /// <summary>
    /// AES加密
    /// </summary>
    public static class AES {
        /// <summary>
        /// AES加密(采用ECB模式，PKCS7填充，QR-code二维码只有ASCII字符)
        /// </summary>
        /// <param name="encryptStr">明文</param>
        /// <param name="key">密钥(16，24，32字节)</param>
        public static string Encrypt(string encryptStr, string key) {
            // The key length counts UTF-8 bytes, not characters, so non-ASCII characters in the
            // key take several bytes each.
            byte[] bKey = Encoding.UTF8.GetBytes(key);
            byte[] bStr = Encoding.UTF8.GetBytes(encryptStr);
            RijndaelManaged aes = new RijndaelManaged();
            aes.Key = bKey;
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = aes.CreateEncryptor();

            // PKCS7 pads to the next 16-byte boundary. A 5-byte text becomes 16 bytes and 24
            // Base64 characters, while a 16-byte text gains a full pad block and becomes 32 bytes.
            byte[] encryptByte = cTransform.TransformFinalBlock(bStr, 0, bStr.Length);
            return Convert.ToBase64String(encryptByte, 0, encryptByte.Length);
        }

        /// <summary>
        /// AES解密(采用ECB模式，PKCS7填充，QR-code二维码只有ASCII字符)
        /// </summary>
        /// <param name="decryptStr">密文</param>
        /// <param name="key">密钥</param>
        public static string Decrypt(string decryptStr, string key) {
            byte[] bKey = Encoding.UTF8.GetBytes(key);
            byte[] bStr = Convert.FromBase64String(decryptStr);
            RijndaelManaged aes = new RijndaelManaged();
            aes.Key = bKey;
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = aes.CreateDecryptor();

            byte[] decryptByte = cTransform.TransformFinalBlock(bStr, 0, bStr.Length);
            return Encoding.UTF8.GetString(decryptByte);
        }
    }
}
