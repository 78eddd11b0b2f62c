/*
 * Provides static string helpers for a Windows Forms library: byte-length measuring and slicing
 * under the Shift_JIS encoding, parsing text into typed values with a status code, formatting
 * numbers as hex, float or quoted character literals, IPv4 and path checks, CSV and separator
 * joining, and mnemonic and whitespace trimming. Most TryParse overloads share one pattern: empty
 * input returns Empty, unparsable input returns Format, out-of-bounds input returns OutOfRange,
 * and the caller's default goes to the out value in those cases. The byte helpers re-encode the
 * whole string on every call, so their positions and sizes count Shift_JIS bytes, not chars.
 * ToHexString and the short TryParse share the "$" prefix, and the quoted-literal formatters and
 * that parser share the double-quote prefix. The class keeps no mutable state; P/Invoke
 * declarations back path compacting and dotted-IPv4 parsing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Web;

namespace Welbetor.FAM3.Library
{
    /// <summary>
    /// LibStringクラス
    /// </summary>
    public sealed partial class LibString
    {
        #region コンスタント

        /// <summary>
        /// コンスタント
        /// </summary>
        private class Const
        {
            /// <summary>
            /// 文字列変換用エンコーディング
            /// </summary>
            public static readonly string ByteEncoding = "Shift_JIS";

            /// <summary>
            /// 16進プレフィックス
            /// </summary>
            public static readonly string PrefixHex = "$";

            /// <summary>
            /// 実数プレフィックス
            /// </summary>
            public static readonly string PrefixFloat = "%";

            /// <summary>
            /// 文字列プレフィックス
            /// </summary>
            public static readonly string PrefixString = "\"";

            /// <summary>
            /// 単精度実数最小値
            /// </summary>
            public static readonly string MinFloatString = "-3.4E+38";

            /// <summary>
            /// 単精度実数最大値
            /// </summary>
            public static readonly string MaxFloatString = "+3.4E+38";

            /// <summary>
            /// IPアドレスのコンスタント
            /// </summary>
            public class IPAddress
            {
                /// <summary>
                /// 区切り記号
                /// </summary>
                internal static readonly char Period = '.';

                /// <summary>
                /// クラス数
                /// </summary>
                internal static readonly int Num = 4;

                /// <summary>
                /// デフォルト値
                /// </summary>
                internal static readonly int Default = 0;

                /// <summary>
                /// 最小値
                /// </summary>
                internal static readonly int Min = 0;

                /// <summary>
                /// 最大値
                /// </summary>
                internal static readonly int Max = 255;
            }
        }

        #endregion コンスタント

        #region API

        /// <summary>
        /// APIの定義
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
        // ReSharper disable once InconsistentNaming
        private static extern bool PathCompactPath(IntPtr hDC, [In, Out] StringBuilder pszPath, int dx);

        /// <summary>
        /// Writes into pszOut a copy of szPath shortened to at most cchMax characters including the
        /// terminating null; CompactPath(string, int) sizes the output buffer before calling it.
        /// </summary>
        [DllImport("shlwapi.DLL", CharSet = CharSet.Auto)]
        private static extern bool PathCompactPathEx(StringBuilder pszOut, string szPath, int cchMax, int dwFlags);

        /// <summary>
        /// GetDC and ReleaseDC bracket the PathCompactPath call in CompactPath(string, Control),
        /// which needs a device context to measure text width in pixels.
        /// </summary>
        [DllImport("user32")]
        private static extern IntPtr GetDC(IntPtr hwnd);

        /// <summary>
        /// A DC obtained with GetDC must be released with the same window handle, which CompactPath
        /// does right after measuring.
        /// </summary>
        [DllImport("user32")]
        private static extern IntPtr ReleaseDC(IntPtr hwnd, IntPtr hdc);

        /// <summary>
        /// ウィンドウズソケットの定義
        /// </summary>
        [DllImport("ws2_32.dll", ExactSpelling = true)]
        private static extern uint inet_addr(string sIPAddress);

        /// <summary>
        /// Kernel32の定義
        /// </summary>
        [DllImport("Kernel32.Dll")]
        private static unsafe extern void CopyMemory
        (
            void* outDest,
            void* inSrc,
            UInt32 inNumOfBytes
        );

        #endregion API

        #region 文字列サイズ判定

        /// <summary>
        /// 文字列が空欄かを判定
        /// </summary>
        public static bool IsEmpty(string sText)
        {
            // Null and zero-length strings both count as empty; a string of spaces does not, which
            // is why IsFileName trims and checks again.
            return string.IsNullOrEmpty(sText);
        }

        /// <summary>
        /// 文字列長を求める
        /// </summary>
        public static int GetLength(string sText)
        {
            // Null is measured as length 0, so the length range checks treat it like an empty
            // string instead of throwing.
            if (sText == null)
            {
                return 0;
            }
            return sText.Length;
        }

        /// <summary>
        /// 文字列長が指定範囲にあるかを求める（文字長指定）
        /// </summary>
        public static bool IsLength(string sText, int iMin, int iMax)
        {
            // Compares the char count, not the byte count; how the bounds are treated is decided
            // by LibNumber<int>.IsWithin.
            return LibNumber<int>.IsWithin(GetLength(sText), iMin, iMax);
        }

        /// <summary>
        /// 最小文字長が指定値以上か
        /// </summary>
        public static bool IsMinLength(string sText, int iMin)
        {
            // int.MaxValue as the upper bound leaves only the minimum in effect.
            return IsLength(sText, iMin, int.MaxValue);
        }

        /// <summary>
        /// 最大文字長が指定値以下か
        /// </summary>
        public static bool IsMaxLength(string sText, int iMax)
        {
            // A length can never be below 0, so only the maximum matters here.
            return IsLength(sText, 0, iMax);
        }

        /// <summary>
        /// 文字列長が指定範囲にあるかを求める（命令サイズ指定）
        /// </summary>
        public static bool IsLenB(string sText, int iMin, int iMax)
        {
            // Same as IsLength but counts Shift_JIS bytes through LenB, so a full-width character
            // counts as two toward the bounds.
            return LibNumber<int>.IsWithin(LenB(sText), iMin, iMax);
        }

        /// <summary>
        /// 最小命令サイズが指定値以上か
        /// </summary>
        public static bool IsMinLenB(string sText, int iMin)
        {
            // int.MaxValue as the upper bound leaves only the minimum byte count in effect.
            return IsLenB(sText, iMin, int.MaxValue);
        }

        /// <summary>
        /// 最大命令サイズが指定値以下か
        /// </summary>
        public static bool IsMaxLenB(string sText, int iMax)
        {
            // Only the maximum byte count matters, since LenB never returns a negative value.
            return IsLenB(sText, 0, iMax);
        }

        /// <summary>
        /// 文字列のバイト数
        /// </summary>
        public static int LenB(string sTarget) //文字列のバイト数
        {
            // Null gives 0 bytes rather than an exception, matching GetLength.
            if (sTarget == null)
            {
                return 0;
            }
            // Byte counts always use Shift_JIS, where ASCII and half-width katakana take one byte
            // and full-width characters two. Example: "a" followed by a full-width katakana
            // character is 3 bytes for 2 chars.
            Encoding e = Encoding.GetEncoding(Const.ByteEncoding);
            return e.GetByteCount(sTarget);
        }

        /// <summary>
        /// 文字列をバイト数で切り出す（先頭）
        /// </summary>
        public static string LeftB(string sTarget, int iByteSize) //文字列をバイト数で切り出す（先頭）
        {
            // Encodes once to learn the total byte length before deciding whether any cut is
            // needed.
            Encoding e = Encoding.GetEncoding(Const.ByteEncoding);

            byte[] buf = e.GetBytes(sTarget);

            // A requested size covering the whole encoded string returns the input unchanged.
            if (iByteSize >= buf.Length)
            {
                return sTarget;
            }

            // Decoding the first iByteSize bytes gives a first guess at the char count. If the cut
            // lands inside a two-byte character, the decoder still emits one char for the partial
            // byte, so the guess can be one char too long. Example: "a", a full-width character
            // and "b" make 4 bytes; cutting at 2 decodes as two chars, so s starts as the first
            // two chars, which encode to 3 bytes.
            string s = sTarget.Substring(0, e.GetString(buf, 0, iByteSize).Length);
            // Drops one char at a time until the prefix fits, so a two-byte character is never
            // split and the result can be one byte shorter than iByteSize. In the example above s
            // shrinks to "a".
            while (e.GetByteCount(s) > iByteSize)
            {
                s = s.Substring(0, s.Length - 1);
            }

            return s;
        }

        /// <summary>
        /// 文字列をバイト数で切り出す（指定文字）
        /// </summary>
        public static string MidB(string sTarget, int iStart) //文字列をバイト数で切り出す（指定文字）
        {
            // Null input gives an empty string rather than an exception.
            if (sTarget == null)
            {
                return "";
            }

            Encoding e = Encoding.GetEncoding(Const.ByteEncoding);

            byte[] buf = e.GetBytes(sTarget);

            // iStart is a 1-based byte position. A start past the last byte returns an empty
            // string.
            if (buf.Length < iStart)
            {
                return "";
            }

            // Starts below 1 are clamped to the first byte.
            if (iStart < 1)
            {
                iStart = 1;
            }

            // Decodes from byte offset iStart-1 to the end. Example: "a", a full-width character
            // and "b" (4 bytes) with iStart 2 gives the full-width character and "b". A start
            // inside a two-byte character is not adjusted, so the output there depends on how the
            // encoding decodes the split bytes.
            return e.GetString(buf, (iStart - 1), (buf.Length - iStart + 1));
        }

        /// <summary>
        /// 文字列をバイト数で切り出す（指定文字）
        /// </summary>
        public static string MidB(string sTarget, int iStart, int iByteSize) //文字列をバイト数で切り出す（指定文字）
        {
            // Null input gives an empty string rather than an exception.
            if (sTarget == null)
            {
                return "";
            }

            Encoding e = Encoding.GetEncoding(Const.ByteEncoding);

            byte[] buf = e.GetBytes(sTarget);

            // iStart is a 1-based byte position; a start past the last byte returns an empty
            // string.
            if (buf.Length < iStart)
            {
                return "";
            }

            // Starts below 1 are clamped to the first byte.
            if (iStart < 1)
            {
                iStart = 1;
            }
            
            // Clamps the length to the bytes left after the start. Example: 4 bytes, iStart 3 and
            // iByteSize 10 give a length of 2.
            if ((buf.Length - iStart + 1) < iByteSize)
            {
                iByteSize = (buf.Length - iStart + 1);
            }
            else if (iByteSize < 0)
            {
                // A negative size becomes 0 and yields an empty string. This branch only runs when
                // the requested size already fits the remaining bytes.
                iByteSize = 0;
            }

            // As in the two-argument overload, a boundary inside a two-byte character is not
            // moved, at either end.
            return e.GetString(buf, (iStart - 1), iByteSize);
        }

        /// <summary>
        /// 文字列をバイト数で切り出す（末尾）
        /// </summary>
        public static string RightB(string sTarget, int iByteSize) //文字列をバイト数で切り出す（末尾）
        {
            // Null input gives an empty string rather than an exception.
            if (sTarget == null)
            {
                return "";
            }

            Encoding e = Encoding.GetEncoding(Const.ByteEncoding);

            byte[] buf = e.GetBytes(sTarget);

            int iStart = 0;

            // A negative size returns an empty string before any offset is computed.
            if (iByteSize < 0)
            {
                return "";
            }
            
            // iStart becomes the byte offset of the last iByteSize bytes, and stays 0 when
            // iByteSize covers the whole string. Example: 4 bytes with iByteSize 3 gives iStart 1.
            if ((buf.Length - iByteSize) > iStart)
            {
                iStart = buf.Length - iByteSize;
            }

            // Shrinks the count when the string is shorter than requested. Example: 4 bytes with
            // iByteSize 10 gives iStart 0 and count 4.
            if ((buf.Length - iStart) < iByteSize)
            {
                iByteSize = (buf.Length - iStart);
            }

            // The start offset can fall on the trail byte of a two-byte character, so the first
            // decoded char then depends on the encoding's handling of that byte.
            return e.GetString(buf, iStart, iByteSize);
        }

        #endregion 文字列サイズ判定

        #region 型変換、文字列からの変換

        /// <summary>
        /// 文字列をブール値に変換
        /// </summary>
        public static EnumCheckParamResult TryParse(string sText, bool bDefault, out bool bResult)
        {
            // Null or "" gives Empty with bDefault, so callers can tell a missing value from a
            // malformed one.
            if (LibString.IsEmpty(sText))
            {
                bResult = bDefault;
                return EnumCheckParamResult.Empty;
            }

            // bool.TryParse accepts "true" or "false" in any letter case. Text such as "1" or
            // "yes" returns Format with the default.
            if (bool.TryParse(sText, out bool value) == false)
            {
                bResult = bDefault;
                return EnumCheckParamResult.Format;
            }

            bResult = value;
            return EnumCheckParamResult.OK;
        }

        /// <summary>
        /// 文字列を整数値に変換
        /// </summary>
        public static EnumCheckParamResult TryParse(string sText, int nDefault, out int nResult)
        {
            if (LibString.IsEmpty(sText))
            {
                nResult = nDefault;
                return EnumCheckParamResult.Empty;
            }

            // int.TryParse uses the current culture. Text beyond the int range also fails here and
            // is reported as Format, not OutOfRange.
            if (int.TryParse(sText, out int value) == false)
            {
                nResult = nDefault;
                return EnumCheckParamResult.Format;
            }

            nResult = value;
            return EnumCheckParamResult.OK;
        }

        /// <summary>
        /// 文字列を整数値に変換
        /// </summary>
        public static EnumCheckParamResult TryParse(string sText, uint nDefault, out uint nResult)
        {
            if (LibString.IsEmpty(sText))
            {
                nResult = nDefault;
                return EnumCheckParamResult.Empty;
            }

            // A negative number such as "-1" fails uint.TryParse and returns Format.
            if (uint.TryParse(sText, out uint value) == false)
            {
                nResult = nDefault;
                return EnumCheckParamResult.Format;
            }

            nResult = value;
            return EnumCheckParamResult.OK;
        }

        /// <summary>
        /// 文字列を実数値に変換
        /// </summary>
        public static EnumCheckParamResult TryParse(string sText, float nDefault, out float nResult)
        {
            if (LibString.IsEmpty(sText))
            {
                nResult = nDefault;
                return EnumCheckParamResult.Empty;
            }

            // float.TryParse follows the current culture, so the decimal separator depends on the
            // thread's culture settings.
            if (float.TryParse(sText, out float value) == false)
            {
                nResult = nDefault;
                return EnumCheckParamResult.Format;
            }

            nResult = value;
            return EnumCheckParamResult.OK;
        }

        /// <summary>
        /// 文字列を指定サイズ以下の文字列値に丸める
        /// </summary>
        public static EnumCheckParamResult TryParse(string sText, string sDefault, int iMinSize, int iMaxSize, out string sResult)
        {
            // Null or "" gives Empty with sDefault.
            if (LibString.IsEmpty(sText))
            {
                sResult = sDefault;
                return EnumCheckParamResult.Empty;
            }

            // A negative iMinSize turns the minimum check off. Text shorter than the minimum
            // returns Format with sDefault.
            if ((0 <= iMinSize) && (sText.Length < iMinSize))
            {
                if (sText.Length == 0)
                {
                    sResult = sDefault;
                    return EnumCheckParamResult.Empty;
                }
                else
                {
                    sResult = sDefault;
                    return EnumCheckParamResult.Format;
                }
            }

            // A negative iMaxSize likewise turns the maximum check off. Sizes count chars, not
            // bytes. Example: "abcd" with bounds 1..3 returns Format and sDefault.
            if ((0 <= iMaxSize) && (iMaxSize < sText.Length))
            {
                sResult = sDefault;
                return EnumCheckParamResult.Format;
            }

            sResult = sText;
            return EnumCheckParamResult.OK;
        }

        /// <summary>
        /// 指定サイズを超える文字列値を切り詰める
        /// </summary>
        public static EnumCheckParamResult TryParse(string sText, int iMaxSize, out string sResult)
        {
            // Empty or null input is not an error in this overload: the result is "" with OK.
            if (LibString.IsEmpty(sText))
            {
                sResult = "";
                return EnumCheckParamResult.OK;
            }

            // Longer text is cut to its first iMaxSize chars and returned with OutOfRange, so the
            // caller gets both a usable value and a warning. Example: "abcdef" with 4 gives
            // "abcd".
            if (iMaxSize < LibString.GetLength(sText))
            {
                sResult = sText.Substring(0, iMaxSize);
                return EnumCheckParamResult.OutOfRange;
            }

            sResult = sText;
            return EnumCheckParamResult.OK;
        }

        /// <summary>
        /// 文字列を指定サイズ以下の16bit整数値に変換
        /// </summary>
        public static EnumCheckParamResult TryParse(string sText, short nDefault, short nMinValue, short nMaxValue, out short nResult)
        {
            if (LibString.IsEmpty(sText))
            {
                nResult = nDefault;
                return EnumCheckParamResult.Empty;
            }

            // Text outside the short range fails parsing and gives Format; only a parsed value
            // outside nMinValue..nMaxValue gives OutOfRange.
            if (short.TryParse(sText, out short value) == false)
            {
                nResult = nDefault;
                return EnumCheckParamResult.Format;
            }

            // Both bounds are inclusive, so a value equal to either bound is accepted.
            if ((value < nMinValue) || (nMaxValue < value))
            {
                nResult = nDefault;
                return EnumCheckParamResult.OutOfRange;
            }

            nResult = value;
            return EnumCheckParamResult.OK;
        }

        /// <summary>
        /// 文字列を指定サイズ以下の32bit整数値に変換
        /// </summary>
        public static EnumCheckParamResult TryParse(string sText, int iDefault, int iMinValue, int iMaxValue, out int iResult)
        {
            if (LibString.IsEmpty(sText))
            {
                iResult = iDefault;
                return EnumCheckParamResult.Empty;
            }

            // Overflow beyond int is reported as Format; only parsed values outside the bounds
            // give OutOfRange. TryParseIPAddress calls this with bounds 0..255 for each part.
            if (int.TryParse(sText, out int value) == false)
            {
                iResult = iDefault;
                return EnumCheckParamResult.Format;
            }

            // Both bounds are inclusive. Example: with bounds 0..255, "255" is OK and "256" is
            // OutOfRange.
            if ((value < iMinValue) || (iMaxValue < value))
            {
                iResult = iDefault;
                return EnumCheckParamResult.OutOfRange;
            }

            iResult = value;
            return EnumCheckParamResult.OK;
        }

        /// <summary>
        /// 文字列を指定サイズ以下の32bit整数値に変換
        /// </summary>
        public static EnumCheckParamResult TryParse(string sText, uint iDefault, uint iMinValue, uint iMaxValue, out uint iResult)
        {
            if (LibString.IsEmpty(sText))
            {
                iResult = iDefault;
                return EnumCheckParamResult.Empty;
            }

            // Negative text fails uint.TryParse and returns Format, not OutOfRange.
            if (uint.TryParse(sText, out uint value) == false)
            {
                iResult = iDefault;
                return EnumCheckParamResult.Format;
            }

            // Both bounds are inclusive.
            if ((value < iMinValue) || (iMaxValue < value))
            {
                iResult = iDefault;
                return EnumCheckParamResult.OutOfRange;
            }

            iResult = value;
            return EnumCheckParamResult.OK;
        }

        /// <summary>
        /// 文字列を指定サイズ以下の32bit実数値に変換
        /// </summary>
        public static EnumCheckParamResult TryParse(string sText, float fDefault, float fMinValue, float fMaxValue, out float fResult)
        {
            if (LibString.IsEmpty(sText))
            {
                fResult = fDefault;
                return EnumCheckParamResult.Empty;
            }

            // float.TryParse follows the current culture's number format.
            if (float.TryParse(sText, out float value) == false)
            {
                fResult = fDefault;
                return EnumCheckParamResult.Format;
            }

            // A NaN value makes both comparisons false, so it is not rejected by the bounds.
            if ((value < fMinValue) || (fMaxValue < value))
            {
                fResult = fDefault;
                return EnumCheckParamResult.OutOfRange;
            }

            fResult = value;
            return EnumCheckParamResult.OK;
        }

        /// <summary>
        /// 文字列を色に変換
        /// </summary>
        public static EnumCheckParamResult TryParse(string sText, Color oDefault, out Color oResult)
        {
            // Null or "" gives Empty with oDefault.
            if (LibString.IsEmpty(sText))
            {
                oResult = oDefault;
                return EnumCheckParamResult.Empty;
            }

            Color cValue;
            // 名前で変換を試みる
            cValue = Color.FromName(sText);
            // Color.FromName gives a color whose ToArgb is 0 for an unknown name, and that zero is
            // the not-found signal here.
            if (cValue.ToArgb() != 0)
            {
                // 名前で変換できた場合
                oResult = cValue;
                return EnumCheckParamResult.OK;
            }
            // 16進で変換を試みる
            try
            {
                // Falls back to hex: the text becomes a 32-bit value, and FromArgb takes alpha
                // from its top byte. Example: "FF0000FF" is opaque blue. Text with six or fewer
                // digits leaves alpha at 0, so "FF0000" is a fully transparent red.
                int nValue = Convert.ToInt32(sText, 16);
                oResult = Color.FromArgb(nValue);
                return EnumCheckParamResult.OK;
            }
            catch
            {
                // エラー
                oResult = oDefault;
                // Any conversion failure, such as non-hex characters or more than eight digits,
                // returns Format with the default.
                return EnumCheckParamResult.Format;
            }

        }

        /// <summary>
        /// 文字列を日時値に変換
        /// </summary>
        public static EnumCheckParamResult TryParse(string sText, DateTime oDefault, out DateTime oResult)
        {
            if (LibString.IsEmpty(sText))
            {
                oResult = oDefault;
                return EnumCheckParamResult.Empty;
            }

            // On failure DateTime.TryParse writes its own value into oResult, so the default is
            // written back below. Parsing follows the current culture.
            if (DateTime.TryParse(sText, out oResult))
            {
                return EnumCheckParamResult.OK;
            }

            oResult = oDefault;
            return EnumCheckParamResult.Format;
        }

        /// <summary>
        /// 文字列を列挙値に変換
        /// </summary>
        public static EnumCheckParamResult TryParse(string sText, Type eType, object oDefault, out object oResult)
        {
            if (LibString.IsEmpty(sText))
            {
                oResult = oDefault;
                return EnumCheckParamResult.Empty;
            }

            try
            {
                // Enum.Parse matches member names case-sensitively and also accepts numeric
                // strings, even numbers with no matching member. A non-enum eType throws and is
                // reported as Format.
                oResult = Enum.Parse(eType, sText);
                return EnumCheckParamResult.OK;
            }
            catch
            {
                oResult = oDefault;
                return EnumCheckParamResult.Format;
            }
        }

        /// <summary>
        /// 文字列を 16bit 整数値に変換
        /// </summary>
        /// <param name="sText">文字列</param>
        /// <param name="nValue">変換値</param>
        /// <returns>変換結果</returns>
        public static EnumCheckParamResult TryParse(string sText, out short nValue)
        {
            // Starts at 0 so every failed path returns a zero value; this overload takes no caller
            // default.
            nValue = 0;

            // 空欄はNG
            if (IsEmpty(sText))
            {
                return EnumCheckParamResult.Empty;
            }

            // 10進数(負数対応)
            if (short.TryParse(sText, out nValue))
            {
                return EnumCheckParamResult.OK;
            }

            string sValue;
            // A leading "$" marks hex, the same prefix ToHexString writes.
            if (sText.Substring(0, 1) == Const.PrefixHex)
            {
                //  16進数(正数のみ対応)
                sValue = sText.Substring(1);
                // With AllowHexSpecifier, hex text up to FFFF parses as the 16-bit pattern, so
                // 8000..FFFF become negative shorts. Example: "$FFFF" gives -1, which is what
                // ToHexString writes for -1.
                if (short.TryParse(sValue, NumberStyles.AllowHexSpecifier, null, out nValue))
                {
                    return EnumCheckParamResult.OK;
                }

                // 16進数プレフィックスがあるが、変換できないもの
                return EnumCheckParamResult.Format;
            }

            // 文字データ(2バイト文字は使わない)
            int iSize = LibString.LenB(sText);

            // The whole text, quotes included, must be 2 to 4 Shift_JIS bytes. That leaves at most
            // two bytes between the quotes, such as two ASCII letters or one full-width character.
            if (2 <= iSize && iSize <= 4) // 2byte整数までなので4文字まで
            {
                // From here iSize counts chars rather than bytes, to index the closing quote.
                iSize = sText.Length;

                // 前後が””囲いがあるか
                if (sText.Substring(0, 1) == Const.PrefixString && sText.Substring(iSize - 1, 1) == Const.PrefixString)
                {
                    // ""をはずした文字列部分を取り出す
                    string sStrings = sText.Substring(1, iSize - 2);

                    // バイトエンコードして1バイトずつ計算
                    byte[] byteValue = Encoding.GetEncoding(Const.ByteEncoding).GetBytes(sStrings);
                    // A single byte b becomes b * 256, so it fills the high byte and leaves the
                    // low byte 0. Bytes of 0x80 or more wrap to a negative short.
                    if (byteValue.Length == 1)
                    {
                        // 文字が1byteだけの場合
                        nValue = byteValue[0];
                        nValue = (short)(nValue * 256);
                        return EnumCheckParamResult.OK;
                    }

                    // 文字が2バイトの場合（上位、下位の順）
                    foreach (byte b in byteValue)
                    {
                        nValue = (short)(nValue * 256);
                        nValue = (short)(nValue + b);
                    }
                    return EnumCheckParamResult.OK;
                }
            }

            // 該当文字が何も無い
            return EnumCheckParamResult.Format;
        }

        #endregion 型変換、文字列からの変換

        #region 型変換、文字列化

        /// <summary>
        /// 値を16進数文字列に変換
        /// </summary>
        public static string ToHexString(object oValue)
        {
            // Dispatches on the boxed type. Any other type, null included, gives an empty string.
            switch (oValue)
            {
                case byte _:
                    return ToHexString((byte)oValue);
                case short _:
                    return ToHexString((short)oValue);
                case int _:
                    return ToHexString((int)oValue);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 値を16進数文字列に変換
        /// </summary>
        public static string ToHexString(byte nValue)
        {
            // "X" gives uppercase digits without leading zeros, padded here to two. Example: 10
            // becomes "$0A".
            string s = nValue.ToString("X");
            return Const.PrefixHex + s.PadLeft(2, '0');
        }

        /// <summary>
        /// 値を16進数文字列に変換
        /// </summary>
        public static string ToHexString(short nValue)
        {
            // Negative values format as their four-digit 16-bit pattern. Example: -1 gives
            // "$FFFF", which the short TryParse reads back as -1.
            string s = nValue.ToString("X");
            return Const.PrefixHex + s.PadLeft(4, '0');
        }

        /// <summary>
        /// 値を16進数文字列に変換
        /// </summary>
        public static string ToHexString(int nValue)
        {
            // Padded to eight digits. Example: 255 gives "$000000FF".
            string s = nValue.ToString("X");
            return Const.PrefixHex + s.PadLeft(8, '0');
        }

        /// <summary>
        /// 値を実数文字列に変換
        /// </summary>
        public static string ToFloatString(object oValue)
        {
            // Only a boxed int has its bits reinterpreted as a float; other types give an empty
            // string.
            if (oValue is int)
            {
                return ToFloatString((int)oValue);
            }
            return string.Empty;

        }

        /// <summary>
        /// 値を実数文字列に変換
        /// </summary>
        public static unsafe string ToFloatString(int nValue)
        {
            // Reinterprets the int's 32 bits as an IEEE single without numeric conversion.
            // Example: 0x3F800000 becomes 1.0f. The assembly must allow unsafe code.
            float fValue = *(float*)&nValue;

            // Every NaN bit pattern is shown as the plain text "NaN", without the "%" prefix.
            if (float.IsNaN(fValue))
            {
                return "NaN";
            }

            // E6 gives one leading digit, six decimals and a three-digit exponent after the "%"
            // prefix. Example: 1.0f becomes "%1.000000E+000". The decimal separator follows the
            // current culture.
            return string.Format(Const.PrefixFloat + "{0:E6}", fValue);
        }

        /// <summary>
        /// 値を文字列に変換(ナルはスペースに変換)
        /// </summary>
        public static string ToString(object oValue)
        {
            // Dispatches on the boxed type. Other types and null give an empty string.
            switch (oValue)
            {
                case byte _:
                    return ToString((byte)oValue);
                case short _:
                    return ToString((short)oValue);
                case int _:
                    return ToString((int)oValue);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 値を文字列に変換(ナルはスペースに変換)
        /// </summary>
        public static string ToString(byte nValue)
        {
            string sString;
            try
            {
                byte[] nData = { nValue };
                // Decodes the single byte as Shift_JIS text before control chars are replaced.
                sString = Encoding.GetEncoding(Const.ByteEncoding).GetString(nData);
                // Control chars become spaces and the result is wrapped in double quotes. Example:
                // byte 0 gives a quoted single space.
                return SurroundDoubleQuatation(ReplaceControlChar(sString, ' '));
            }
            catch
            {
                // エラーは空欄で処理
            }
            // Reached only when decoding or formatting throws, so errors give an empty string
            // instead of propagating.
            return string.Empty;
        }

        /// <summary>
        /// 値を文字列に変換(ナルはスペースに変換)
        /// </summary>
        public static string ToString(short nValue)
        {
            // 上位、下位の順
            return ToString(new byte[] { (byte)(nValue >> 8), (byte)nValue });
        }

        /// <summary>
        /// 値を文字列に変換(ナルはスペースに変換)
        /// </summary>
        public static string ToString(int nValue)
        {
            // 上位から下位の順
            return ToString(new byte[] { (byte)(nValue >> 24), (byte)(nValue >> 16), (byte)(nValue >> 8), (byte)nValue });
        }

        /// <summary>
        /// バイト列を文字列に変換(ナルはスペースに変換)
        /// </summary>
        private static string ToString(byte[] nData)
        {
            try
            {
                // Decoding the bytes together lets a lead and trail byte combine into one two-byte
                // character, so the text can have fewer chars than bytes.
                string sString = Encoding.GetEncoding(Const.ByteEncoding).GetString(nData);
                // Same cleanup as the byte overload: control chars become spaces and the text is
                // quoted, so the short and int forms match the literal shape the short TryParse
                // reads.
                return SurroundDoubleQuatation(ReplaceControlChar(sString, ' '));
            }
            catch
            {
                // エラーは空欄で処理
            }
            return string.Empty;
        }

        /// <summary>
        /// 文字列の制御文字を置換する
        /// </summary>
        public static string ReplaceControlChar(string sText, char cReplaceChar)
        {
            // sText must not be null, since its Length is read in the loop.
            StringBuilder sb = new StringBuilder();
            bool bReplace = false;
            for (int i = 0; i < sText.Length; i++)
            {
                // char.IsControl covers the C0 and C1 ranges, such as NUL, tab, CR and LF. Each
                // one becomes the single replacement char, so the length is preserved.
                if (char.IsControl(sText, i))
                {
                    bReplace = true;
                    // 制御文字のため置き換え
                    sb.Append(cReplaceChar);
                }
                else
                {
                    // 通常文字はそのまま出力
                    sb.Append(sText.Substring(i,1));
                }
            }

            // 制御文字が含まれていた場合、再編集する
            if (bReplace)
            {
                // The rebuilt string is used only when something changed; otherwise the original
                // instance is returned.
                sText = sb.ToString();
            }

            return sText;
        }
        #endregion 型変換、文字列化

        #region 型変換、状態チェック

        /// <summary>
        /// 文字列からShort型に変換
        /// </summary>
        public static short ToShort(string sText, short nDefault)
        {
            try
            {
                // short.TryParse returns false for null or malformed text, so those cases fall
                // through to nDefault.
                if (short.TryParse(sText, out short value))
                {
                    return value;
                }
                return nDefault;
            }
            catch
            {
                return nDefault;
            }
        }

        /// <summary>
        /// 文字列からInt型に変換
        /// </summary>
        public static int ToInt(string sText, int iDefault)
        {
            try
            {
                // int.TryParse returns false for null, malformed or out-of-range text, which all
                // give iDefault.
                if (int.TryParse(sText, out int value))
                {
                    return value;
                }
                return iDefault;
            }
            catch
            {
                return iDefault;
            }
        }

        /// <summary>
        /// 文字列からLong型に変換
        /// </summary>
        public static long ToLong(string sText, long lDefault)
        {
            try
            {
                // long.TryParse returns false for null, malformed or out-of-range text, which all
                // give lDefault.
                if (long.TryParse(sText, out long value))
                {
                    return value;
                }
                return lDefault;
            }
            catch
            {
                return lDefault;
            }
        }

        /// <summary>
        /// 数値チェック
        /// </summary>
        public static bool IsNumeric(string sText)
        {
            if (IsEmpty(sText))
            {
                return false;
            }
            // Accepts whatever double.TryParse does under the current culture, such as decimals,
            // exponents and thousands separators.
            return double.TryParse(sText, out _);
        }

        /// <summary>
        /// 数値チェック
        /// </summary>
        public static bool IsDecimal(string sText)
        {
            if (IsEmpty(sText))
            {
                return false;
            }
            // Integers only: "-12" is true, while "1.5" and values beyond the long range are
            // false.
            return long.TryParse(sText, out _);
        }

        /// <summary>
        /// HEX値チェック
        /// </summary>
        public static bool IsHex(string sText)
        {
            if (IsEmpty(sText))
            {
                return false;
            }

            try
            {
                // Convert.ToUInt64 with base 16 accepts up to sixteen hex digits and an optional
                // "0x" prefix; anything else throws and gives false. The "$" prefix that
                // ToHexString writes is not accepted.
                Convert.ToUInt64(sText, 16);
            }
            catch
            {
                return false;

            }
            return true;
        }

        /// <summary>
        /// 半角チェック
        /// </summary>
        public static bool IsHalf(string sText)
        {
            if (IsEmpty(sText))
            {
                return false;
            }

            // True when every char takes one Shift_JIS byte, as ASCII and half-width katakana do.
            return (LenB(sText).Equals(sText.Length));
        }

        /// <summary>
        /// 全角チェック
        /// </summary>
        public static bool IsWide(string sText)
        {
            if (IsEmpty(sText))
            {
                return false;
            }

            // True only when the bytes are exactly twice the chars, so any mix of half- and
            // full-width chars gives false.
            return (LenB(sText).Equals(sText.Length * 2));
        }

        /// <summary>
        /// IPアドレスをByte配列に分割して返す
        /// </summary>
        public static byte[] GetClassIP(string sTextIP)
        {
            // Goes through the numeric form. inet_addr returns INADDR_NONE, all bits set, for text
            // it cannot parse, which splits into four 255 bytes.
            return GetClassIP(GetLongIP(sTextIP));
        }

        /// <summary>
        /// IPアドレスをByte配列に分割して返す
        /// </summary>
        public static byte[] GetClassIP(uint nLongIP)
        {
            // Takes the low byte first. inet_addr returns network byte order, which on
            // little-endian machines puts the first dotted part in the low byte, so "a.b.c.d"
            // comes back as {a, b, c, d}.
            byte[] nClass = new byte[Const.IPAddress.Num];
            for (int i = 0; i < Const.IPAddress.Num; i++)
            {
                nClass[i] = (byte)(nLongIP % 256);
                nLongIP = nLongIP / 256;
            }
            return nClass;
        }

        /// <summary>
        /// テキストのIPアドレスを32ビット整数値に変換
        /// </summary>
        public static uint GetLongIP(string sTextIP)
        {
            if (IsEmpty(sTextIP))
            {
                // Empty text gives 0 without calling inet_addr.
                return 0;
            }
            return inet_addr(sTextIP);
        }

        /// <summary>
        /// 32ビット整数値のIPアドレスをテキストのIPアドレスに変換
        /// </summary>
        public static string GetTextIP(uint nLongIP)
        {
            return GetTextIP(GetClassIP(nLongIP));
        }

        /// <summary>
        /// 32ビット整数値のIPアドレスをテキストのIPアドレスに変換
        /// </summary>
        public static string GetTextIP(byte[] nClass)
        {
            StringBuilder sbIP = new StringBuilder();

            // Writes the bytes in array order with periods between them; the array length is not
            // checked against four.
            for (int i = 0; i < nClass.Length; i++)
            {
                if (i != 0)
                {
                    sbIP.Append(Const.IPAddress.Period);
                }
                sbIP.Append(nClass[i]);
            }
            return sbIP.ToString();
        }

        /// <summary>
        /// 文字列IPアドレスを指定サイズ以下の文字列値に変換
        /// </summary>
        public static EnumCheckParamResult TryParseIPAddress(string sText, string sDefault, out string sResult)
        {
            // nClass holds the parsed parts, iNextClass is the char index where the current part
            // starts, and iPeriodPos is the period that ends it.
            int[] nClass = new int[Const.IPAddress.Num];
            int iNextClass = 0;
            int iPeriodPos = 0;

            if (LibString.IsEmpty(sText))
            {
                sResult = sDefault;
                return EnumCheckParamResult.Empty;
            }

            // テキストを解析
            for (int i = 1; i <= Const.IPAddress.Num; i++)
            {
                string sClass;
                if (i != Const.IPAddress.Num)
                {
                    // Each of the first three parts must end at a period found from iNextClass. A
                    // missing period, or a period at index 0, returns Format.
                    iPeriodPos = sText.IndexOf(Const.IPAddress.Period, iNextClass);
                    if (iPeriodPos <= 0)
                    {
                        sResult = sDefault;
                        return EnumCheckParamResult.Format;
                    }
                    // The part is the text between the start and the period. Two adjacent periods
                    // give an empty part, which the int TryParse reports as Empty.
                    sClass = sText.Substring(iNextClass, iPeriodPos - iNextClass);
                }
                else
                {
                    // The fourth part is everything after the third period, so any extra periods
                    // there make the numeric parse fail with Format.
                    sClass = sText.Substring(iNextClass);
                }
                sClass.Trim();

                // Each part must parse as an int from 0 to 255. The first non-OK status, whether
                // Empty, Format or OutOfRange, is returned as is with sDefault.
                EnumCheckParamResult enRet = TryParse(sClass, Const.IPAddress.Default, Const.IPAddress.Min, Const.IPAddress.Max, out nClass[i - 1]);
                // データの誤りが無いか
                if (enRet != EnumCheckParamResult.OK)
                {
                    sResult = sDefault;
                    return enRet;
                }
                // Moves the start past the period for the next part.
                iNextClass = iPeriodPos + 1;
            }

            // IP数値からテキストに変換
            sResult = "";
            // Rebuilds the text from the parsed numbers, so a part written "007" comes back as
            // "7".
            for (int i = 1; i <= Const.IPAddress.Num; i++)
            {
                sResult = sResult + nClass[i - 1];
                if (i != Const.IPAddress.Num)
                {
                    sResult += Const.IPAddress.Period;
                }
            }
            return EnumCheckParamResult.OK;
        }

        /// <summary>
        /// ファイル名かをチェック
        /// </summary>
        public static EnumCheckParamResult IsFileName(string sFileName)
        {
            // 空欄はNG
            if (IsEmpty(sFileName))
            {
                // Null or "" is Empty.
                return EnumCheckParamResult.Empty;
            }

            // 空白・タブのみはNG
            string sName = sFileName.Trim();
            // A name of only whitespace also counts as Empty.
            if (IsEmpty(sName))
            {
                return EnumCheckParamResult.Empty;
            }

            // 禁止記号がある場合NG
            char[] cInvalidChar = System.IO.Path.GetInvalidFileNameChars();
            // Checks the untrimmed name, so leading or trailing spaces pass as long as no char
            // from GetInvalidFileNameChars, such as '\', '/' or ':', appears.
            if (sFileName.IndexOfAny(cInvalidChar) < 0)
            {
                return EnumCheckParamResult.OK;
            }

            // フォーマットがあっていない
            return EnumCheckParamResult.Format;
        }

        /// <summary>
        /// ファイルパスかをチェック
        /// </summary>
        public static EnumCheckParamResult IsFilePath(string sFilePath, bool bExist)
        {
            // 空欄はNG
            if (IsEmpty(sFilePath))
            {
                // Null or "" is Empty.
                return EnumCheckParamResult.Empty;
            }

            if (bExist)
            {
                // With bExist only File.Exists decides: a directory path returns NotExist, and no
                // format check runs.
                if (File.Exists(sFilePath))
                {
                    // ファイルがある
                    return EnumCheckParamResult.OK;
                }
                // ファイルが無い
                return EnumCheckParamResult.NotExist;
            }

            // 禁止記号がある場合NG
            char[] cInvalidChar = System.IO.Path.GetInvalidPathChars();
            // Any char from GetInvalidPathChars gives Format before GetFullPath is tried.
            if (sFilePath.IndexOfAny(cInvalidChar) > -1)
            {
                // フォーマットがあっていない
                return EnumCheckParamResult.Format;
            }

            // フォーマットが正しいかの検査
            try
            {
                // GetFullPath is called only for the exceptions it throws, and its result is
                // discarded. A relative path resolves against the current directory.
                System.IO.Path.GetFullPath(sFilePath);
                return EnumCheckParamResult.OK;
            }
            catch (ArgumentException)
            {
                // フォーマットがあっていない
                return EnumCheckParamResult.Format;
            }
            catch (PathTooLongException)
            {
                // 指定文字数より多い
                return EnumCheckParamResult.OutOfRange;
            }
            catch
            {
                // Exceptions other than the two above map to Unknown.
                return EnumCheckParamResult.Unknown;
            }
            
        }


        /// <summary>
        /// フォルダ名かをチェック
        /// </summary>
        public static EnumCheckParamResult IsFolder(string sFolder, bool bExist)
        {
            // 空欄はNG
            if (IsEmpty(sFolder))
            {
                // Null or "" is Empty.
                return EnumCheckParamResult.Empty;
            }

            if (bExist)
            {
                // With bExist only Directory.Exists decides, and no length or format check runs.
                if (System.IO.Directory.Exists(sFolder))
                {
                    // フォルダがある
                    return EnumCheckParamResult.OK;
                }
                // フォルダが無い
                return EnumCheckParamResult.NotExist;
            }
            //禁止記号,パスチェック
            EnumCheckParamResult retState = LibString.IsFilePath(sFolder, bExist);
            // Reuses IsFilePath with bExist false, so the invalid-char and GetFullPath checks
            // apply to the folder and their status passes through.
            if (retState != EnumCheckParamResult.OK)
            {
                return retState;
            }

            // Folder paths of 248 chars or more are OutOfRange even when the path check passed.
            if (sFolder.Length >= 248)
            {
                return EnumCheckParamResult.OutOfRange;
            }

            return EnumCheckParamResult.OK;
        }

        /// <summary>
        /// 相対パスを絶対パスに変える
        /// </summary>
        /// <param name="sBasePath">基準フルパス（ファイル*/ディレクトリー）</param>
        /// <param name="sRelativePath">相対パス</param>
        /// <returns>絶対パス</returns>
        public static string GetJoinPath(string sBasePath, string sRelativePath)
        {
            try
            {
                // Uri needs an absolute base such as a drive path; a relative base throws and
                // yields "". A trailing backslash decides whether the base's last segment is kept:
                // "C:\a\b" with "c.txt" gives "C:\a\c.txt", while "C:\a\b\" gives "C:\a\b\c.txt".
                Uri uBase = new Uri(sBasePath);
                Uri uJoin = new Uri(uBase, sRelativePath);

                // LocalPath gives the unescaped Windows form with backslashes.
                return uJoin.LocalPath;
            }
            catch
            {
                // Any failure, such as a null or relative base, gives "".
                return "";
            }
        }

        /// <summary>
        /// 絶対パスを基準フルパスからの相対パスに直して返します
        /// </summary>
        /// <param name="sBasePath">基準フルパス（ファイル*/ディレクトリー）</param>
        /// <param name="sTargetPath">絶対パス</param>
        /// <returns>相対パス</returns>
        public static string GetRelativePath(string sBasePath, string sTargetPath)
        {
            try
            {
                System.Uri uBase = new Uri(sBasePath);
                System.Uri uTargetFileName = new Uri(uBase, sTargetPath);

                // MakeRelativeUri measures from the base's folder, so a base without a trailing
                // backslash is treated as a file in its parent folder; GetRelativeFolder adds the
                // backslash to avoid this.
                string sRelative = uBase.MakeRelativeUri(uTargetFileName).ToString();
                //"%20"や"%3F"のような”%XX”のエスケープ文字を除去
                sRelative = System.Web.HttpUtility.UrlDecode(sRelative).Replace('/', '\\');
                return sRelative;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 絶対パスを基準フォルダーからの相対パスに直して返します
        /// </summary>
        /// <param name="sBaseFolder">基準フォルダー</param>
        /// <param name="sTargetPath">絶対パス</param>
        /// <returns>相対パス</returns>
        public static string GetRelativeFolder(string sBaseFolder, string sTargetPath)
        {
            try
            {
                // AddFolderMark makes the base read as a folder; a null folder throws there and
                // the catch gives "".
                sBaseFolder = AddFolderMark(sBaseFolder);

                return GetRelativePath(sBaseFolder, sTargetPath);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// フォルダー終端マーク"\"が無ければ追加する
        /// </summary>
        public static string AddFolderMark(string sFolder)
        {
            string sText = sFolder;
            // Only a backslash counts as the mark, so a path ending in '/' also gets a backslash
            // added.
            if (!sText.EndsWith("\\"))
            {
                sText = sText + "\\";
            }

            return sText;
        }

        #endregion 型変換、状態チェック

        #region コレクションの結合

        /// <summary>
        /// StringCollectionを結合する
        /// </summary>
        public static void JointStringCollection(StringCollection oBase, StringCollection oAdd)
        {
            // Null on either side does nothing. Items are appended in order and duplicates are
            // kept.
            if (oBase == null || oAdd == null)
            {
                return;
            }
            foreach (string oItem in oAdd)
            {
                oBase.Add(oItem);
            }
        }

        /// <summary>
        /// StringCollectionを複製する
        /// </summary>
        public static StringCollection NewStringCollection(StringCollection oBase)
        {
            if (oBase == null)
            {
                // A null source returns null rather than an empty collection.
                return null;
            }

            StringCollection oNew = new StringCollection();
            // Copies through JointStringCollection, so the new collection holds the same strings
            // in the same order.
            LibString.JointStringCollection(oNew, oBase);

            return oNew;
        }
        #endregion コレクションの結合

        #region 特殊記号の変換

        /// <summary>
        /// 文字列中に二ーモニックの記号があれば変換する
        /// </summary>
        public static string ConvertMnemonic(string sTarget)
        {
            if (LibString.IsEmpty(sTarget))
            {
                // Null or "" returns "", never null.
                return "";
            }

            // Windows Forms treats a single '&' in label or menu text as a mnemonic marker;
            // doubling it shows a literal ampersand. Example: "A&B" becomes "A&&B".
            return sTarget.Replace("&", "&&");
        }

        /// <summary>
        /// CSV形式のテキストを配列に変換する
        /// </summary>
        public static StringCollection AnalyzeCsvText(string sCsvText)
        {
            // bQuot tracks whether the scan is inside double quotes, and sBuf collects the current
            // field.
            StringCollection oItem = new StringCollection();
            bool bQuot = false;
            string sBuf = "";
            if (sCsvText != null)
            {
                foreach (char c in sCsvText)
                {
                    if (c == ',')
                    {
                        // A comma inside quotes is kept as field data.
                        if (bQuot)
                        {
                            sBuf = sBuf + c;
                            continue;
                        }
                        // An unquoted comma ends the current field, even an empty one.
                        oItem.Add(sBuf);

                        sBuf = "";

                        continue;
                    }
                    if (c == '"')
                    {
                        // Quote chars only toggle the state and are dropped, so two quotes in a
                        // row inside a field add nothing.
                        bQuot = bQuot == false;
                    }
                    else
                    {
                        sBuf = sBuf + c;
                    }
                }
            }
            // The last field is always added, so null or "" gives one empty item and "a," gives
            // two items.
            oItem.Add(sBuf);

            return oItem;
        }

        /// <summary>
        /// 配列をCSV形式のテキストに変換する
        /// </summary>
        public static string MakeCsvText(StringCollection oItem)
        {
            StringBuilder oBuf = new StringBuilder();
            if (oItem != null)
            {
                foreach (string s in oItem)
                {
                    if (oBuf.Length != 0)
                    {
                        oBuf.Append(',');
                    }
                    // Only items containing a comma are quoted; quotes already in an item are
                    // written as is. Example: items "a" and "b,c" give a,"b,c", which
                    // AnalyzeCsvText reads back as the same two items.
                    if (s.Contains(","))
                    {
                        oBuf.Append(SurroundDoubleQuatation(s));
                    }
                    else
                    {
                        oBuf.Append(s);
                    }
                }
            }
            return oBuf.ToString();
        }

        /// <summary>
        /// 配列をCSV形式のテキストに変換する
        /// </summary>
        public static string MakeCsvText<T>(List<T> oItemList)
        {
            // Unlike the StringCollection overload, elements are not quoted; each is written
            // through its ToString.
            return MakeSeparatorText(oItemList, ",");
        }

        /// <summary>
        /// "囲いなしで、配列をCSV形式のテキストに変換する
        /// </summary>
        public static string MakeCsvTextNoQuot(StringCollection oItem)
        {
            StringBuilder oBuf = new StringBuilder();
            if (oItem != null)
            {
                foreach (string s in oItem)
                {
                    if (oBuf.Length != 0)
                    {
                        oBuf.Append(',');
                    }
                    // Items are written verbatim, commas included.
                    oBuf.Append(s);
                }
            }
            return oBuf.ToString();
        }

        /// <summary>
        /// 配列を区切り記号区切りのテキストに変換する
        /// </summary>
        public static string MakeSeparatorText<T>(IList<T> oItemList, string sSeparator)
        {
            StringBuilder oBuf = new StringBuilder();
            if (oItemList != null)
            {
                foreach (T oT in oItemList)
                {
                    if (oBuf.Length != 0)
                    {
                        oBuf.Append(sSeparator);
                    }
                    // ToString is called on each element, so elements must not be null.
                    oBuf.Append(oT.ToString());
                }
            }
            return oBuf.ToString();
        }

        /// <summary>
        /// 文字列の両端にダブルクォーテーションを付加する
        /// </summary>
        public static string SurroundDoubleQuatation(string sText)
        {
            // Quotes already inside sText are not escaped.
            StringBuilder oBuf = new StringBuilder("\"");
            oBuf.Append(sText);
            oBuf.Append("\"");
            return oBuf.ToString();
        }

        /// <summary>
        /// 文字列を省略して、パス表示にする
        /// </summary>
        public static string CompactPath(string sPathName, Control oControl)
        {
            StringBuilder oPath = new StringBuilder(sPathName);
            // Reading oControl.Handle creates the window handle if it does not exist yet; the DC
            // supplies the font metrics used to measure the path.
            IntPtr hDC = GetDC(oControl.Handle);
            // Shortens the buffer in place, inserting an ellipsis, so the text fits oControl.Width
            // pixels; the return value is not checked.
            PathCompactPath(hDC, oPath, oControl.Width);
            // The DC is released right after measuring, before the buffer is read.
            ReleaseDC(oControl.Handle, hDC);
            return oPath.ToString();
        }

        /// <summary>
        /// 文字列を指定桁で省略して、パス表示にする
        /// </summary>
        public static string CompactPath(string sPathName, int nLength)
        {
            // Sized to well over nLength so the native call never writes past the buffer.
            StringBuilder sBuf = new StringBuilder(nLength + nLength + 2);
            // cchMax counts the terminating null, so the result holds at most nLength - 1 chars.
            // Example: 20 gives at most 19 visible chars.
            if (PathCompactPathEx(sBuf, sPathName, nLength, 0))
            {
                return sBuf.ToString();
            }
            // If the call fails, the original path is returned unchanged.
            return sPathName;
        }

        /// <summary>
        /// 文字列中の特殊エスケープシーケンスの変換
        /// </summary>
        public static string ConvertEscapeSequence(string sText)
        {
            StringBuilder sBuf = new StringBuilder(sText);
            // Only the two-char sequence backslash plus n becomes a newline; other escapes such as
            // \t stay as typed.
            sBuf.Replace("\\n", "\n");
            return sBuf.ToString();
        }
        #endregion 特殊記号の変換

        #region NULL制御

        /// <summary>
        /// NULL文字列を出力用の空文字列に変換する
        /// </summary>
        public static string ConvertNull(string sText)
        {
            if (sText == null)
            {
                // Null becomes "", so callers can write the result without a null check.
                return "";
            }
            return sText;
        }

        #endregion NULL制御

        #region コンボボックスリスト定義
        /// <summary>
        /// Joins the items with '|' between them. bFirst is set after the first item is written, so
        /// no bar comes before the first item. A null or empty list gives "".
        /// </summary>
        public static string GetComboList(StringCollection oList)
        {
            if (oList == null || oList.Count < 1)
            {
                return "";
            }

            StringBuilder sList = new StringBuilder();
            bool bFirst = false;
            foreach (string sItem in oList)
            {
                if (bFirst)
                {
                    sList.Append("|");
                }
                sList.Append(sItem);
                bFirst = true;
            }
            return sList.ToString();
        }

        /// <summary>
        /// Same joining as the StringCollection overload; a null element appends nothing but still
        /// gets its separator.
        /// </summary>
        public static string GetComboList(string[] oList)
        {
            if (oList == null || oList.Length < 1)
            {
                return "";
            }

            StringBuilder sList = new StringBuilder();
            bool bFirst = false;
            foreach (string sItem in oList)
            {
                if (bFirst)
                {
                    sList.Append("|");
                }
                sList.Append(sItem);
                bFirst = true;
            }
            return sList.ToString();
        }
        #endregion コンボボックスリスト定義

        #region パスの名称取得

        /// <summary>
        /// ベースフォルダーが、対象ファイルのファイルパスの上位フォルダーかを確認する
        /// <param name="sBaseFolder">ベースフォルダー</param>
        /// <param name="sFilePath">対象ファイルのファイルパス</param>
        /// <return>ベースフォルダーが対象ファイルのファイルパスの上位フォルダーである場合、True。それ以外は False。</return>
        /// </summary>
        public static bool HasPath(string sBaseFolder, string sFilePath)
        {
            try
            {
                // Either path being empty gives false.
                if (LibString.IsEmpty(sBaseFolder) || LibString.IsEmpty(sFilePath))
                {
                    return false;   //LibEceptionはあえて出さない
                }
                // Both sides are upper-cased, so the comparison ignores case; paths are compared
                // as text with no handling of ".." or mixed separators.
                string sUp = sBaseFolder.ToUpper();
                string sFp = sFilePath.ToUpper();

                // Walks up the file path one folder at a time, matching the base with or without a
                // trailing separator. Example: base "C:\A" matches file "C:\A\B\f.txt" at "C:\A".
                // For a rooted path with no match, GetDirectoryName reaches null at the root, and
                // the exception from reading its Length gives false.
                while (sFp.Length > 0)
                {
                    if (sUp == sFp || sUp == sFp + Path.DirectorySeparatorChar)
                    {
                        return true;
                    }
                    sFp = Path.GetDirectoryName(sFp);
                }
                return false;
            }
            catch (Exception)
            {
                // Any exception during the walk gives false.
                return false;   //LibEceptionはあえて出さない
            }
        }

        #endregion パスの名称取得

        #region フォーム名の編集

        /// <summary>
        /// タイトルに名称を付加する
        /// </summary>
        public static string GetFormTitle(string sTitle, string sName)
        {
            if (LibString.IsEmpty(sName))
            {
                // An empty name leaves the title as is; otherwise the result is "Title - Name".
                return sTitle;
            }
            StringBuilder sbTitle = new StringBuilder(sTitle);
            sbTitle.Append(" - ");
            sbTitle.Append(sName);
            return sbTitle.ToString();
        }
        #endregion フォーム名の編集

        #region 文字列のトリム

        /// <summary>
        /// 文字列の前後からスペース、TABを切り取る
        /// </summary>
        public static string TrimSpaceTab(string sText)
        {
            // String.Trim removes all Unicode whitespace at both ends, tabs and full-width spaces
            // included; sText must not be null.
            string sTrim = sText.Trim();
            sTrim = sTrim.TrimStart(new char[] { '\u0009' });
            sTrim = sTrim.TrimEnd(new char[] { '\u0009' });

            return sTrim;
        }

        /// <summary>
        /// 表示文字列から "(&*)" 形式を削除する
        /// </summary>
        public static string TrimMnemonic(string sText)
        {
            // Scans from the right for each '&'. Each handled tail is prepended to sbResult and
            // sTarget shrinks, so markers are processed from last to first.
            string sTarget = sText;
            StringBuilder sbResult = new StringBuilder();

            while (true)
            {
                int iPos = sTarget.LastIndexOf("&");
                // With no '&' left, the remaining head is prepended and the scan ends.
                if (iPos == -1)
                {
                    sbResult.Insert(0, sTarget);
                    break;
                }

                //文字列の先端の場合
                if (iPos == 0)
                {
                    // A leading '&' is dropped and the rest is kept.
                    sbResult.Insert(0, sTarget.Substring(iPos + 1));
                    break;
                }

                //直前の文字を確認
                string sFront = sTarget.Substring(iPos - 1, 1);
                // A doubled "&&" keeps one ampersand: the text from the second '&' on is kept and
                // the first is cut off. Example: "A&&B" gives "A&B".
                if (sFront == "&")
                {
                    //'&'の場合
                    sbResult.Insert(0, sTarget.Substring(iPos));
                    sTarget = sTarget.Substring(0, iPos - 1);
                    continue;
                }
                if (sFront == "(")
                {
                    //対応する')'があるか
                    string sTail = sTarget.Substring(iPos + 1);
                    // The first ')' after the '&' closes the marker.
                    int i = sTail.IndexOf(")");
                    if (i == -1)
                    {
                        //対応する後ろのカッコがないので残す
                        sbResult.Insert(0, sTail);
                        sTarget = sTarget.Substring(0, iPos);
                        continue;
                    }

                    //対応する閉じ括弧がある場合は'('から')'までを削除する
                    sbResult.Insert(0, sTail.Substring(i + 1));
                    sTarget = sTarget.Substring(0, (iPos - 1));
                    continue;
                }
                // Any other '&' is removed and the text after it is kept. Example: "Sa&ve" gives
                // "Save".
                sbResult.Insert(0, sTarget.Substring(iPos + 1));
                sTarget = sTarget.Substring(0, iPos);
            }

            return sbResult.ToString();
        }

        /// <summary>
        /// 文字列の改行を切り取る
        /// </summary>
        public static string TrimNewLine(string sText)
        {
            // Only LF is removed, so a CR from a CRLF pair stays in the text.
            return sText.Replace("\n", "");
        }

        #endregion 文字列のトリム
    }
}
