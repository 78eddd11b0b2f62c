/*
 * Checks LibIo's folder and file helpers under a temporary root that the constructor creates and
 * Dispose removes with all its contents. The helpers report results as a bool, an error text, or
 * an empty or null path, and the failure cases expect no exception.
 */
using System;
using System.IO;
using Xunit;

namespace Welbetor.FAM3.Library.Tests
{
    /// <summary>
    /// LibIo: folders and files
    /// </summary>
    public class LibIoTests : IDisposable
    {
        private readonly string m_sRoot = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public LibIoTests()
        {
            Directory.CreateDirectory(m_sRoot);
        }

        public void Dispose()
        {
            Directory.Delete(m_sRoot, true);
        }

        [Fact]
        public void CreateCopyAndDeleteFolders()
        {
            string sSource = Path.Combine(m_sRoot, "src");
            // GetNotExistDirectory returns the topmost missing folder on the path: with neither
            // src nor src/sub present, it returns src.
            Assert.Equal(sSource, LibIo.GetNotExistDirectory(Path.Combine(sSource, "sub")));
            Assert.True(LibIo.CreateDirectory(Path.Combine(sSource, "sub")));
            // Once the whole path exists, it returns an empty string.
            Assert.Equal("", LibIo.GetNotExistDirectory(sSource));
            File.WriteAllText(Path.Combine(sSource, "a.txt"), "a");
            File.WriteAllText(Path.Combine(sSource, "sub", "b.txt"), "b");

            string sDest = Path.Combine(m_sRoot, "dest");
            // Subfolders and their files are copied too, and sError is empty on success.
            Assert.True(LibIo.CopyDirectory(sSource, sDest, out string sError));
            Assert.Equal("", sError);
            Assert.Equal("a", File.ReadAllText(Path.Combine(sDest, "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(sDest, "sub", "b.txt")));

            Assert.True(LibIo.DeleteFile(Path.Combine(sDest, "a.txt")));
            Assert.False(File.Exists(Path.Combine(sDest, "a.txt")));
            Assert.True(LibIo.DeleteDirectory(sDest));
            Assert.False(Directory.Exists(sDest));
        }

        [Fact]
        public void CopyIntoAnExistingFolderKeepsOrOverwrites()
        {
            string sSource = Path.Combine(m_sRoot, "src");
            string sDest = Path.Combine(m_sRoot, "dest");
            Directory.CreateDirectory(sSource);
            Directory.CreateDirectory(sDest);
            File.WriteAllText(Path.Combine(sSource, "a.txt"), "new");
            File.WriteAllText(Path.Combine(sSource, "b.txt"), "b");
            File.WriteAllText(Path.Combine(sDest, "a.txt"), "old");

            // With overwrite false an existing file keeps its old text while a new file is still
            // copied; true replaces the old one.
            Assert.True(LibIo.CopyDirectory(sSource, sDest, false, out string sError));
            Assert.Equal("old", File.ReadAllText(Path.Combine(sDest, "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(sDest, "b.txt")));

            Assert.True(LibIo.CopyDirectory(sSource, sDest, true, out sError));
            Assert.Equal("new", File.ReadAllText(Path.Combine(sDest, "a.txt")));
        }

        [Fact]
        public void FailuresAreReported()
        {
            // A missing source gives false and a non-empty error text.
            Assert.False(LibIo.CopyDirectory(Path.Combine(m_sRoot, "none"), Path.Combine(m_sRoot, "dest"), out string sError));
            Assert.NotEqual("", sError);
            Assert.False(LibIo.DeleteDirectory(Path.Combine(m_sRoot, "none")));
            Assert.False(LibIo.DeleteDirectory(""));
            // DeleteFile given a folder path gives false.
            Assert.False(LibIo.DeleteFile(m_sRoot));
            Assert.False(LibIo.CreateDirectory(""));
            // A path holding a NUL character gives null, which sets it apart from the empty string
            // that means the whole path exists.
            Assert.Null(LibIo.GetNotExistDirectory("a\0b"));
        }
    }
}
