// Stand-in for the SoftKey (YT 域天) USB dongle sample class: no dongle is present here. FindPort finds
// none, and a dongle that isn't there has no ids and no memory to read.
using System;

namespace POS
{
    /// <summary>YT (域天) USB dongle wrapper ("SoftKey" sample class).</summary>
    public class SoftKeyPWD
    {
        /// <summary>Error code: no dongle found at the place asked.</summary>
        private const int NotFoundKey = -92;

        /// <summary>Finds the start-th dongle; writes its device path to keyPath; returns 0 on success.</summary>
        public int FindPort(int start, ref string keyPath)
        {
            keyPath = "";
            return NotFoundKey;
        }

        /// <summary>Reads the two 32-bit hardware ids of the dongle at keyPath.</summary>
        public void GetID(ref int id1, ref int id2, string keyPath)
        {
            id1 = 0;
            id2 = 0;
        }

        /// <summary>Reads len bytes as a string from dongle memory at address using the hi/lo read keys; returns 0 on success.</summary>
        public int YReadString(ref string outString, int address, short len, string hKey, string lKey, string keyPath)
        {
            outString = "";
            return NotFoundKey;
        }
    }
}
