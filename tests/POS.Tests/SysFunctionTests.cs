/*
 * Checks that SysFunction.GetCodeBarVerify accepts a valid thirteen-digit code and rejects a
 * changed last digit or a twelve-digit code.
 */
using POS;
using Xunit;

namespace POS.Tests
{
    public class SysFunctionTests
    {
        [Fact]
        public void EanCheckDigitAcceptsValidAndRejectsWrongDigitOrLength()
        {
            Assert.True(SysFunction.GetCodeBarVerify("4006381333931"));
            Assert.False(SysFunction.GetCodeBarVerify("4006381333932"));
            Assert.False(SysFunction.GetCodeBarVerify("400638133393"));
        }
    }
}
