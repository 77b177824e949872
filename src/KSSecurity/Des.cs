using System;

namespace KSSecurity
{
    /// <summary>DES text encoding for the remote web-service identity/messages.</summary>
    public static class Des
    {
        /// <summary>DES-encrypts text (identity JSON, timestamp) to Base64/hex text sent to POSWebService.</summary>
        public static string Encode(string text) => throw new NotImplementedException();
        /// <summary>Decrypts a message returned by POSWebService.</summary>
        public static string Decode(string text) => throw new NotImplementedException();
    }
}
