using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace Welbetor.FAM3.Library
{
    /// <summary>
    /// ฟังก์ชันสำหรับ *.ini file
    /// </summary>
    public sealed class LibIniFile
    {
        /// <summary>
        /// สตริงมีความยาวสูงสุด 64
        /// </summary>
        private const uint MaxNumberSize = 64;

        #region "Win32 API"
        /// <summary>
        /// 
        /// </summary>
        /// <param name="lpAppName"></param>
        /// <param name="lpKeyName"></param>
        /// <param name="lpDefault"></param>
        /// <param name="lpReturnedString"></param>
        /// <param name="nSize"></param>
        /// <param name="lpFileName"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lpAppName"></param>
        /// <param name="lpKeyName"></param>
        /// <param name="lpDefault"></param>
        /// <param name="lpReturnedString"></param>
        /// <param name="nSize"></param>
        /// <param name="lpFileName"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, [In, Out] char[] lpReturnedString, uint nSize, string lpFileName);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lpAppName"></param>
        /// <param name="lpKeyName"></param>
        /// <param name="nDefault"></param>
        /// <param name="lpFileName"></param>
        /// <returns></returns>
        [DllImport("KERNEL32.DLL", CharSet = CharSet.Auto)]
        public static extern uint GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lpAppName"></param>
        /// <param name="lpszReturnBuffer"></param>
        /// <param name="nSize"></param>
        /// <param name="lpFileName"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern uint GetPrivateProfileSection(string lpAppName, [In, Out] char[] lpszReturnBuffer, uint nSize, string lpFileName);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lpszReturnBuffer"></param>
        /// <param name="nSize"></param>
        /// <param name="lpFileName"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern uint GetPrivateProfileSectionNames([In, Out] char[] lpszReturnBuffer, uint nSize, string lpFileName);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lpAppName"></param>
        /// <param name="lpKeyName"></param>
        /// <param name="lpString"></param>
        /// <param name="lpFileName"></param>
        /// <returns></returns>
        [DllImport("KERNEL32.DLL", CharSet = CharSet.Auto)]
        public static extern uint WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lpAppName"></param>
        /// <param name="lpString"></param>
        /// <param name="lpFileName"></param>
        /// <returns></returns>
        [DllImport("KERNEL32.DLL", CharSet = CharSet.Auto)]
        public static extern uint WritePrivateProfileSection(string lpAppName, string lpString, string lpFileName);
        #endregion

        /// <summary>
        /// อ่านค่าข้อความ
        /// </summary>
        /// <param name="sAppName">[แอปพลิเคชัน]</param>
        /// <param name="sKeyName">คีย์</param>
        /// <param name="sDefault">ดีฟอลต์ของคีย์</param>
        /// <param name="iSize">ความยาวสูงสุด</param>
        /// <param name="sFilePath">เส้นทาไฟล์</param>
        /// <returns>ค่าสาระสำคัญหาด้วยคีย์ ถ้าไม่มี ให้ค่าดีฟอลต์</returns>
        public static string GetString(string sAppName, string sKeyName, string sDefault, uint iSize, string sFilePath)
        {
            // Capacity and nSize are both iSize characters, and the API writes at most iSize - 1
            // of them plus a terminator, so longer values come back cut short. The return count is
            // ignored; a missing key or file yields sDefault, and a null sDefault yields an empty
            // string.
            StringBuilder szLine = new StringBuilder((int)iSize);
            GetPrivateProfileString(sAppName, sKeyName, sDefault, szLine, iSize, sFilePath);
            return szLine.ToString();
        }

        /// <summary>
        /// อ่านค่าบูลีน
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <param name="bDefault"></param>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static bool GetBoolean(string sAppName, string sKeyName, bool bDefault, string sFilePath)
        {
            try
            {
                // The default is passed as text so that a missing key goes through the same parse;
                // bool.ToString gives "True" or "False", which TryParse accepts.
                string sDefault = bDefault.ToString();
                // MaxNumberSize, 64, is the read buffer in characters for every typed getter, so a
                // stored value longer than 63 characters is truncated before parsing.
                string sString = GetString(sAppName, sKeyName, sDefault, MaxNumberSize, sFilePath);

                bool bValue;
                // TryParse ignores case but accepts only true or false, so "1" or "yes" gives
                // bDefault. Any exception, such as from the native call, also gives bDefault.
                if (bool.TryParse(sString, out bValue) == true) return bValue;
            }
            catch
            {
            }

            return bDefault;
        }

        /// <summary>
        /// อ่านค่า SByte
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <param name="nDefault"></param>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static sbyte GetSByte(string sAppName, string sKeyName, sbyte nDefault, string sFilePath)
        {
            try
            {
                string sDefault = nDefault.ToString();
                string sString = GetString(sAppName, sKeyName, sDefault, MaxNumberSize, sFilePath);
                
                sbyte nValue;
                if (sbyte.TryParse(sString, out nValue) == true) return nValue;
            }
            catch
            {
            }

            return nDefault ;
        }

        /// <summary>
        /// อ่านค่า Byte
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <param name="nDefault"></param>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static byte GetByte(string sAppName, string sKeyName, byte nDefault, string sFilePath)
        {
            try
            {
                string sDefault = nDefault.ToString();
                string sString = GetString(sAppName, sKeyName, sDefault, MaxNumberSize, sFilePath);

                byte nValue;
                // Text that is not a number or does not fit fails TryParse and yields nDefault;
                // "300" and "-1" both do for a byte.
                if (byte.TryParse(sString, out nValue) == true) return nValue;
            }
            catch
            {
            }

            return nDefault;
        }

        /// <summary>
        /// อ่านค่า Int16
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <param name="nDefault"></param>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static Int16 GetInt16(string sAppName, string sKeyName, Int16 nDefault, string sFilePath)
        {
            try
            {
                string sDefault = nDefault.ToString();
                string sString = GetString(sAppName, sKeyName, sDefault, MaxNumberSize, sFilePath);

                Int16 nValue;
                if (Int16.TryParse(sString, out nValue) == true) return nValue;
            }
            catch
            {
            }

            return nDefault;
        }

        /// <summary>
        /// อ่านค่า UInt16
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <param name="nDefault"></param>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static UInt16 GetUInt16(string sAppName, string sKeyName, UInt16 nDefault, string sFilePath)
        {
            try
            {
                string sDefault = nDefault.ToString();
                string sString = GetString(sAppName, sKeyName, sDefault, MaxNumberSize, sFilePath);

                UInt16 nValue;
                // A negative value fails the unsigned parse and returns nDefault.
                if (UInt16.TryParse(sString, out nValue) == true) return nValue;
            }
            catch
            {
            }

            return nDefault;
        }
        
        /// <summary>
        /// อ่านค่า Int32
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <param name="nDefault"></param>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static Int32 GetInt32(string sAppName, string sKeyName, Int32 nDefault, string sFilePath)
        {
            try
            {
                string sDefault = nDefault.ToString();
                string sString = GetString(sAppName, sKeyName, sDefault, MaxNumberSize, sFilePath);

                Int32 nValue;
                if (Int32.TryParse(sString, out nValue) == true) return nValue;
            }
            catch
            {
            }

            return nDefault;
        }
        
        /// <summary>
        /// อ่านค่า UInt32
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <param name="nDefault"></param>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static UInt32 GetUInt32(string sAppName, string sKeyName, UInt32 nDefault, string sFilePath)
        {
            try
            {
                string sDefault = nDefault.ToString();
                string sString = GetString(sAppName, sKeyName, sDefault, MaxNumberSize, sFilePath);

                UInt32 nValue;
                if (UInt32.TryParse(sString, out nValue) == true) return nValue;
            }
            catch
            {
            }

            return nDefault;
        }
        
        /// <summary>
        /// อ่านค่า Int64
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <param name="nDefault"></param>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static Int64 GetInt64(string sAppName, string sKeyName, Int64 nDefault, string sFilePath)
        {
            try
            {
                string sDefault = nDefault.ToString();
                string sString = GetString(sAppName, sKeyName, sDefault, MaxNumberSize, sFilePath);

                Int64 nValue;
                if (Int64.TryParse(sString, out nValue) == true) return nValue;
            }
            catch
            {
            }

            return nDefault;
        }
        
        /// <summary>
        /// อ่านค่า UInt64
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <param name="nDefault"></param>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static UInt64 GetUInt64(string sAppName, string sKeyName, UInt64 nDefault, string sFilePath)
        {
            try
            {
                string sDefault = nDefault.ToString();
                string sString = GetString(sAppName, sKeyName, sDefault, MaxNumberSize, sFilePath);

                UInt64 nValue;
                if (UInt64.TryParse(sString, out nValue) == true) return nValue;
            }
            catch
            {
            }

            return nDefault;
        }
        
        /// <summary>
        /// อ่านค่า Decimal
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <param name="nDefault"></param>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static decimal GetDecimal(string sAppName, string sKeyName, decimal nDefault, string sFilePath)
        {
            try
            {
                string sDefault = nDefault.ToString();
                string sString = GetString(sAppName, sKeyName, sDefault, MaxNumberSize, sFilePath);

                decimal nValue;
                // Decimal, Single and Double parse with the current culture, the same one that
                // formats the default above, so the decimal separator expected in the file follows
                // the machine's settings.
                if (Decimal.TryParse(sString, out nValue) == true) return nValue;
            }
            catch
            {
            }

            return nDefault;
        }
        
        /// <summary>
        /// อ่านค่า Float
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <param name="nDefault"></param>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static float GetSingle(string sAppName, string sKeyName, float nDefault, string sFilePath)
        {
            try
            {
                string sDefault = nDefault.ToString();
                string sString = GetString(sAppName, sKeyName, sDefault, MaxNumberSize, sFilePath);

                float nValue;
                if (Single.TryParse(sString, out nValue) == true) return nValue;
            }
            catch
            {
            }

            return nDefault;
        }
        
        /// <summary>
        /// อ่านค่า Double
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <param name="nDefault"></param>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static double GetDouble(string sAppName, string sKeyName, double nDefault, string sFilePath)
        {
            try
            {
                string sDefault = nDefault.ToString();
                string sString = GetString(sAppName, sKeyName, sDefault, MaxNumberSize, sFilePath);

                double nValue;
                if (Double.TryParse(sString, out nValue) == true) return nValue;
            }
            catch
            {
            }

            return nDefault;
        }

        /// <summary>
        /// อ่านทุกเนื้อหาในซ็กชั่น
        /// </summary>
        /// <param name="sAppName">[ชื่อแอปพลิเคชั่น]</param>
        /// <param name="sFilePath">พาธ ไฟล์ INI</param>
        /// <returns>ถ้าสำเร็จ สาระสำคัญในซ็กชั่นที่แบ่งไว้ เป็น "Key=Value" ไม่ใช่ NULL เนะ อาร์เรย์ถ้าไม่มี ให้อาร์เรย์ที่ไม่มีข้อมูล ถ้าไม่มีข้อมูล ให้ค่า NULL</returns>
        public static string[] GetSection(string sAppName, string sFilePath)
        {
            try
            {
                // The buffer length in characters comes from the file length in bytes; a missing
                // or unreadable file gives 0 and so null.
                int nSize = (int)GetFileSize(sFilePath);
                if (nSize == 0) return null;

                char[] sReturn = new char[nSize];
                uint nResult = GetPrivateProfileSection(sAppName, sReturn, (uint)sReturn.Length, sFilePath);
                // The API returns nSize - 2 when the section does not fit the buffer, so a
                // truncated section is reported as null, like an empty or missing one.
                if (nResult == (nSize - 2) || nResult == 0) return null;

                // The buffer holds "key=value" strings, each ended by a null, and then one more
                // null. The count excludes only that last null, so one more char is dropped to
                // remove the final string's own null. For "a=1\0b=2\0\0" the count is 8, and the 7
                // chars kept split into "a=1" and "b=2".
                string sTemp = new string(sReturn, 0, (int)nResult - 1).TrimEnd();
                return sTemp.Split('\0');
            }
            catch
            {
                // Any exception yields null, the same as no data.
                return null;
            }
        }

        /// <summary>
        /// อ่านคีย์ทั้งหมดในซ็กชั่น
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static List<string> GetSectionKeys(string sAppName, string sFilePath)
        {
            // The list is never null. Comment lines, lines without '=' and empty keys are skipped,
            // and a repeated key keeps its first position; Contains compares with case.
            List<string> oKeys = new List<string>();

            string[] sList = GetSection(sAppName, sFilePath);
            if (sList != null)
            {
                string sKey, sValue;
                foreach (string sText in sList)
                {
                    if (GetKeyValue(sText, out sKey, out sValue) == false) continue;
                    if (oKeys.Contains(sKey) == true) continue;

                    oKeys.Add(sKey);
                }
            }

            return oKeys;
        }

        /// <summary>
        /// อ่านเนื้อหาทั้งหมดในซ็กชั่น
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetSectionItems(string sAppName, string sFilePath)
        {
            // Filtering matches GetSectionKeys; for a repeated key the first value wins, and keys
            // compare with case, so "Key" and "key" become two entries.
            Dictionary<string, string> oDict = new Dictionary<string, string>();

            string[] sList = GetSection(sAppName, sFilePath);
            if (sList != null)
            {
                string sKey, sValue;
                foreach (string sText in sList)
                {
                    if (GetKeyValue(sText, out sKey, out sValue) == false) continue;
                    if (oDict.ContainsKey(sKey) == true) continue;

                    oDict.Add(sKey, sValue);
                }
            }

            return oDict;
        }

        /// <summary>
        /// อ่านชื่อทุกซ็กชั่น
        /// </summary>
        /// <param name="sFilePath">พาธ ไฟล์ INI ถ้าสำเร็จ ไม่ใช่ NULL เนะ</param>
        /// <returns>ถ้าไม่มี อาร์เรย์ถ้าไม่มี ให้อาร์เรย์ที่ไม่มีข้อมูล ถ้าไม่มีข้อมูล ให้ค่า NULL</returns>
        public static string[] GetSectionNames(string sFilePath)
        {
            try
            {
                // Sized from the file length like GetSection; a zero count, from an empty file or
                // a failed call, gives null.
                uint nSize = (uint)GetFileSize(sFilePath);
                if (nSize == 0) return null;

                char[] sReturn = new char[nSize];
                uint nResult = GetPrivateProfileSectionNames(sReturn, nSize, sFilePath);
                if (nResult == 0) return null;

                // As in GetSection, the count excludes only the final null, so one more char is
                // dropped before splitting on nulls.
                string sTemp = new string(sReturn, 0, (int)nResult - 1).TrimEnd();
                return sTemp.Split('\0');
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// เซตค่าเชิงตัวเลขลงไฟล์ INI
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sAppName">[ชื่อแอปพลิเคชั่น]</param>
        /// <param name="sKeyName">คีย์</param>
        /// <param name="nValue">ค่า</param>
        /// <param name="sFilePath">เส้นทางไฟล์ INI</param>
        /// <returns>TRUE ถ้าสำเร็จ</returns>
        public static bool WriteNumeric<T>(string sAppName, string sKeyName, T nValue, string sFilePath)
        {
            // nValue is written with ToString under the current culture, the culture the typed
            // getters parse with; it must not be null. A nonzero result from the API means
            // success.
            return (WritePrivateProfileString(sAppName, sKeyName, nValue.ToString(), sFilePath) == 0) ? false : true;
        }

        /// <summary>
        /// ตัดระหว่างคีย์กับค่า
        /// </summary>
        /// <param name="sText"></param>
        /// <param name="sKey"></param>
        /// <param name="sValue"></param>
        /// <returns></returns>
        public static bool GetKeyValue(string sText, out string sKey, out string sValue)
        {
            // The outs are always set, to empty strings on failure.
            sKey = "";
            sValue = "";

            if (sText == null)
                return false;

            sText = LibString.TrimSpaceTab(sText);
            if (sText.Length == 0)
                return false;

            // Lines starting with ';' or a single quote are comments.
            if (sText.StartsWith(";") == true || sText.StartsWith("'") == true)
                return false;

            // Only the first '=' splits, so for "k=v=w" the key is taken from "k" and the value
            // from "v=w". "k=" still returns true, with an empty value.
            int nPos = sText.IndexOf('=');

            if (nPos == -1)
                return false;

            sKey = LibString.TrimSpaceTab(sText.Substring(0, nPos));
            // A line such as "=v" has no key and is rejected.
            if (sKey.Length == 0)
                return false;
            
            if (nPos < sText.Length) 
                sValue = LibString.TrimSpaceTab(sText.Substring(nPos + 1));

            return true;
        }

        /// <summary>
        /// หาขนาดไฟล์ (ไบต์)
        /// </summary>
        /// <param name="sFilePath">เส้นทางไฟล์</param>
        /// <returns></returns>
        private static long GetFileSize(string sFilePath)
        {
            // Any failure, such as a missing file or an invalid path, gives 0, which the section
            // readers treat as no data.
            try
            {
                FileInfo oInfo = new FileInfo(sFilePath);
                return oInfo.Length;
            }
            catch
            {
            }

            return 0;
        }
    }

    /// <summary>
    /// ตัวห่อ class สำหรับ ไฟล์ฟิก class กรณีใช้ตัวแปรใน class เป็นเส้นทางไฟล์
    /// </summary>
    public class IniFile
    {
        /// <summary>
        /// Holds the file path so calls need only section and key. Reads use a 2048-character
        /// buffer and an empty default string; typed getters default to 0 or false.
        /// </summary>
        string m_sFilePath;
        int m_iMaxStringSize = 2048;
        string m_sDefaultString = "";

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sFilePath"></param>
        public IniFile(string sFilePath)
        {
            m_sFilePath = sFilePath;
        }

        /// <summary>
        /// เส้นทางไฟล์
        /// </summary>
        public string FilePath
        {
            get { return m_sFilePath; }
            set { m_sFilePath = value; }
        }

        /// <summary>
        /// ความยาวสูงสุดของสตริง ที่จะอ่านได้
        /// </summary>
        public int MaxStringSize
        {
            get { return m_iMaxStringSize; }
            // Must be positive; it is cast to uint and used as both the StringBuilder capacity and
            // the API buffer length.
            set { m_iMaxStringSize = value; }
        }

        /// <summary>
        /// ดีฟอลต์ ของค่า
        /// </summary>
        public string DefaultString
        {
            get { return m_sDefaultString; }
            set { m_sDefaultString = value; }
        }

        /// <summary>
        /// อ่านค่าข้อความ
        /// </summary>
        /// <param name="sAppName">[แอปพลิเคชัน]</param>
        /// <param name="sKeyName">คีย์</param>
        /// <returns>ค่าสาระสำคัญหาด้วยคีย์ ถ้าไม่มี ให้ค่าดีฟอลต์</returns>
        public string GetString(string sAppName, string sKeyName)
        {
            return LibIniFile.GetString(sAppName, sKeyName, DefaultString, (uint)MaxStringSize, FilePath);
        }

        /// <summary>
        /// อ่านค่าบูลีน
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <returns></returns>
        public bool GetBoolean(string sAppName, string sKeyName)
        {
            // A missing or unparsable key reads as false here, and as 0 in the numeric getters
            // below, so an absent key and a stored zero look the same.
            return LibIniFile.GetBoolean(sAppName, sKeyName, false, FilePath);
        }
        
        /// <summary>
        /// อ่านค่า SByte
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <returns></returns>
        public sbyte GetSByte(string sAppName, string sKeyName)
        {
            return LibIniFile.GetSByte(sAppName, sKeyName, 0, FilePath);
        }
        
        /// <summary>
        /// อ่านค่า Byte
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <returns></returns>
        public byte GetByte(string sAppName, string sKeyName)
        {
            return LibIniFile.GetByte(sAppName, sKeyName, 0, FilePath);
        }

        /// <summary>
        /// อ่านค่า Int16
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <returns></returns>
        public Int16 GetInt16(string sAppName, string sKeyName)
        {
            return LibIniFile.GetInt16(sAppName, sKeyName, 0, FilePath);
        }

        /// <summary>
        /// อ่านค่า UInt16
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <returns></returns>
        public UInt16 GetUInt16(string sAppName, string sKeyName)
        {
            return LibIniFile.GetUInt16(sAppName, sKeyName, 0, FilePath);
        }

        /// <summary>
        /// อ่านค่า Int32
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <returns></returns>
        public Int32 GetInt32(string sAppName, string sKeyName)
        {
            return LibIniFile.GetInt32(sAppName, sKeyName, 0, FilePath);
        }
        
        /// <summary>
        /// อ่านค่า UInt32
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <returns></returns>
        public UInt32 GetUInt32(string sAppName, string sKeyName)
        {
            return LibIniFile.GetUInt32(sAppName, sKeyName, 0, FilePath);
        }

        /// <summary>
        /// อ่านค่า Int64
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <returns></returns>
        public Int64 GetInt64(string sAppName, string sKeyName)
        {
            return LibIniFile.GetInt64(sAppName, sKeyName, 0, FilePath);
        }
        
        /// <summary>
        /// อ่านค่า UInt64
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <returns></returns>
        public UInt64 GetUInt64(string sAppName, string sKeyName)
        {
            return LibIniFile.GetUInt64(sAppName, sKeyName, 0, FilePath);
        }
        
        /// <summary>
        /// อ่านค่า Decimal
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <returns></returns>
        public decimal GetDecimal(string sAppName, string sKeyName)
        {
            return LibIniFile.GetDecimal(sAppName, sKeyName, new decimal(0), FilePath);
        }

        /// <summary>
        /// อ่านค่า Float
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <returns></returns>
        public float GetSingle(string sAppName, string sKeyName)
        {
            return LibIniFile.GetSingle(sAppName, sKeyName, 0, FilePath);
        }
        
        /// <summary>
        /// อ่านค่า Double
        /// </summary>
        /// <param name="sAppName"></param>
        /// <param name="sKeyName"></param>
        /// <returns></returns>
        public double GetDouble(string sAppName, string sKeyName)
        {
            return LibIniFile.GetDouble(sAppName, sKeyName, 0, FilePath);
        }

        /// <summary>
        /// อ่านทุกเนื้อหาในซ็กชั่น
        /// </summary>
        /// <param name="sAppName">[ชื่อแอปพลิเคชั่น]</param>
        /// <returns>ถ้าสำเร็จ สาระสำคัญในซ็กชั่นที่แบ่งไว้ เป็น "Key=Value" ไม่ใช่ NULL เนะ อาร์เรย์ถ้าไม่มี ให้อาร์เรย์ที่ไม่มีข้อมูล ถ้าไม่มีข้อมูล ให้ค่า NULL</returns>
        public string[] GetSection(string sAppName)
        {
            return LibIniFile.GetSection(sAppName, FilePath);
        }

        /// <summary>
        /// อ่านคีย์ทั้งหมดในซ็กชั่น
        /// </summary>
        /// <param name="sAppName"></param>
        /// <returns></returns>
        public List<string> GetSectionKeys(string sAppName)
        {
            return LibIniFile.GetSectionKeys(sAppName, FilePath);
        }

        /// <summary>
        /// อ่านเนื้อหาทั้งหมดในซ็กชั่น
        /// </summary>
        /// <param name="sAppName"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetSectionItems(string sAppName)
        {
            return LibIniFile.GetSectionItems(sAppName, FilePath);
        }

        /// <summary>
        /// อ่านชื่อทุกซ็กชั่น
        /// </summary>
        /// <returns>ถ้าสำเร็จ ไม่ใช่ NULL เนะ อาร์เรย์ถ้าไม่มี ให้อาร์เรย์ที่ไม่มีข้อมูล ถ้าไม่มีข้อมูล ให้ค่า NULL</returns>
        public string[] GetSectionNames()
        {
            return LibIniFile.GetSectionNames(FilePath);
        }

        /// <summary>
        /// เขียนค่าข้อความลงไฟล์ INI
        /// </summary>
        /// <param name="sAppName">[ชื่อแอปพลิเคชั่น]</param>
        /// <param name="sKeyName">คีย์</param>
        /// <param name="sValue">ค่า</param>
        /// <returns>TRUE ถ้าสำเร็จ</returns>
        public bool WriteString(string sAppName, string sKeyName, string sValue)
        {
            // A null sValue makes the API delete the key, and a null sKeyName deletes the whole
            // section.
            return (LibIniFile.WritePrivateProfileString(sAppName, sKeyName, sValue, FilePath) == 0) ? false : true;
        }

        /// <summary>
        /// เซตค่าเชิงตัวเลขลงไฟล์ INI
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sAppName">[ชื่อแอปพลิเคชั่น]</param>
        /// <param name="sKeyName">คีย์</param>
        /// <param name="nValue">ค่า</param>
        /// <returns>TRUE ถ้าสำเร็จ</returns>
        public bool WriteNumber<T>(string sAppName, string sKeyName, T nValue)
        {
            return LibIniFile.WriteNumeric<T>(sAppName, sKeyName, nValue, FilePath);
        }
    }
}
