/*
 * Pairs Encrypt and Decrypt over fixed static key and IV fields, and adds Md5For32 as a one-way
 * hash. The methods do not depend on each other and need no call order. Only the AES pair is
 * reversible.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace KSSecurity
{
    /// <summary>
    /// 密码、金额加密：AES(CBC, PKCS7) 固定密钥，UTF-8 文本，Base64 输出；同一明文总得到同一密文（存库后直接比对）
    /// </summary>
    public static class Security
    {
        private static readonly byte[] mKey = Encoding.ASCII.GetBytes("KSPOS.C8.Sec.Key");
        private static readonly byte[] mIV = Encoding.ASCII.GetBytes("KSPOS.C8.Sec.IV!");

        /// <summary>
        /// 加密
        /// </summary>
        public static string Encrypt(string text)
        {
            using (Rijndael aes = Rijndael.Create())
            using (ICryptoTransform ct = aes.CreateEncryptor(mKey, mIV))
            {
                // Unlike Decrypt there is no empty-string shortcut. Null throws in GetBytes, and
                // "" still encrypts to one 16-byte padding block (24 Base64 chars).
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(ct.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        /// <summary>
        /// 解密，空串得空串
        /// </summary>
        public static string Decrypt(string text)
        {
            // Null or empty returns "" without running the cipher, so an empty stored value needs
            // no special case in callers.
            if (string.IsNullOrEmpty(text))
                return "";
            using (Rijndael aes = Rijndael.Create())
            using (ICryptoTransform ct = aes.CreateDecryptor(mKey, mIV))
            {
                byte[] bytes = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(ct.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        /// <summary>
        /// 32位大写MD5(UTF-8)，与总部用户密码的存法相同
        /// </summary>
        public static string Md5For32(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    // X2 writes two uppercase hex digits per byte, for example byte 10 as "0A", so
                    // the 16-byte digest becomes exactly 32 characters.
                    sb.Append(data[i].ToString("X2"));
                }
                return sb.ToString();
            }
        }
    }
}
