/*
 * Checks LibIniFile's static reads and writes, and the IniFile wrapper that keeps the path in
 * FilePath, against real INI files. The constructor writes a fresh settings.ini in a folder named
 * by a new Guid, and Dispose deletes that folder. Because xUnit builds a new instance for each
 * fact, every fact starts from the same content and no write reaches another fact. The content
 * holds a comment before the first section, padded text, a value that is no number, a key
 * commented out with an apostrophe, and values at the limits of the integer types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Welbetor.FAM3.Library.Tests
{
    /// <summary>
    /// LibIniFile and IniFile: typed reads, sections and writes on real files
    /// </summary>
    public class LibIniFileTests : IDisposable
    {
        private readonly string m_sDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string m_sPath;

        public LibIniFileTests()
        {
            Directory.CreateDirectory(m_sDir);
            m_sPath = Path.Combine(m_sDir, "settings.ini");
            // Big is the largest ulong, and Port, 12289, is too big for a byte; together they
            // drive the overflow checks below.
            File.WriteAllText(m_sPath,
                "; settings\n[Plc]\n  Name = Press 1  \nPort=12289\nEnabled=true\nBad=12x\n' Port=1\n" +
                "Ratio=1.5\nSmall=-8\nBig=18446744073709551615\n\n[View]\nTitle=Line 1\n");
        }

        public void Dispose()
        {
            // The recursive delete also removes files that the write facts added.
            Directory.Delete(m_sDir, true);
        }

        [Fact]
        public void ReadTypedValues()
        {
            // Spaces around the key and the value are trimmed, so "  Name = Press 1  " reads as
            // "Press 1"; 100 is the size of the text read.
            Assert.Equal("Press 1", LibIniFile.GetString("Plc", "Name", "", 100, m_sPath));
            // Section and key names match without regard to case.
            Assert.Equal("Press 1", LibIniFile.GetString("plc", "NAME", "", 100, m_sPath));
            Assert.True(LibIniFile.GetBoolean("Plc", "Enabled", false, m_sPath));
            Assert.Equal(-8, LibIniFile.GetSByte("Plc", "Small", 0, m_sPath));
            Assert.Equal(-8, LibIniFile.GetInt16("Plc", "Small", 0, m_sPath));
            // 12289 fits ushort, int and uint alike.
            Assert.Equal(12289, LibIniFile.GetUInt16("Plc", "Port", 0, m_sPath));
            Assert.Equal(12289, LibIniFile.GetInt32("Plc", "Port", 0, m_sPath));
            Assert.Equal(12289u, LibIniFile.GetUInt32("Plc", "Port", 0, m_sPath));
            Assert.Equal(-8L, LibIniFile.GetInt64("Plc", "Small", 0, m_sPath));
            // The largest ulong must read back exactly.
            Assert.Equal(ulong.MaxValue, LibIniFile.GetUInt64("Plc", "Big", 0, m_sPath));
            Assert.Equal(1.5m, LibIniFile.GetDecimal("Plc", "Ratio", 0, m_sPath));
            Assert.Equal(1.5f, LibIniFile.GetSingle("Plc", "Ratio", 0, m_sPath));
            Assert.Equal(1.5, LibIniFile.GetDouble("Plc", "Ratio", 0, m_sPath));

            // The IniFile methods take no default argument, so a failed number read gives 0.
            IniFile oIni = new IniFile(m_sPath);
            Assert.Equal("Line 1", oIni.GetString("View", "Title"));
            Assert.True(oIni.GetBoolean("Plc", "Enabled"));
            Assert.Equal(-8, oIni.GetSByte("Plc", "Small"));
            // 12289 is too large for a byte, so the read falls back to 0 instead of wrapping.
            Assert.Equal(0, oIni.GetByte("Plc", "Port"));
            Assert.Equal(-8, oIni.GetInt16("Plc", "Small"));
            Assert.Equal(12289, oIni.GetUInt16("Plc", "Port"));
            Assert.Equal(12289, oIni.GetInt32("Plc", "Port"));
            Assert.Equal(12289u, oIni.GetUInt32("Plc", "Port"));
            Assert.Equal(-8L, oIni.GetInt64("Plc", "Small"));
            Assert.Equal(ulong.MaxValue, oIni.GetUInt64("Plc", "Big"));
            Assert.Equal(1.5m, oIni.GetDecimal("Plc", "Ratio"));
            Assert.Equal(1.5f, oIni.GetSingle("Plc", "Ratio"));
            Assert.Equal(1.5, oIni.GetDouble("Plc", "Ratio"));
        }

        [Fact]
        public void ReadsFallBackToTheDefault()
        {
            string sMissing = Path.Combine(m_sDir, "none.ini");
            // A missing key, a missing section and a missing file all give the default.
            Assert.Equal("d", LibIniFile.GetString("Plc", "None", "d", 100, m_sPath));
            Assert.Equal("d", LibIniFile.GetString("None", "Name", "d", 100, m_sPath));
            Assert.Equal("d", LibIniFile.GetString("Plc", "Name", "d", 100, sMissing));
            // the value is cut to the size less one
            Assert.Equal("Pre", LibIniFile.GetString("Plc", "Name", "", 4, m_sPath));
            Assert.Equal(7, LibIniFile.GetInt32("Plc", "None", 7, m_sPath));
            Assert.Equal(7, LibIniFile.GetInt32("None", "Port", 7, m_sPath));
            Assert.Equal(7, LibIniFile.GetInt32("Plc", "Port", 7, sMissing));
            // "12x" is not read as 12 from its leading digits; the whole value must parse, so the
            // default 7 comes back.
            Assert.Equal(7, LibIniFile.GetInt32("Plc", "Bad", 7, m_sPath));
            Assert.True(LibIniFile.GetBoolean("Plc", "Bad", true, m_sPath));
            // 12289 overflows a byte and gives the default 7.
            Assert.Equal(7, LibIniFile.GetByte("Plc", "Port", 7, m_sPath));
            Assert.Equal(2.5, LibIniFile.GetDouble("Plc", "Bad", 2.5, m_sPath));

            // DefaultString sets the string fallback for this instance; number reads on it still
            // fall back to 0.
            IniFile oIni = new IniFile(m_sPath) { DefaultString = "d" };
            Assert.Equal("d", oIni.GetString("Plc", "None"));
            Assert.Equal(0, oIni.GetInt32("Plc", "Bad"));
        }

        [Fact]
        public void ReadSections()
        {
            // Section names come in file order, and the comment before [Plc] is not a section.
            Assert.Equal(new[] { "Plc", "View" }, LibIniFile.GetSectionNames(m_sPath));
            // GetSection returns the key=value lines as they stand in the file.
            Assert.Equal(new[] { "Title=Line 1" }, LibIniFile.GetSection("View", m_sPath));
            // the comment line comes with the section, and GetKeyValue leaves it out
            Assert.Contains("' Port=1", LibIniFile.GetSection("Plc", m_sPath));
            // Keys keep their file order; the apostrophe line is dropped, which leaves seven keys.
            Assert.Equal(new[] { "Name", "Port", "Enabled", "Bad", "Ratio", "Small", "Big" }, LibIniFile.GetSectionKeys("Plc", m_sPath));
            Dictionary<string, string> oItems = LibIniFile.GetSectionItems("Plc", m_sPath);
            Assert.Equal("Press 1", oItems["Name"]);
            Assert.Equal("12289", oItems["Port"]);

            IniFile oIni = new IniFile(m_sPath);
            Assert.Equal(new[] { "Plc", "View" }, oIni.GetSectionNames());
            Assert.Equal(new[] { "Title=Line 1" }, oIni.GetSection("View"));
            Assert.Equal(new[] { "Title" }, oIni.GetSectionKeys("View"));
            Assert.Equal("Line 1", oIni.GetSectionItems("View")["Title"]);

            // File.WriteAllText writes UTF-8 with no byte order mark, and Japanese section names,
            // keys and values must still come through.
            string sJapanese = Path.Combine(m_sDir, "japanese.ini");
            File.WriteAllText(sJapanese, "[ライン1]\nPLC=プレス機\n[View]\nTitle=第二ライン\n");
            Assert.Equal(new[] { "ライン1", "View" }, LibIniFile.GetSectionNames(sJapanese));
            Assert.Equal("プレス機", LibIniFile.GetSectionItems("ライン1", sJapanese)["PLC"]);
        }

        [Fact]
        public void MissingSectionsAndFilesGiveNothing()
        {
            string sMissing = Path.Combine(m_sDir, "none.ini");
            // A missing section or file gives null from GetSection and GetSectionNames, but an
            // empty result from the key and item reads, so loops over those need no null check.
            Assert.Null(LibIniFile.GetSection("None", m_sPath));
            Assert.Null(LibIniFile.GetSection("Plc", sMissing));
            Assert.Null(LibIniFile.GetSectionNames(sMissing));
            Assert.Empty(LibIniFile.GetSectionKeys("None", m_sPath));
            Assert.Empty(LibIniFile.GetSectionItems("Plc", sMissing));

            // GetKeyValue splits at "=" and trims both parts.
            Assert.True(LibIniFile.GetKeyValue(" a = b ", out string sKey, out string sValue));
            Assert.Equal("a", sKey);
            Assert.Equal("b", sValue);
            // A line starting with ";" is a comment; a line with no "=", one with an empty key,
            // and null also give false.
            Assert.False(LibIniFile.GetKeyValue("; a=b", out sKey, out sValue));
            Assert.False(LibIniFile.GetKeyValue("a", out sKey, out sValue));
            Assert.False(LibIniFile.GetKeyValue("=b", out sKey, out sValue));
            Assert.False(LibIniFile.GetKeyValue(null, out sKey, out sValue));
        }

        [Fact]
        public void WriteValues()
        {
            // new.ini does not exist yet, and the first write creates it.
            IniFile oIni = new IniFile(Path.Combine(m_sDir, "new.ini"));
            Assert.True(oIni.WriteString("A", "Name", "x"));
            Assert.True(oIni.WriteNumber("A", "Count", 3));
            Assert.True(LibIniFile.WriteNumeric("B", "Ratio", 2.5, oIni.FilePath));
            // Writing "a"/"NAME" finds [A] Name without regard to case and replaces that line,
            // name included, in its place ahead of Count.
            Assert.True(oIni.WriteString("a", "NAME", "y"));
            Assert.Equal(new[] { "A", "B" }, oIni.GetSectionNames());
            Assert.Equal(new[] { "NAME=y", "Count=3" }, oIni.GetSection("A"));
            Assert.Equal(2.5, oIni.GetDouble("B", "Ratio"));

            // a new key goes to the end of its section, before the next one
            Assert.True(LibIniFile.WriteNumeric("Plc", "Speed", 40, m_sPath));
            // Speed becomes the eighth key, index 7, after Big, and [View] is left as it was.
            Assert.Equal(40, LibIniFile.GetInt32("Plc", "Speed", 0, m_sPath));
            Assert.Equal("Speed", LibIniFile.GetSectionKeys("Plc", m_sPath)[7]);
            Assert.Equal(new[] { "Title=Line 1" }, LibIniFile.GetSection("View", m_sPath));

            // A path inside a folder that does not exist gives false, not an exception.
            Assert.False(LibIniFile.WriteNumeric("A", "B", 1, Path.Combine(m_sDir, "none", "x.ini")));
        }
    }
}
