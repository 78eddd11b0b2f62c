using Xunit;

namespace Welbetor.FAM3.Library.Tests
{
    /// <summary>
    /// LibProcess: single instance and memory trimming
    /// </summary>
    public class LibProcessTests
    {
        [Fact]
        public void ReduceMemoryUsageReportsItsResult()
        {
            // Windows trims the working set; Mono refuses and says why
            bool bResult = LibProcess.ReduceMemoryUsage(out string sError);
            Assert.Equal(bResult, sError == "");
        }
    }
}
