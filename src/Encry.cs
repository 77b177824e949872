using System;

namespace POS
{
    /// <summary>Reversible text encoding used for the licence/verification cookie.</summary>
    public static class Encry
    {
        /// <summary>Encodes the verification text before it is stored (SysFunction.cs:1859, 1943).</summary>
        public static string Encode(string text) => throw new NotImplementedException();
        /// <summary>Decodes the stored licence cookie / verification text.</summary>
        public static string Decode(string text) => throw new NotImplementedException();
    }
}
