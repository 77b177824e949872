using KSSecurity;
using POS;
using Xunit;

namespace POS.Tests
{
    public class KSSecurityTests
    {
        // frmLogin.CheckUserPassword accepts handlers.password when it equals Md5For32(typed text);
        // head office stores that hash as upper-case hex MD5 of UTF-8 (SysDownRmoData.Md5For32).
        [Fact]
        public void LoginPasswordHashMatchesStoredUpperCaseMd5()
        {
            Assert.Equal("E10ADC3949BA59ABBE56E057F20F883E", Security.Md5For32("123456"));
            Assert.Equal(SysDownRmoData.Md5For32("收银员密码"), Security.Md5For32("收银员密码"));
            Assert.NotEqual(Security.Md5For32("123456"), Security.Md5For32("123457"));
        }

        // frmGetRight and the member password compare Encrypt(typed) with a stored value, so the
        // same text must always give the same cipher text; login calls Decrypt("") before anything.
        [Fact]
        public void SecurityEncryptIsStableAndRoundTrips()
        {
            string s = Security.Encrypt("余额 123.45");
            Assert.Equal(s, Security.Encrypt("余额 123.45"));
            Assert.Equal("余额 123.45", Security.Decrypt(s));
            Assert.Equal("", Security.Decrypt(""));
            Assert.True(Security.Encrypt("K*" + Security.Encrypt("602011") + "&8").Length >= 36);
        }

        [Fact]
        public void DesAndEncryRoundTripChineseText()
        {
            string json = "[{\"FTimeStamp\":\"0\",\"FIdentify\":\"门店收银01\",\"FCommand\":\"select * from 商品\"}]";
            string des = Des.Encode(json);
            Assert.NotEqual(json, des);
            Assert.Equal(json, Des.Decode(des));

            string notes = "'mHostname':'收银机','Times':1,'TimeTotal':30";
            string enc = Encry.Encode(notes);
            Assert.DoesNotContain("收银机", enc);
            Assert.Equal(notes, Encry.Decode(enc));
        }
    }
}
