/*
 * Tests the till's INI helpers on a fresh temporary file: reading before the file exists gives an
 * empty string, and writes create the file, its sections and keys.
 */
using System.IO;
using POS;
using Xunit;

namespace POS.Tests
{
    public class APITests
    {
        // Program.Main and frmLogin read [Local]/[Remote] keys that may not be there yet, and
        // frmLogin remembers the user id by writing into a section that may not exist.
        [Fact]
        public void IniMissingKeyReadsEmptyAndWriteCreatesFileSectionAndKey()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".Ini");
            try
            {
                Assert.Equal("", API.IniReadValue("Local", "UserID", file));

                API.IniWriteValue("Remote", "Server", "http://127.0.0.1:6001", file);
                API.IniWriteValue("Local", "UserID", "收银员", file);
                API.IniWriteValue("Remote", "TimeSeq", "5", file);
                // Section and key names match regardless of case, so this replaces the Server
                // value in [Remote] and keeps the first spelling, instead of adding a section.
                API.IniWriteValue("remote", "server", "http://127.0.0.1:6002", file);

                Assert.Equal("收银员", API.IniReadValue("Local", "UserID", file));
                Assert.Equal("http://127.0.0.1:6002", API.IniReadValue("Remote", "Server", file));
                Assert.Equal("5", API.IniReadValue("Remote", "TimeSeq", file));
                Assert.Equal("", API.IniReadValue("Local", "TimeSeq", file));
                // Sections stay in the order first written, and a new key goes to the end of its
                // own section, so TimeSeq follows Server.
                Assert.Equal(new[] { "[Remote]", "Server=http://127.0.0.1:6002", "TimeSeq=5", "[Local]", "UserID=收银员" },
                    File.ReadAllLines(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
