// Stand-in for the SoftKey (YT 域天) USB dongle sample class: no dongle is present here.
using System;

namespace POS
{
    /// <summary>YT (域天) USB dongle wrapper ("SoftKey" sample class).</summary>
    public class SoftKeyPWD
    {
        /// <summary>Finds the start-th dongle; writes its device path to keyPath; returns 0 on success.</summary>
        public int FindPort(int start, ref string keyPath) => throw new NotImplementedException();
        /// <summary>Reads the two 32-bit hardware ids of the dongle at keyPath.</summary>
        public void GetID(ref int id1, ref int id2, string keyPath) => throw new NotImplementedException();
        /// <summary>Reads len bytes as a string from dongle memory at address using the hi/lo read keys; returns 0 on success.</summary>
        public int YReadString(ref string outString, int address, short len, string hKey, string lKey, string keyPath) => throw new NotImplementedException();
    }
}
