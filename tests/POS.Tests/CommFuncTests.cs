using System;
using POS;
using Xunit;

namespace POS.Tests
{
    public class CommFuncTests
    {
        // Almost every column read goes through these: NULL columns and empty text boxes give the
        // type's default, number text is parsed.
        [Fact]
        public void ConversionsTurnDBNullAndEmptyIntoDefaultsAndParseNumberText()
        {
            Assert.Equal(0m, CommFunc.ConvertDBNullToDecimal(DBNull.Value));
            Assert.Equal(0m, CommFunc.ConvertDBNullToDecimal(""));
            Assert.Equal(12.5m, CommFunc.ConvertDBNullToDecimal("12.50"));
            Assert.Equal(0, CommFunc.ConvertDBNullToInt32(DBNull.Value));
            Assert.Equal(0, CommFunc.ConvertDBNullToInt32(" "));
            Assert.Equal(42, CommFunc.ConvertDBNullToInt32("42"));
            Assert.Equal(0L, CommFunc.ConvertDBNullToInt64(null));
            Assert.Equal("", CommFunc.ConvertDBNullToString(DBNull.Value));
            Assert.False(CommFunc.ConvertDBNullToBool(DBNull.Value));
            Assert.True(CommFunc.ConvertDBNullToBool("1"));
            // NULL dates are sent on as SqlDbType.DateTime parameters (SysDownRmoData), which refuse
            // anything before 1753.
            Assert.Equal(new DateTime(1900, 1, 1), CommFunc.ConvertDBNullToDateTime(DBNull.Value));
            Assert.Equal(new DateTime(2024, 5, 6), CommFunc.ConvertDBNullToDateTime("2024-05-06"));
        }

        [Fact]
        public void PhoneNumberMustBeElevenDigitMainlandMobile()
        {
            Assert.True(CommFunc.IsValidPhoneNumber("13800138000"));
            Assert.False(CommFunc.IsValidPhoneNumber("1380013800"));
            Assert.False(CommFunc.IsValidPhoneNumber("12800138000"));
            Assert.False(CommFunc.IsValidPhoneNumber(""));
        }
    }
}
