/*
 * Wraps file and folder operations so that failures come back as return values (null, false or an
 * error message) instead of exceptions. GetNotExistDirectory walks up a path to find the outermost
 * folder that is still missing. CopyDirectory copies files level by level, then recurses into each
 * subfolder and passes its overwrite choice down. The create and delete helpers report only
 * success or failure as a bool.
 */
using System;
using System.IO;

namespace Welbetor.FAM3.Library
{
    /// <summary>
    /// ฟังก์ชันสำหรับ File/Folder
    /// </summary>
    public sealed class LibIo
    {
        /// <summary>
        /// ดูไดเรคทอรี่ที่ยังไม่ถูกสร้าง ในพาธ
        /// </summary>
        /// <param name="sPath"></param>
        /// <returns></returns>
        public static string GetNotExistDirectory(string sPath)
        {
            // Walks up one parent per pass until it reaches a folder that exists, or a null parent
            // above the root. For example, with C:\a\b\c where only C:\a exists, sNew becomes
            // C:\a\b\c, then C:\a\b, and C:\a ends the loop, so C:\a\b is returned. An existing or
            // null path returns the empty string.
            string sText = sPath;
            string sNew = string.Empty;

            try
            {
                while (true)
                {
                    if (sText == null || Directory.Exists(sText) == true) break;

                    sNew = sText;
                    sText = Path.GetDirectoryName(sText);
                }

                return sNew;
            }
            catch
            {
                // An exception from the path or existence checks gives null, which differs from
                // the empty string returned when the path already exists.
                return null;
            }
        }

        /// <summary>
        /// สร้างไดเรคทอรี่
        /// </summary>
        /// <param name="sPath"></param>
        /// <returns></returns>
        public static bool CreateDirectory(string sPath)
        {
            try
            {
                // Directory.CreateDirectory also creates any missing parent folders and does not
                // fail when the folder already exists, so true does not mean that anything new was
                // made.
                Directory.CreateDirectory(sPath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Copy directory
        /// </summary>
        /// <param name="sSourcePath">Source directory</param>
        /// <param name="sDestPath">Destination directory</param>
        /// <param name="sError">Error message</param>
        /// <returns>TRUE if succeed</returns>
        public static bool CopyDirectory(string sSourcePath, string sDestPath, out string sError)
        {
            // Uses the no-overwrite mode, so any file that already exists at the destination is
            // kept unchanged.
            return CopyDirectory(sSourcePath, sDestPath, false, out sError);
        }

        /// <summary>
        /// Copy directory
        /// </summary>
        /// <param name="sSourcePath">Source directory</param>
        /// <param name="sDestPath">Destination directory</param>
        /// <param name="bOverwrite">Overwrite files</param>
        /// <param name="sError">Error message</param>
        /// <returns>TRUE if succeed</returns>
        public static bool CopyDirectory(string sSourcePath, string sDestPath, bool bOverwrite, out string sError)
        {
            try
            {
                // A freshly created destination folder takes the source folder's attributes.
                // Because the new folder is empty, switching to overwrite mode cannot replace
                // anything, and it lets the simpler copy loop run.
                if (Directory.Exists(sDestPath) == false)
                {
                    Directory.CreateDirectory(sDestPath);
                    File.SetAttributes(sDestPath, File.GetAttributes(sSourcePath));
                    bOverwrite = true;
                }

                if (bOverwrite == true)
                {
                    foreach (string sFile in Directory.GetFiles(sSourcePath))
                    {
                        string sDestFile = System.IO.Path.Combine(sDestPath, System.IO.Path.GetFileName(sFile));
                        File.Copy(sFile, sDestFile, true);
                    }
                }
                else
                {
                    foreach (string sSourceFile in Directory.GetFiles(sSourcePath))
                    {
                        string sDestFile = System.IO.Path.Combine(sDestPath, System.IO.Path.GetFileName(sSourceFile));

                        // In no-overwrite mode an existing destination file is skipped silently
                        // and is not reported in sError.
                        if (File.Exists(sDestFile) == false)
                            File.Copy(sSourceFile, sDestFile, false);
                    }
                }

                foreach (string sFolder in Directory.GetDirectories(sSourcePath))
                {
                    string sDestFolder = Path.Combine(sDestPath, Path.GetFileName(sFolder));

                    // Stops at the first subfolder that fails; the inner call has already set
                    // sError. Files and folders copied before that point are left in place.
                    if (CopyDirectory(sFolder, sDestFolder, bOverwrite, out sError) == false)
                        return false;
                }
            }
            catch (Exception ex)
            {
                // A failure part-way through leaves a partial copy at the destination.
                sError = ex.Message;
                return false;
            }

            sError = "";
            return true;
        }

        /// <summary>
        /// ลบไดเรคทอรี่
        /// </summary>
        /// <param name="sPath">พาธ</param>
        /// <returns>TRUE ถ้าสำเร็จ</returns>
        public static bool DeleteDirectory(string sPath)
        {
            // A blank path is rejected before the recursive Directory.Delete, which removes every
            // file and subfolder under sPath.
            if (LibString.IsEmpty(sPath) == true) return false;

            try
            {
                Directory.Delete(sPath, true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// ลบไฟล์
        /// </summary>
        /// <param name="sPath"></param>
        /// <returns></returns>
        public static bool DeleteFile(string sPath)
        {
            try
            {
                // File.Delete does not throw for a missing file, so true is also returned when
                // nothing was deleted.
                File.Delete(sPath);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
