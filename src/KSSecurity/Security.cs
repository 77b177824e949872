using System;

namespace KSSecurity
{
    /// <summary>Password / amount encryption.</summary>
    public static class Security
    {
        /// <summary>Symmetric encryption of text (passwords, amounts, register code) to a printable string (&gt;= 36 chars: callers take Substring(0, 36)).</summary>
        public static string Encrypt(string text) => throw new NotImplementedException();
        /// <summary>Inverse of Encrypt.</summary>
        public static string Decrypt(string text) => throw new NotImplementedException();
        /// <summary>32-char hex MD5 of text (login password hash).</summary>
        public static string Md5For32(string text) => throw new NotImplementedException();
    }
}
