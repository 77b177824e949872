using System;

namespace POS
{
    /// <summary>Global settings and INI-file access (Win32 GetPrivateProfileString wrapper).</summary>
    public static class API
    {
        /// <summary>Full path of Set.Ini; set once in Program.Main.</summary>
        public static string sIniFile;
        /// <summary>Remote server address read from [Remote] Server.</summary>
        public static string strServer;
        /// <summary>Sync interval in seconds ([Remote] TimeSeq * 60).</summary>
        public static int dTime;
        /// <summary>Reads INI value [section] key from file; "" when absent.</summary>
        public static string IniReadValue(string section, string key, string filePath) => throw new NotImplementedException();
        /// <summary>Writes INI value [section] key=value into file.</summary>
        public static void IniWriteValue(string section, string key, string value, string filePath) => throw new NotImplementedException();
    }
}
