/*
 * Tests that Archive.Create refuses to write when its target folder is missing or when it holds no
 * file that still exists. They also test the zip step itself: XceedZipClass.Zip answers
 * xcd_notlicensed for any key, so Create is expected to fail with UnknownError.
 */
using System.IO;
using Pelnemex.EnvisionZip;
using Xunit;

namespace Envision.Tests
{
    public class ArchiveTests
    {
        [Fact]
        public void CreateIsRefusedByTheZipLicenceAndWritesNothing()
        {
            string folder = TestFolder.Create();
            string file = Path.Combine(folder, "log.txt");
            File.WriteAllText(file, "entry");
            Archive archive = new Archive(Path.Combine(folder, "log.zip"));

            Assert.True(archive.AddFileToArchive(file));
            // UnknownError is the expected result here, and the next line checks that no archive
            // file is left behind.
            Assert.Equal(Enum.Error.UnknownError, archive.Create());
            Assert.False(File.Exists(Path.Combine(folder, "log.zip")));
        }

        [Fact]
        public void CreateChecksTheFolderThenTheFiles()
        {
            string folder = TestFolder.Create();
            string file = Path.Combine(folder, "log.txt");
            File.WriteAllText(file, "entry");

            Archive missingFolder = new Archive(Path.Combine(folder, "missing", "log.zip"));
            missingFolder.AddFileToArchive(file);
            Assert.Equal(Enum.Error.ArchiveFolderDoesNotExist, missingFolder.Create());

            Archive noFiles = new Archive(Path.Combine(folder, "log.zip"));
            // A missing file is rejected when it is added, so this archive holds no files at all.
            Assert.False(noFiles.AddFileToArchive(Path.Combine(folder, "absent.txt")));
            Assert.Equal(Enum.Error.NoFilesSpecifiedForArchive, noFiles.Create());

            Archive vanished = new Archive(Path.Combine(folder, "log.zip"));
            vanished.AddFileToArchive(file);
            // The file was accepted and then deleted, so Create must check each file again when it
            // runs, and it reports the same error as an archive that never had a file.
            File.Delete(file);
            Assert.Equal(Enum.Error.NoFilesSpecifiedForArchive, vanished.Create());
        }
    }
}
