/*
 * Finds another running copy of this program, brings a window to the front, and trims this
 * process's memory. GetPreviousProcess matches other processes by name and executable path. The
 * process it returns supplies an id or a window handle for WakeupWindow, which restores a
 * minimised window before asking for it to be made the foreground window. Failures come back as
 * false or null instead of being thrown.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Welbetor.FAM3.Library
{
    /// <summary>
    /// ฟังก์ชันสำหรับ Process
    /// </summary>
    public sealed class LibProcess
    {
        #region "Win32 Api"

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd); 

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="nCmdShow"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        /// <summary>
        /// Show command passed to ShowWindowAsync to restore a minimised window.
        /// </summary>
        private const int SW_RESTORE = 9;

        #endregion "Win32 Api"

        /// <summary>
        /// แอคทิเปรหน้าจอของโปรเซสนั้น
        /// </summary>
        /// <param name="iProcessId">PID</param>
        /// <returns></returns>
        public static bool WakeupWindow(int iProcessId)
        {
            try
            {
                // Throws when no process has this id, and the catch then turns that into false.
                Process oProc = Process.GetProcessById(iProcessId);
                return WakeupWindow(oProc.MainWindowHandle);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// ยกหน้าต่างขึ้นมาบนสุด
        /// </summary>
        /// <param name="hWnd">หน้าต่าง ยกหน้าต่างขึ้นมาบนสุด</param>
        /// <returns></returns>
        public static bool WakeupWindow(IntPtr hWnd)
        {
            try
            {
                // The window is restored first because a minimised window would otherwise stay
                // minimised. ShowWindowAsync only posts the request and does not wait for it to
                // finish.
                if (IsIconic(hWnd) == true)
                    ShowWindowAsync(hWnd, SW_RESTORE); 

                return SetForegroundWindow(hWnd); 
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// หาโปรเซสที่กำลังทำงานอยู่
        /// </summary>
        /// <returns></returns>
        public static Process GetPreviousProcess()
        {
            Process oCurr = Process.GetCurrentProcess();
            // The name alone can match unrelated programs whose executables share a file name, so
            // the full module path is compared below, ignoring case.
            Process[] oProcs = Process.GetProcessesByName(oCurr.ProcessName);

            foreach (Process oProc in oProcs)
            {
                // Skips the current process, which always appears in its own name lookup.
                if (oProc.Id == oCurr.Id) continue;

                try
                {
                    if (String.Compare(oProc.MainModule.FileName, oCurr.MainModule.FileName, true) == 0)
                    {
                        return oProc;
                    }
                }
                catch
                {
                    // อ่านโมดูลไม่ได้ (ผู้ใช้อื่น บิตต่างกัน หรือจบไปแล้ว) ไม่ใช่โปรเซสนี้
                }

                // A process that does not match is disposed here. The matching process is returned
                // undisposed, and the caller owns it.
                oProc.Dispose();
            }

            return null;
        }

        /// <summary>
        /// ลดขนาดของเมมโมรี่ ให้เหลือที่น้อยสุดที่ตั้งไว้
        /// </summary>
        /// <param name="sError"></param>
        /// <returns></returns>
        public static bool ReduceMemoryUsage(out string sError)
        {
            sError = "";

            try
            {
                Process oProc = Process.GetCurrentProcess();
                // Lowers the maximum working set to the current minimum, which asks the OS to trim
                // this process's resident memory down to that size.
                oProc.MaxWorkingSet = oProc.MinWorkingSet;
                return true;
            }
            catch (System.ComponentModel.Win32Exception err)
            {
                sError = err.Message;
                return false;
            }
            catch (System.Exception err)
            {
                sError = err.Message;
                return false;
            }
        }
    }
}
