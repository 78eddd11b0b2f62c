using System;
using System.Windows.Forms;
using Xunit;

namespace Welbetor.FAM3.Library.Tests
{
    /// <summary>
    /// LibProcess: single instance and memory trimming
    /// </summary>
    public class LibProcessTests
    {
        [Fact]
        public void FindAndRaiseTheInstance()
        {
            // no other instance of this program runs
            Assert.Null(LibProcess.GetPreviousProcess());
            using (Form oForm = new Form())
            {
                oForm.Show();
                Assert.True(LibProcess.WakeupWindow(oForm.Handle));
            }
            // A zero handle and -1 are both refused with false.
            Assert.False(LibProcess.WakeupWindow(IntPtr.Zero));
            Assert.False(LibProcess.WakeupWindow(-1));
        }

        [Fact]
        public void ReduceMemoryUsageReportsItsResult()
        {
            // Windows trims the working set; Mono refuses and says why
            bool bResult = LibProcess.ReduceMemoryUsage(out string sError);
            // The error text is empty exactly when the call reports success.
            Assert.Equal(bResult, sError == "");
        }
    }
}
