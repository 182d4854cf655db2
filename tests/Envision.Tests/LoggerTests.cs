/*
 * Exercises the process and document loggers in text and XML form. Each test builds a logger
 * through its factory, points it at a fresh folder, appends events with one fixed timestamp, then
 * reads the file back to check its layout, its element structure or which files remain after
 * RetainLog. Process-log AppendToLog takes the file name and a bool before the event type.
 * Document-log AppendToLog takes the settings table in that place instead. The retention tests
 * append first so the log file exists, then change its size or age on disk before each RetainLog
 * call.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Pelnemex.EnvisionLogger;
using Xunit;
using LogEnum = Pelnemex.EnvisionLogger.Enum;

namespace Envision.Tests
{
    public class LoggerTests
    {
        /// <summary>
        /// Fixed stamp passed to every AppendToLog call; the row assertions use EndsWith, so the
        /// date and time columns are never compared.
        /// </summary>
        private static readonly DateTime When = new DateTime(2024, 3, 5, 14, 5, 9);
        /// <summary>
        /// Name/value rows of recognition settings. The text document log writes them as "Name =
        /// Value" lines, and the XML log turns each name, with spaces removed, into an OCRSETTINGS
        /// attribute, so "OPI FileName" becomes OPIFileName.
        /// </summary>
        private static readonly string[,] RecognitionSettings = { { "Accuracy", "Accurate" }, { "OPI FileName", "No OPI specified" } };

        /// <summary>
        /// Folder and file name are set before the logger is returned, so the first AppendToLog
        /// already writes to Path.Combine(folder, fileName), the path the tests read back.
        /// </summary>
        private static IProcessLogger ProcessLogger(LogEnum.LogFormat format, string folder, string fileName)
        {
            IProcessLogger log = ProcessLoggerFactory.CreateLogger(format);
            log.FileFolder = folder;
            log.FileName = fileName;
            log.IncludeMilliseconds = false;
            return log;
        }

        private static IDocumentLogger DocumentLogger(LogEnum.LogFormat format, string folder, string fileName)
        {
            IDocumentLogger log = DocumentLoggerFactory.CreateLogger(format);
            log.FileFolder = folder;
            log.FileName = fileName;
            log.IncludeMilliseconds = false;
            return log;
        }

        /// <summary>
        /// Lists the file names in folder of the form name.&lt;8 digits&gt;T&lt;6
        /// digits&gt;.extension, which is the stamp the tests expect on kept log copies.
        /// </summary>
        private static string[] TimeStampedCopies(string folder, string name, string extension)
        {
            return Directory.GetFiles(folder).Select(Path.GetFileName)
                .Where(f => System.Text.RegularExpressions.Regex.IsMatch(f, "^" + name + @"\.\d{8}T\d{6}\." + extension + "$")).ToArray();
        }

        [Fact]
        public void TextProcessLogWritesHeaderAndFixedWidthRows()
        {
            string folder = TestFolder.Create();
            IProcessLogger log = ProcessLogger(LogEnum.LogFormat.Text, folder, "process.txt");

            // Three rows: an event with only a message and a file, a page-statistics row with
            // every column filled, and an all-empty row that shows the placeholders.
            log.AppendToLog(When, "Loading Document", "", "", "", "", "", "", "", "a.tif", true, LogEnum.LogEventType.NormalEvent);
            log.AppendToLog(When, "Page Statistics", "1", "4", "350", "12", "60", "58", "2.35 sec", "a.tif", false, LogEnum.LogEventType.PageStatisticsEvent);
            log.AppendToLog(When, "", "", "", "", "", "", "", "", "", false, LogEnum.LogEventType.NormalEvent);

            // The text is split on CRLF, and lines[4] to lines[6] are the three appended rows in
            // order.
            string[] lines = File.ReadAllText(Path.Combine(folder, "process.txt")).Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Equal("*****        Envision OCR Process Log        *****", lines[0]);
            Assert.StartsWith("Date          Time              Message", lines[2]);
            Assert.Equal(new string('=', 180), lines[3]);
            // Rows are fixed width: the message is padded to 65 characters, six numeric columns
            // are right-aligned in 9 characters each, the time takes 17, then come three spaces
            // and the file. Empty values print as "-".
            Assert.EndsWith("Loading Document".PadRight(65) + "        -        -        -        -        -        -                -   a.tif", lines[4]);
            Assert.EndsWith("Page Statistics".PadRight(65) + "        1        4      350       12       60       58         2.35 sec   a.tif", lines[5]);
            // An empty message becomes "No Message" and an empty file name becomes "No file
            // specified".
            Assert.EndsWith("No Message".PadRight(65) + "        -        -        -        -        -        -                -   No file specified", lines[6]);
        }

        [Fact]
        public void XmlProcessLogFilesEventsAndStatisticsUnderTheirJob()
        {
            string folder = TestFolder.Create();
            IProcessLogger log = ProcessLogger(LogEnum.LogFormat.Xml, folder, "process.xml");

            // The two calls that pass true each start a JOB named after their file, and the
            // statistics events between them land in the first JOB.
            log.AppendToLog(When, "Loading Document", "", "", "", "", "", "", "", "a.tif", true, LogEnum.LogEventType.NormalEvent);
            log.AppendToLog(When, "Page Statistics", "1", "4", "350", "12", "60", "58", "2 sec", "a.tif", false, LogEnum.LogEventType.PageStatisticsEvent);
            log.AppendToLog(When, "Document Statistics", "1", "4", "350", "", "60", "58", "2 sec", "a.tif", false, LogEnum.LogEventType.DocumentStatisticsEvent);
            log.AppendToLog(When, "Next document", "", "", "", "", "", "", "", "b.tif", true, LogEnum.LogEventType.NormalEvent);

            // Example: four appends give two JOB elements. The a.tif JOB holds three EVENTs plus
            // page and document statistics; the b.tif JOB holds one EVENT.
            XElement[] jobs = XDocument.Load(Path.Combine(folder, "process.xml")).Root.Elements("JOB").ToArray();
            Assert.Equal(2, jobs.Length);
            Assert.Equal("a.tif", (string)jobs[0].Attribute("Document"));
            Assert.Equal(new[] { "Loading Document", "Page Statistics", "Document Statistics" },
                jobs[0].Element("EVENTS").Elements("EVENT").Select(e => (string)e.Attribute("Message")));
            XElement page = jobs[0].Element("STATISTICS").Element("PAGES").Element("PAGE");
            Assert.Equal("1", (string)page.Attribute("Number"));
            Assert.Equal("350", (string)page.Attribute("Characters"));
            XElement document = jobs[0].Element("STATISTICS").Element("DOCUMENT");
            Assert.Equal("1", (string)document.Attribute("Pages"));
            // The fourth numeric argument was empty in the document-statistics call, so
            // RejectedChars holds the "-" placeholder.
            Assert.Equal("-", (string)document.Attribute("RejectedChars"));
            Assert.Equal("b.tif", (string)jobs[1].Attribute("Document"));
            Assert.Equal("Next document", (string)jobs[1].Element("EVENTS").Element("EVENT").Attribute("Message"));
        }

        [Fact]
        public void ProcessLogPastItsMaximumSizeIsKeptAsTimeStampedCopy()
        {
            string folder = TestFolder.Create();
            string path = Path.Combine(folder, "process.txt");
            IProcessLogger log = ProcessLogger(LogEnum.LogFormat.Text, folder, "process.txt");
            log.LogRetentionMode = LogEnum.LogRetentionMode.MaxFileSize;
            // The log stays under this limit of 1 after one entry, but passes it once 1,100,000
            // bytes are appended below.
            log.MaxFileSize = 1;
            log.RetainHistory = true;
            log.CompressToZip = false;
            log.AppendToLog(When, "Loading Document", "", "", "", "", "", "", "", "a.tif", true, LogEnum.LogEventType.NormalEvent);

            // First RetainLog: the file is still under the limit, so it stays where it is.
            log.RetainLog();
            Assert.True(File.Exists(path));

            // The log is grown directly on disk, so the next RetainLog sees the larger size
            // without a further AppendToLog.
            using (FileStream stream = new FileStream(path, FileMode.Append))
            {
                stream.Write(new byte[1100000], 0, 1100000);
            }
            long size = new FileInfo(path).Length;
            // Second RetainLog: with RetainHistory on and zipping off, the log is moved to exactly
            // one time-stamped copy, whose length equals the size measured just before.
            log.RetainLog();

            Assert.False(File.Exists(path));
            string copy = Assert.Single(TimeStampedCopies(folder, "process", "txt"));
            Assert.Equal(size, new FileInfo(Path.Combine(folder, copy)).Length);
        }

        [Fact]
        public void ProcessLogPastItsRetentionPeriodKeepsItsCopyWhenZipIsRefused()
        {
            string folder = TestFolder.Create();
            string path = Path.Combine(folder, "process.xml");
            IProcessLogger log = ProcessLogger(LogEnum.LogFormat.Xml, folder, "process.xml");
            log.LogRetentionMode = LogEnum.LogRetentionMode.RetentionPeriod;
            // The period is compared with the file's last write time. A log one day old is kept
            // below; one three days old is not.
            log.RetentionPeriod = 2;
            log.RetainHistory = true;
            log.CompressToZip = true;
            log.AppendToLog(When, "Loading Document", "", "", "", "", "", "", "", "a.tif", true, LogEnum.LogEventType.NormalEvent);

            // Backdating the write time lets the test cross the period without waiting.
            File.SetLastWriteTime(path, DateTime.Now.AddDays(-1));
            log.RetainLog();
            Assert.True(File.Exists(path));

            // At three days old the log passes the period and is moved to a time-stamped copy.
            // Although CompressToZip is set, the test expects the plain copy and no .zip file in
            // the folder.
            File.SetLastWriteTime(path, DateTime.Now.AddDays(-3));
            log.RetainLog();

            Assert.False(File.Exists(path));
            Assert.Single(TimeStampedCopies(folder, "process", "xml"));
            Assert.Empty(Directory.GetFiles(folder, "*.zip"));
        }

        [Fact]
        public void TextDocumentLogWritesSettingsHeaderOnce()
        {
            string folder = TestFolder.Create();
            IDocumentLogger log = DocumentLogger(LogEnum.LogFormat.Text, folder, "document.txt");

            // Both calls pass the same settings, yet the OCR OPTIONS header must appear exactly
            // once at the start, followed by the Document section that names the file.
            log.AppendToLog(When, "Loading Document", "", "", "", "", "", "", "", RecognitionSettings, "a.tif", LogEnum.LogEventType.NormalEvent);
            log.AppendToLog(When, "Page Statistics", "1", "4", "350", "12", "60", "58", "2 sec", RecognitionSettings, "a.tif", LogEnum.LogEventType.PageStatisticsEvent);

            string text = File.ReadAllText(Path.Combine(folder, "document.txt"));
            Assert.StartsWith("*****        Envision OCR Document Log        *****\r\n\r\n*** OCR OPTIONS ***\r\nAccuracy = Accurate\r\nOPI FileName = No OPI specified\r\n\r\n*** Document ***\r\na.tif\r\n", text);
            // Splitting on the marker gives one more piece than there are occurrences, so a single
            // piece after Skip(1) means exactly one header.
            Assert.Single(text.Split(new[] { "*** OCR OPTIONS ***" }, StringSplitOptions.None).Skip(1));
            // Document-log rows keep the same 65- and 9-character columns, but they end after the
            // time with no file column.
            Assert.Contains("Page Statistics".PadRight(65) + "        1        4      350       12       60       58            2 sec\r\n", text);
        }

        [Fact]
        public void XmlDocumentLogHoldsSettingsEventsAndStatistics()
        {
            string folder = TestFolder.Create();
            IDocumentLogger log = DocumentLogger(LogEnum.LogFormat.Xml, folder, "document.xml");

            log.AppendToLog(When, "Loading Document", "", "", "", "", "", "", "", RecognitionSettings, "a.tif", LogEnum.LogEventType.NormalEvent);
            log.AppendToLog(When, "Page Statistics", "1", "4", "350", "12", "60", "58", "2 sec", RecognitionSettings, "a.tif", LogEnum.LogEventType.PageStatisticsEvent);
            log.AppendToLog(When, "Document Statistics", "1", "4", "350", "12", "60", "58", "2 sec", RecognitionSettings, "a.tif", LogEnum.LogEventType.DocumentStatisticsEvent);

            XElement root = XDocument.Load(Path.Combine(folder, "document.xml")).Root;
            Assert.Equal("JOBINFO", root.Name.LocalName);
            Assert.Equal("a.tif", (string)root.Attribute("Document"));
            Assert.Equal("Accurate", (string)root.Element("OCRSETTINGS").Attribute("Accuracy"));
            Assert.Equal("No OPI specified", (string)root.Element("OCRSETTINGS").Attribute("OPIFileName"));
            Assert.Equal(new[] { "Loading Document", "Page Statistics", "Document Statistics" },
                root.Element("EVENTS").Elements("EVENT").Select(e => (string)e.Attribute("Message")));
            Assert.Equal("350", (string)root.Element("STATISTICS").Element("PAGES").Element("PAGE").Attribute("Characters"));
            Assert.Equal("1", (string)root.Element("STATISTICS").Element("DOCUMENT").Attribute("Pages"));
        }

        [Fact]
        public void DocumentLogRetentionKeepsACopyOnlyWithHistory()
        {
            string folder = TestFolder.Create();
            string path = Path.Combine(folder, "document.txt");
            IDocumentLogger log = DocumentLogger(LogEnum.LogFormat.Text, folder, "document.txt");
            // No retention mode, size or period is set here. RetainLog still removes the log, and
            // keeps a time-stamped copy while RetainHistory is true.
            log.RetainHistory = true;
            log.CompressToZip = false;
            log.AppendToLog(When, "Loading Document", "", "", "", "", "", "", "", RecognitionSettings, "a.tif", LogEnum.LogEventType.NormalEvent);

            log.RetainLog();
            Assert.False(File.Exists(path));
            Assert.Single(TimeStampedCopies(folder, "document", "txt"));

            // With history off, the next RetainLog deletes the new log without making another
            // copy, so the number of copies stays at one.
            log.RetainHistory = false;
            log.AppendToLog(When, "Loading Document", "", "", "", "", "", "", "", RecognitionSettings, "b.tif", LogEnum.LogEventType.NormalEvent);
            log.RetainLog();
            Assert.False(File.Exists(path));
            Assert.Single(TimeStampedCopies(folder, "document", "txt"));
        }
    }
}
