/*
 * Encode and Decode are inverses over one fixed key and IV: text goes UTF-8, then encrypt, then
 * Base64, and back. Because the IV never changes, equal plaintexts always give equal ciphertexts.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace KSSecurity
{
    /// <summary>
    /// 与总部接口往来的报文加密：DES(CBC, PKCS7)，密钥 "KSC8POS!"、向量 "C8POSDES"，UTF-8 文本，Base64 输出
    /// </summary>
    public static class Des
    {
        private static readonly byte[] mKey = Encoding.ASCII.GetBytes("KSC8POS!");
        private static readonly byte[] mIV = Encoding.ASCII.GetBytes("C8POSDES");

        /// <summary>
        /// 加密
        /// </summary>
        public static string Encode(string text)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform ct = des.CreateEncryptor(mKey, mIV))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                // Padding fills to the 8-byte block and always adds some. A 5-byte text gives 8
                // bytes (12 Base64 chars), and an 8-byte text gives 16 bytes.
                return Convert.ToBase64String(ct.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        /// <summary>
        /// 解密
        /// </summary>
        public static string Decode(string text)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform ct = des.CreateDecryptor(mKey, mIV))
            {
                // Text that is not Base64, or a wrong length or padding, throws. Nothing here
                // catches it.
                byte[] bytes = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(ct.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }
    }
}
