using System;
using QUADATO.Harness.Common.Exceptions;
using Xunit;

namespace QUADATO.Harness.Common.Tests
{
    /// <summary>
    /// 025's project file exceptions pass the file name as message argument, and 018 hands their Message on
    /// to the API; RedPillMod asserts go on unless the caller asks for the failure to be thrown.
    /// </summary>
    public class ExceptionAndAssertTests
    {
        private class FileLocked : MultiLangException
        {
            public FileLocked(string fileName) : base(new object[] { fileName }) { }
        }

        [Fact]
        public void ArgumentExceptionWithoutLrsTextCarriesItsArguments()
        {
            Assert.Equal("plan.hxz", new FileLocked("plan.hxz").Message);
            Assert.Equal("text", new MultiLangException("text").Message);
        }

        [Fact]
        public void AssertThrowsOnlyWhenAskedTo()
        {
            RedPillMod.Silent = true;
            Assert.False(RedPillMod.Assert(false, "dev", "reported only", false, true, false));
            Assert.True(RedPillMod.Assert(true, "dev", "fine", raiseException: true));
            Assert.Throws<InvalidOperationException>(() => RedPillMod.Assert(false, "dev", "stop", raiseException: true));
        }
    }
}
