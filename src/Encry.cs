/*
 * Encode and Decode are inverses. Encode turns the text into UTF-8 bytes, runs them through Xor
 * and then Base64. Decode undoes Base64 and runs the same Xor, because XOR with the same key
 * restores the bytes.
 */
using System;
using System.Text;

namespace POS
{
    /// <summary>
    /// 授权信息编码：UTF-8 字节与密钥循环异或后转 Base64
    /// </summary>
    public static class Encry
    {
        private static readonly byte[] mKey = Encoding.ASCII.GetBytes("KSPOS-C8-Encry");

        /// <summary>
        /// 编码
        /// </summary>
        public static string Encode(string text)
        {
            return Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>
        /// 解码
        /// </summary>
        public static string Decode(string text)
        {
            return Encoding.UTF8.GetString(Xor(Convert.FromBase64String(text)));
        }

        /// <summary>
        /// Overwrites the given array in place and returns that same array. Both callers pass
        /// freshly made arrays.
        /// </summary>
        private static byte[] Xor(byte[] bytes)
        {
            for (int i = 0; i < bytes.Length; i++)
            {
                // Byte i uses key byte i modulo the key length, so the key repeats along input
                // longer than itself.
                bytes[i] = (byte)(bytes[i] ^ mKey[i % mKey.Length]);
            }
            return bytes;
        }
    }
}
