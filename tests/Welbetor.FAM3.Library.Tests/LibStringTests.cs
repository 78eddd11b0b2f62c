/*
 * Checks the static LibString helpers with fixed text. The areas covered are byte lengths and
 * slices in Shift_JIS, text classes, IP addresses, file paths, shortened paths for display, CSV
 * lists and menu text. The TryParse overloads return an EnumCheckParamResult code and put either
 * the parsed value or the default in the out parameter. Number and character values are turned
 * into PLC text and parsed back. Most facts need only plain strings; the path fact creates a
 * temporary folder and deletes it in finally, and the compact path fact measures against Label
 * widths.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Welbetor.FAM3.Library.Tests
{
    /// <summary>
    /// LibString: Shift_JIS lengths, parsing, classifying, PLC text, paths, CSV and display text
    /// </summary>
    public class LibStringTests
    {
        [Fact]
        public void ShiftJisLengthsAndSlices()
        {
            // "a" is one byte, "あ" and "い" two bytes each in Shift_JIS
            Assert.Equal(5, LibString.LenB("aあい"));
            // LeftB keeps whole bytes from the start: 3 bytes are "a" (1) and "あ" (2).
            Assert.Equal("aあ", LibString.LeftB("aあい", 3));
            // MidB counts from 1: "a" is byte 1, "あ" bytes 2 and 3, "い" bytes 4 and 5.
            Assert.Equal("あい", LibString.MidB("aあい", 2));
            // Two bytes from byte 2 hold exactly "あ".
            Assert.Equal("あ", LibString.MidB("aあい", 2, 2));
            // RightB takes bytes from the end, and the last 2 are "い".
            Assert.Equal("い", LibString.RightB("aあい", 2));
            // IsLenB checks the byte length between two bounds, both 5 here, while IsLength counts
            // characters, 3.
            Assert.True(LibString.IsLenB("aあい", 5, 5));
            Assert.True(LibString.IsMinLenB("aあい", 5));
            Assert.False(LibString.IsMaxLenB("aあい", 4));
            Assert.True(LibString.IsLength("aあい", 3, 3));
            Assert.False(LibString.IsMinLength("aあい", 4));
            // null counts as length 0.
            Assert.True(LibString.IsMaxLength(null, 0));
        }

        [Fact]
        public void ShiftJisSlicesAtTheEdges()
        {
            // a cut through a two-byte character leaves the whole character out
            Assert.Equal("a", LibString.LeftB("aあい", 2));
            // A count past the end returns the whole text, and a start past the end returns empty
            // text.
            Assert.Equal("aあい", LibString.LeftB("aあい", 9));
            Assert.Equal("", LibString.MidB("aあい", 9));
            // A start of 0 with a long length gives the whole text, and a negative length or count
            // gives empty text.
            Assert.Equal("aあい", LibString.MidB("aあい", 0, 99));
            Assert.Equal("", LibString.MidB("aあい", 1, -1));
            Assert.Equal("", LibString.RightB("aあい", -1));
            Assert.Equal("aあい", LibString.RightB("aあい", 9));
            // null gives 0 or empty text, not an exception.
            Assert.Equal(0, LibString.LenB(null));
            Assert.Equal("", LibString.MidB(null, 1));
            Assert.True(LibString.IsEmpty(""));
        }

        [Fact]
        public void TryParseGivesValueAndResultCode()
        {
            // Each TryParse fills the out value and reports what happened; OK means the text
            // parsed.
            Assert.Equal(EnumCheckParamResult.OK, LibString.TryParse("-12", 0, out int iValue));
            Assert.Equal(-12, iValue);
            Assert.Equal(EnumCheckParamResult.OK, LibString.TryParse("True", false, out bool bValue));
            Assert.True(bValue);
            Assert.Equal(EnumCheckParamResult.OK, LibString.TryParse("7", 0u, out uint nValue));
            Assert.Equal(7u, nValue);
            Assert.Equal(EnumCheckParamResult.OK, LibString.TryParse("1.5", 0f, out float fValue));
            Assert.Equal(1.5f, fValue);
            Assert.Equal(EnumCheckParamResult.OK, LibString.TryParse("2024-05-06", DateTime.MinValue, out DateTime oDate));
            Assert.Equal(new DateTime(2024, 5, 6), oDate);
            // The enum form takes the type and returns a boxed value matched by member name.
            Assert.Equal(EnumCheckParamResult.OK, LibString.TryParse("Format", typeof(EnumCheckParamResult), null, out object oEnum));
            Assert.Equal(EnumCheckParamResult.Format, oEnum);
            // Colors parse from a known name or from 8 hex digits read as alpha, red, green and
            // blue; ToArgb is compared because Color equality also looks at whether a color is
            // named.
            Assert.Equal(EnumCheckParamResult.OK, LibString.TryParse("Red", Color.Black, out Color oColor));
            Assert.Equal(Color.Red, oColor);
            Assert.Equal(EnumCheckParamResult.OK, LibString.TryParse("FF00FF00", Color.Black, out oColor));
            Assert.Equal(Color.FromArgb(255, 0, 255, 0).ToArgb(), oColor.ToArgb());
            // ToShort, ToInt and ToLong return the parsed value or the given default; 5000000000
            // needs a long.
            Assert.Equal(12, LibString.ToShort("12", 0));
            Assert.Equal(34, LibString.ToInt("34", 0));
            Assert.Equal(5000000000L, LibString.ToLong("5000000000", 0));
        }

        [Fact]
        public void TryParseGivesTheDefaultForEmptyAndBadText()
        {
            // Empty text gives Empty and bad text gives Format; in both cases the out value is the
            // default.
            Assert.Equal(EnumCheckParamResult.Empty, LibString.TryParse("", 3, out int iValue));
            Assert.Equal(3, iValue);
            Assert.Equal(EnumCheckParamResult.Format, LibString.TryParse("x", 4, out iValue));
            Assert.Equal(4, iValue);
            // "yes" is not taken as a bool, so the default true comes back with Format.
            Assert.Equal(EnumCheckParamResult.Format, LibString.TryParse("yes", true, out bool bValue));
            Assert.True(bValue);
            // "-1" cannot be a uint and gives Format, not OutOfRange.
            Assert.Equal(EnumCheckParamResult.Format, LibString.TryParse("-1", 2u, out uint nValue));
            Assert.Equal(2u, nValue);
            Assert.Equal(EnumCheckParamResult.Format, LibString.TryParse("zz", Color.Black, out Color oColor));
            Assert.Equal(Color.Black, oColor);
            Assert.Equal(EnumCheckParamResult.Format, LibString.TryParse("never", DateTime.MinValue, out DateTime oDate));
            Assert.Equal(EnumCheckParamResult.Format, LibString.TryParse("Nothing", typeof(EnumCheckParamResult), EnumCheckParamResult.Unknown, out object oEnum));
            Assert.Equal(EnumCheckParamResult.Unknown, oEnum);
            // 99999 does not fit a short and gives the default, not a wrapped value.
            Assert.Equal(9, LibString.ToShort("99999", 9));
            Assert.Equal(8, LibString.ToInt(null, 8));
            Assert.Equal(7L, LibString.ToLong("x", 7));
        }

        [Fact]
        public void TryParseChecksRangesAndSizes()
        {
            // With min and max given, a number outside them gives OutOfRange and the default 1;
            // the limits themselves pass, as 10 shows.
            Assert.Equal(EnumCheckParamResult.OutOfRange, LibString.TryParse("11", (short)1, (short)0, (short)10, out short nShort));
            Assert.Equal(1, nShort);
            Assert.Equal(EnumCheckParamResult.OK, LibString.TryParse("10", 1, 0, 10, out int iValue));
            Assert.Equal(10, iValue);
            // 5 is below the minimum 6.
            Assert.Equal(EnumCheckParamResult.OutOfRange, LibString.TryParse("5", 1u, 6u, 9u, out uint nValue));
            Assert.Equal(EnumCheckParamResult.OutOfRange, LibString.TryParse("2.5", 0f, -1f, 1f, out float fValue));
            // Text that is no number gives Format even in the range form.
            Assert.Equal(EnumCheckParamResult.Format, LibString.TryParse("x", (short)1, (short)0, (short)10, out nShort));

            // With lengths from 1 to 3, "abc" passes, while "abcd" and "a" give Format, not
            // OutOfRange, and the default "d".
            Assert.Equal(EnumCheckParamResult.OK, LibString.TryParse("abc", "d", 1, 3, out string sText));
            Assert.Equal("abc", sText);
            Assert.Equal(EnumCheckParamResult.Format, LibString.TryParse("abcd", "d", 1, 3, out sText));
            Assert.Equal("d", sText);
            Assert.Equal(EnumCheckParamResult.Format, LibString.TryParse("a", "d", 2, 3, out sText));
            Assert.Equal(EnumCheckParamResult.Empty, LibString.TryParse(null, "d", 1, 3, out sText));

            // the size form cuts the text and says so
            Assert.Equal(EnumCheckParamResult.OutOfRange, LibString.TryParse("abcdef", 4, out sText));
            // With only a size, "abcdef" is cut to 4 characters; null gives empty text with OK.
            Assert.Equal("abcd", sText);
            Assert.Equal(EnumCheckParamResult.OK, LibString.TryParse(null, 4, out sText));
            Assert.Equal("", sText);
        }

        [Fact]
        public void TryParsePlcConstants()
        {
            // The one-argument short form reads decimal text, $ followed by hex, or characters in
            // double quotes.
            Assert.Equal(EnumCheckParamResult.OK, LibString.TryParse("-5", out short nValue));
            Assert.Equal(-5, nValue);
            Assert.Equal(EnumCheckParamResult.OK, LibString.TryParse("$1F", out nValue));
            Assert.Equal(0x1F, nValue);
            Assert.Equal(EnumCheckParamResult.OK, LibString.TryParse("\"AB\"", out nValue));
            // In "AB" the first character goes to the upper byte: 0x41 and 0x42 give 0x4142.
            Assert.Equal(0x4142, nValue);
            // one character goes into the upper byte
            Assert.Equal(EnumCheckParamResult.OK, LibString.TryParse("\"A\"", out nValue));
            Assert.Equal(0x4100, nValue);

            // Bad hex digits, three quoted characters and bare letters all give Format.
            Assert.Equal(EnumCheckParamResult.Format, LibString.TryParse("$XY", out nValue));
            Assert.Equal(EnumCheckParamResult.Format, LibString.TryParse("\"ABC\"", out nValue));
            Assert.Equal(EnumCheckParamResult.Format, LibString.TryParse("AB", out nValue));
            Assert.Equal(EnumCheckParamResult.Empty, LibString.TryParse("", out nValue));
        }

        [Fact]
        public void ClassifyText()
        {
            // IsNumeric allows a sign and a decimal point; IsDecimal allows whole numbers with a
            // sign only.
            Assert.True(LibString.IsNumeric("-1.5"));
            Assert.False(LibString.IsNumeric("1.5x"));
            Assert.True(LibString.IsDecimal("-15"));
            Assert.False(LibString.IsDecimal("1.5"));
            // IsHex accepts either letter case.
            Assert.True(LibString.IsHex("1aF"));
            Assert.False(LibString.IsHex("1G"));
            // IsHalf needs every character narrow and IsWide every character wide, so mixed text
            // fails both.
            Assert.True(LibString.IsHalf("abc"));
            Assert.False(LibString.IsHalf("aあ"));
            Assert.True(LibString.IsWide("あい"));
            Assert.False(LibString.IsWide("aあ"));
            // Empty text and null are false for every class.
            Assert.False(LibString.IsNumeric(""));
            Assert.False(LibString.IsDecimal(null));
            Assert.False(LibString.IsHex(""));
            Assert.False(LibString.IsHalf(""));
            Assert.False(LibString.IsWide(null));
        }

        [Fact]
        public void WritePlcValuesAsText()
        {
            // ToHexString writes $ and two hex digits for each byte of the type, 2 for byte, 4 for
            // short and 8 for int, so -1 as a short is FFFF; a long gives empty text.
            Assert.Equal("$0A", LibString.ToHexString((object)(byte)10));
            Assert.Equal("$00FF", LibString.ToHexString((object)(short)255));
            Assert.Equal("$FFFF", LibString.ToHexString((short)-1));
            Assert.Equal("$0000000A", LibString.ToHexString((object)10));
            Assert.Equal("", LibString.ToHexString((object)10L));
            // The int's bits are read as a float: 0x3F800000 is the pattern of 1.0, written after
            // % in E notation.
            Assert.Equal("%1.000000E+000", LibString.ToFloatString((object)0x3F800000));
            // A NaN bit pattern gives "NaN", and a boxed float gives empty text.
            Assert.Equal("NaN", LibString.ToFloatString(unchecked((int)0xFFC00000)));
            Assert.Equal("", LibString.ToFloatString((object)1.0f));
            // A byte is written as one quoted character.
            Assert.Equal("\"A\"", LibString.ToString((object)(byte)0x41));
            // NUL and other control characters are written as a space
            Assert.Equal("\" \"", LibString.ToString((byte)0));
            // A string argument gives empty text.
            Assert.Equal("", LibString.ToString((object)"A"));
            // short and int: upper byte first, as TryParse reads "AB"
            Assert.Equal("\"AB\"", LibString.ToString((object)(short)0x4142));
            // A zero low byte is written as a space.
            Assert.Equal("\"A \"", LibString.ToString((short)0x4100));
            // An int gives four characters, upper byte first.
            Assert.Equal("\"ABCD\"", LibString.ToString((object)0x41424344));
            // Text written by ToString parses back to the same short.
            Assert.Equal(EnumCheckParamResult.OK, LibString.TryParse(LibString.ToString((short)0x595A), out short nValue));
            Assert.Equal(0x595A, nValue);
            // Tab and newline are each replaced by the given character.
            Assert.Equal("a_b_", LibString.ReplaceControlChar("a\tb\n", '_'));
        }

        [Fact]
        public void IPAddressTextIsChecked()
        {
            // in network byte order: the first part in the lowest byte
            Assert.Equal(0x0201A8C0u, LibString.GetLongIP("192.168.1.2"));
            // GetClassIP splits the text into its four parts in order.
            Assert.Equal(new byte[] { 192, 168, 1, 2 }, LibString.GetClassIP("192.168.1.2"));
            // GetTextIP turns the GetLongIP value back into the same text.
            Assert.Equal("192.168.1.2", LibString.GetTextIP(LibString.GetLongIP("192.168.1.2")));
            // Empty text gives 0, and text with a part that is no number gives uint.MaxValue.
            Assert.Equal(0u, LibString.GetLongIP(""));
            Assert.Equal(uint.MaxValue, LibString.GetLongIP("1.2.x.4"));

            // Leading zeros are dropped, so 001 comes back as 1.
            Assert.Equal(EnumCheckParamResult.OK, LibString.TryParseIPAddress("192.168.001.2", "", out string sIP));
            Assert.Equal("192.168.1.2", sIP);
            // A part over 255 gives OutOfRange; three parts, or an empty first part, give Format.
            Assert.Equal(EnumCheckParamResult.OutOfRange, LibString.TryParseIPAddress("192.168.1.256", "d", out sIP));
            Assert.Equal("d", sIP);
            Assert.Equal(EnumCheckParamResult.Format, LibString.TryParseIPAddress("192.168.1", "d", out sIP));
            Assert.Equal(EnumCheckParamResult.Format, LibString.TryParseIPAddress(".1.2.3", "d", out sIP));
            Assert.Equal(EnumCheckParamResult.Empty, LibString.TryParseIPAddress("", "d", out sIP));
            Assert.Equal("1.2.3.4", LibString.GetTextIP(new byte[] { 1, 2, 3, 4 }));
            // From a uint the bytes come lowest first, so 0x01020304 gives 4, 3, 2, 1.
            Assert.Equal(new byte[] { 4, 3, 2, 1 }, LibString.GetClassIP(0x01020304u));
        }

        [Fact]
        public void PathsAreCheckedAndMadeRelative()
        {
            string sDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            try
            {
                string sFile = Path.Combine(sDir, "a.txt");
                File.WriteAllText(sFile, "x");

                // IsFileName rejects a slash and treats blank text as Empty.
                Assert.Equal(EnumCheckParamResult.OK, LibString.IsFileName("a.txt"));
                Assert.Equal(EnumCheckParamResult.Format, LibString.IsFileName("a/b"));
                Assert.Equal(EnumCheckParamResult.Empty, LibString.IsFileName("  "));
                // With the flag true, IsFilePath also requires the file to exist; with it false, a
                // missing file is still OK.
                Assert.Equal(EnumCheckParamResult.OK, LibString.IsFilePath(sFile, true));
                Assert.Equal(EnumCheckParamResult.NotExist, LibString.IsFilePath(sFile + "x", true));
                Assert.Equal(EnumCheckParamResult.OK, LibString.IsFilePath(sFile + "x", false));
                // A NUL character makes the path Format.
                Assert.Equal(EnumCheckParamResult.Format, LibString.IsFilePath("a\0b", false));
                Assert.Equal(EnumCheckParamResult.OK, LibString.IsFolder(sDir, true));
                // A file path checked as a folder gives NotExist.
                Assert.Equal(EnumCheckParamResult.NotExist, LibString.IsFolder(sFile, true));
                // A path of 251 characters gives OutOfRange.
                Assert.Equal(EnumCheckParamResult.OutOfRange, LibString.IsFolder("/" + new string('a', 250), false));
                Assert.Equal(EnumCheckParamResult.Empty, LibString.IsFolder("", false));
            }
            finally
            {
                Directory.Delete(sDir, true);
            }

            // "../x.txt" is resolved from the first path's folder, /base/dir, up one to
            // /base/x.txt; a relative first path gives empty text.
            Assert.Equal("/base/x.txt", LibString.GetJoinPath("/base/dir/file.txt", "../x.txt"));
            Assert.Equal("", LibString.GetJoinPath("relative", "x.txt"));
            // The result uses backslashes even for paths written with slashes: from folder /a/b,
            // /a/d/e.txt is up one, then d.
            Assert.Equal("..\\d\\e.txt", LibString.GetRelativePath("/a/b/c.txt", "/a/d/e.txt"));
            // GetRelativeFolder takes a folder as its base: from /a/b, the file /a/b/c/e.txt is
            // c\e.txt.
            Assert.Equal("c\\e.txt", LibString.GetRelativeFolder("/a/b", "/a/b/c/e.txt"));
            // The trailing backslash is added only when it is missing.
            Assert.Equal("C:\\a\\", LibString.AddFolderMark("C:\\a"));
            Assert.Equal("C:\\a\\", LibString.AddFolderMark("C:\\a\\"));
            // HasPath compares folders without regard to case and gives false for an empty folder.
            Assert.True(LibString.HasPath("/a/b", "/A/B/c/d.txt"));
            Assert.False(LibString.HasPath("/a/x", "/a/b/c/d.txt"));
            Assert.False(LibString.HasPath("", "/a/b"));
        }

        [Fact]
        public void CompactPathsForDisplay()
        {
            const string sPath = @"C:\path1\path2\sample.txt";
            // With 21 the root and the file name stay and the middle becomes "...":
            // "C:\pat...\sample.txt" is 20 characters long.
            Assert.Equal(@"C:\pat...\sample.txt", LibString.CompactPath(sPath, 21));
            Assert.Equal(sPath, LibString.CompactPath(sPath, 26));
            // Forward slashes work too: "/home/.../sample.txt" is 20 characters long.
            Assert.Equal("/home/.../sample.txt", LibString.CompactPath("/home/user/data/sample.txt", 21));
            // a last part that does not fit is cut
            Assert.Equal("verylo...", LibString.CompactPath(@"C:\dir\verylongfilename.txt", 10));

            // The Label forms measure against the control's pixel width: 60 forces "...", while
            // 1000 leaves the path whole.
            using (Label oNarrow = new Label { Width = 60 })
            using (Label oWide = new Label { Width = 1000 })
            {
                string sShort = LibString.CompactPath(sPath, oNarrow);
                Assert.True(sShort.Length < sPath.Length);
                Assert.Contains("...", sShort);
                Assert.Equal(sPath, LibString.CompactPath(sPath, oWide));
            }
        }

        [Fact]
        public void CsvAndListText()
        {
            // A comma inside double quotes stays in its field, and the quotes are dropped.
            StringCollection oItems = LibString.AnalyzeCsvText("a,\"b,c\",d");
            Assert.Equal(new[] { "a", "b,c", "d" }, ToArray(oItems));
            // Only the field holding a comma is quoted, so the round trip gives back the same
            // text; the NoQuot form joins the fields as they are.
            Assert.Equal("a,\"b,c\",d", LibString.MakeCsvText(oItems));
            Assert.Equal("a,b,c,d", LibString.MakeCsvTextNoQuot(oItems));
            // GetComboList joins the items with "|".
            Assert.Equal("a|b,c|d", LibString.GetComboList(oItems));
            Assert.Equal("x|y", LibString.GetComboList(new[] { "x", "y" }));
            Assert.Equal("1,2,3", LibString.MakeCsvText(new List<int> { 1, 2, 3 }));
            Assert.Equal("1; 2", LibString.MakeSeparatorText(new[] { 1, 2 }, "; "));
            Assert.Equal("\"q\"", LibString.SurroundDoubleQuatation("q"));
            // null text gives one empty field, not an empty list.
            Assert.Equal(new[] { "" }, ToArray(LibString.AnalyzeCsvText(null)));
            Assert.Equal("", LibString.GetComboList(new StringCollection()));
            Assert.Equal("", LibString.GetComboList((string[])null));

            // NewStringCollection makes a copy, so adding "e" to it leaves the original's three
            // items; null gives null.
            StringCollection oCopy = LibString.NewStringCollection(oItems);
            LibString.JointStringCollection(oCopy, LibString.AnalyzeCsvText("e"));
            Assert.Equal(new[] { "a", "b,c", "d", "e" }, ToArray(oCopy));
            Assert.Equal(3, oItems.Count);
            Assert.Null(LibString.NewStringCollection(null));
        }

        [Fact]
        public void DisplayTextEditing()
        {
            // Each & is doubled, so it shows literally in menu text.
            Assert.Equal("A&&B", LibString.ConvertMnemonic("A&B"));
            Assert.Equal("", LibString.ConvertMnemonic(null));
            // TrimMnemonic drops a "(&F)" suffix and single & marks.
            Assert.Equal("ファイル", LibString.TrimMnemonic("ファイル(&F)"));
            Assert.Equal("Save", LibString.TrimMnemonic("&Save"));
            Assert.Equal("SaveAs", LibString.TrimMnemonic("Save&As"));
            // "&&" stands for one "&"; "(&" with no ")" is kept
            Assert.Equal("A&B", LibString.TrimMnemonic("A&&B"));
            Assert.Equal("a(b", LibString.TrimMnemonic("a(&b"));
            // The parts are joined with " - ", and the dash is left out when the second part is
            // empty.
            Assert.Equal("App - doc", LibString.GetFormTitle("App", "doc"));
            Assert.Equal("App", LibString.GetFormTitle("App", ""));
            // TrimSpaceTab trims both ends but keeps the inner space; TrimNewLine removes every
            // newline, inner ones too.
            Assert.Equal("a b", LibString.TrimSpaceTab(" \ta b\t "));
            Assert.Equal("ab", LibString.TrimNewLine("a\nb\n"));
            // A backslash followed by n becomes a real newline; ConvertNull maps null to empty
            // text.
            Assert.Equal("a\nb", LibString.ConvertEscapeSequence("a\\nb"));
            Assert.Equal("", LibString.ConvertNull(null));
            Assert.Equal("x", LibString.ConvertNull("x"));
        }

        /// <summary>
        /// Copies a StringCollection into an array so Assert.Equal can compare it item by item.
        /// </summary>
        private static string[] ToArray(StringCollection oItems)
        {
            string[] sItems = new string[oItems.Count];
            oItems.CopyTo(sItems, 0);
            return sItems;
        }
    }
}
