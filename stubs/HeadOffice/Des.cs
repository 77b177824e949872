using System.Security.Cryptography;
using System.Text;

namespace HeadOffice
{
    /// <summary>The till's KSSecurity.Des: DES (CBC, PKCS7), key "KSC8POS!", IV "C8POSDES", UTF-8 text, Base64.</summary>
    public static class Des
    {
        static readonly byte[] Key = Encoding.ASCII.GetBytes("KSC8POS!");
        static readonly byte[] IV = Encoding.ASCII.GetBytes("C8POSDES");

        public static string Decode(string text)
        {
            using DES des = DES.Create();
            des.Key = Key;
            des.IV = IV;
            byte[] bytes = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(des.DecryptCbc(bytes, IV));
        }
    }

    /// <summary>The till's KSSecurity.Security.Md5For32: MD5 of the UTF-8 text as 32 upper-case hex digits.</summary>
    public static class Md5
    {
        public static string For32(string text)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text)));
        }
    }
}
