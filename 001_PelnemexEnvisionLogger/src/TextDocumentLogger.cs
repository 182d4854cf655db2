/*
 * Writes a fixed-width plain-text document log through a single shared instance. On the first
 * append to a missing file, CreateLog writes a header with the recognition settings, the document
 * name and the column titles. Each AppendToLog call then adds one row per event, with columns
 * padded to the same widths as those titles. Before appending, the file's encoding is detected so
 * new rows match it. RetainLog hands the current file to LoggerUtils for rotation or deletion.
 * File creation and appending are serialised on one static lock, and every I/O failure is
 * swallowed.
 */
using System;
using System.Text;
using System.IO;

namespace Pelnemex.EnvisionLogger
{
    internal class TextDocumentLogger : IDocumentLogger
    {
        private static readonly string DOCUMENT_LOG_HEADER = "*****        Envision OCR Document Log        *****";
        private static readonly string DOCUMENT_LOG_OCR_OPTIONS = "*** OCR OPTIONS ***";
        private static readonly string DOCUMENT_LOG_DOCUMENT_HEADER = "*** Document ***";
        private static readonly string DATE = "Date";
        private static readonly string TIME = "Time";
        private static readonly string MESSAGE = "Message";
        private static readonly string PAGE = "Page";
        private static readonly string ZONES = "#Zones";
        private static readonly string CHARS = "#Chars";
        private static readonly string REJ_CHARS = "RejChars";
        private static readonly string WORDS = "#Words";
        private static readonly string COR_WORDS = "CorWords";
        private static readonly string OCR_TIME = "OCR Time";
        private static readonly char SPACE = ' ';
        private static readonly string HYPHEN = "-";
        private static readonly string NO_MESSAGE = "No Message";
        /// <summary>
        /// 168 equals the total column width used for the title and data rows: 14 + 18 + 65 + 6 × 9
        /// + 17.
        /// </summary>
        private static readonly string DOCUMENT_LOG_UNDERLINE = new string('=', 168);
        private static readonly string DEFAULT_LOG_FILENAME = "Pelnemex OCR Document Log.txt";
        private static readonly string CRLF = "\r\n";
        /// <summary>
        /// Resolved once, when the type is initialised, as a Logs subfolder beside the executing
        /// assembly.
        /// </summary>
        private static readonly string DEFAULT_LOG_FOLDER = Path.Combine(LoggerUtils.GetInstance.AppPath, @"Logs");
        private static readonly object syncRoot = new object();
        /// <summary>
        /// volatile supports the double-checked locking in GetInstance, matching the pattern in
        /// LoggerUtils.
        /// </summary>
        private static volatile TextDocumentLogger instance = null;

        private bool enabled;
        private string fileName;
        private string filefolder;
        private bool retainHistory;
        private bool compressToZip;
        private bool includeMilliseconds;

        /// <summary>
        /// Defaults: enabled, default name and folder, no history kept, zip on when history is
        /// enabled, and times written without milliseconds.
        /// </summary>
        private TextDocumentLogger()
            : this(true, DEFAULT_LOG_FILENAME, DEFAULT_LOG_FOLDER, false, true, false)
        {
        }
        private TextDocumentLogger(bool enabled, string fileName, string fileFolder, bool retainHistory, bool compressToZip, bool includeMilliseconds)
        {
            Enabled = enabled;
            FileName = fileName;
            FileFolder = fileFolder;
            RetainHistory = retainHistory;
            CompressToZip = compressToZip;
            IncludeMilliseconds = includeMilliseconds;
        }

        /// <summary>
        /// Clears the static reference when the instance is finalised, so the next GetInstance call
        /// builds a new instance with default settings.
        /// </summary>
        ~TextDocumentLogger()
        {
            instance = null;
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Null is ignored and the previous value kept. An empty string is accepted here and
        /// replaced with the default only when CreateLog runs.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set
            {
                if (value != null)
                {
                    fileName = value;
                }
            }
        }

        public string FileFolder
        {
            get { return filefolder; }
            set
            {
                if (value != null)
                {
                    filefolder = value;
                }
            }
        }

        public bool RetainHistory
        {
            get { return retainHistory; }
            set { retainHistory = value; }
        }

        public bool CompressToZip
        {
            get { return compressToZip; }
            set { compressToZip = value; }
        }

        public bool IncludeMilliseconds
        {
            get { return includeMilliseconds; }
            set { includeMilliseconds = value; }
        }

        internal static TextDocumentLogger GetInstance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new TextDocumentLogger();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Does nothing when the log file is absent. Otherwise LoggerUtils either renames it aside
        /// or deletes it, depending on RetainHistory, so the next append starts a new file with a
        /// fresh header.
        /// </summary>
        public void RetainLog()
        {
            if (File.Exists(Path.Combine(FileFolder, FileName)))
            {
                LoggerUtils.GetInstance.RetainDocumentLog(FileFolder, FileName, RetainHistory, CompressToZip);
            }
        }

        /// <summary>
        /// Overwrites the log file with a header only, no rows. Reached from AppendToLog while
        /// syncRoot is already held; Monitor locks are re-entrant, so the inner lock here does not
        /// block.
        /// </summary>
        private void CreateLog(string[,] recognitionSettings, string currentProcessedDocument)
        {
            TextWriter textWriter = null;
            StringBuilder textToAppend = new StringBuilder();
            int i;
            int j;
            FileInfo fileDetails;
            lock (syncRoot)
            {
                try
                {
                    // An empty folder setting is replaced permanently on the instance, not just
                    // for this call.
                    if (FileFolder == null || FileFolder.Length == 0)
                    {
                        FileFolder = DEFAULT_LOG_FOLDER;
                    }

                    if (!Directory.Exists(FileFolder))
                    {
                        try
                        {
                            Directory.CreateDirectory(FileFolder);
                        }
                        catch (Exception)
                        {
                            // If the configured folder cannot be created, the instance switches to
                            // the default folder for this and all later writes.
                            try
                            {
                                if (!Directory.Exists(DEFAULT_LOG_FOLDER))
                                {
                                    Directory.CreateDirectory(DEFAULT_LOG_FOLDER);
                                }
                                FileFolder = DEFAULT_LOG_FOLDER;
                            }
                            catch (Exception) { }
                        }
                    }
                    // If neither folder could be created, nothing is written and AppendToLog will
                    // find no file.
                    if (Directory.Exists(FileFolder))
                    {
                        if (FileName == null || FileName.Length == 0)
                        {
                            FileName = DEFAULT_LOG_FILENAME;
                        }
                        textToAppend.Append(DOCUMENT_LOG_HEADER + CRLF);
                        textToAppend.Append(CRLF);
                        textToAppend.Append(DOCUMENT_LOG_OCR_OPTIONS + CRLF);
                        // Each row of the settings array becomes one line. Column 0 is written as
                        // is, and later non-empty cells follow as " = value". A row {"Language",
                        // "English"} gives "Language = English". Null or empty cells are skipped,
                        // and an all-empty row becomes a blank line.
                        if (recognitionSettings != null)
                        {
                            for (i = 0; i <= recognitionSettings.GetUpperBound(0); i++)
                            {
                                for (j = 0; j <= recognitionSettings.GetUpperBound(1); j++)
                                {
                                    if (recognitionSettings[i, j] != null && !recognitionSettings[i, j].Equals(String.Empty))
                                    {
                                        if (j == 0)
                                        {
                                            textToAppend.Append(recognitionSettings[i, j]);
                                        }
                                        else
                                        {
                                            textToAppend.Append(" = " + recognitionSettings[i, j]);
                                        }
                                    }
                                }
                                textToAppend.Append(CRLF);
                            }
                        }
                        textToAppend.Append(CRLF);
                        textToAppend.Append(DOCUMENT_LOG_DOCUMENT_HEADER + CRLF);
                        if (currentProcessedDocument != null && currentProcessedDocument.Length > 0)
                        {
                            textToAppend.Append(currentProcessedDocument + CRLF);
                        }
                        else
                        {
                            textToAppend.Append("No document specified" + CRLF);
                        }
                        textToAppend.Append(CRLF);
                        // Column titles: the first three are left-aligned and the rest
                        // right-aligned. The widths must match the PadRight and PadLeft widths in
                        // AppendToLog, or the rows fall out of line with the titles.
                        textToAppend.Append(DATE.PadRight(14, SPACE));
                        textToAppend.Append(TIME.PadRight(18, SPACE));
                        textToAppend.Append(MESSAGE.PadRight(65, SPACE));
                        textToAppend.Append(PAGE.PadLeft(9, SPACE));
                        textToAppend.Append(ZONES.PadLeft(9, SPACE));
                        textToAppend.Append(CHARS.PadLeft(9, SPACE));
                        textToAppend.Append(REJ_CHARS.PadLeft(9, SPACE));
                        textToAppend.Append(WORDS.PadLeft(9, SPACE));
                        textToAppend.Append(COR_WORDS.PadLeft(9, SPACE));
                        textToAppend.Append(OCR_TIME.PadLeft(17, SPACE));
                        textToAppend.Append(CRLF);
                        textToAppend.Append(DOCUMENT_LOG_UNDERLINE + CRLF);

                        // append false truncates any existing file. Encoding.Unicode writes UTF-16
                        // little-endian with a byte-order mark.
                        textWriter = new StreamWriter(Path.Combine(FileFolder, FileName), false, System.Text.Encoding.Unicode);
                        textWriter.Write(textToAppend.ToString());
                        textWriter.Flush();
                        textWriter.Close();
                        textWriter = null;
                        if (File.Exists(Path.Combine(FileFolder, FileName)))
                        {
                            fileDetails = new FileInfo(Path.Combine(FileFolder, FileName));
                            // Resets the creation time to now, so RetainProcessLog's
                            // RetentionPeriod mode measures age from this new header.
                            fileDetails.CreationTime = DateTime.Now;
                            fileDetails = null;
                        }
                    }
                }
                catch (Exception) { }
                finally
                {
                    if (textWriter != null)
                    {
                        textWriter.Close();
                        textWriter = null;
                    }
                }
            }
        }

        /// <summary>
        /// Appends one row. If the file is missing, CreateLog first writes the header using the
        /// settings and document passed in; on later calls those two arguments have no effect.
        /// logEvent is not read. Any exception abandons the row silently, and the finally block
        /// closes a writer left open by a failed write.
        /// </summary>
        public void AppendToLog(DateTime currentTime, string message, string page, string zones, string chars, string rejChars, string words, string corrWords, string ocrTime, string[,] recognitionSettings, string currentProcessedDocument, Pelnemex.EnvisionLogger.Enum.LogEventType logEvent)
        {
            TextWriter textWriter = null;
            StringBuilder textToAppend = null;
            try
            {
                // The existence check and creation share one lock section, so two threads cannot
                // both write a header.
                lock (syncRoot)
                {
                    if (!File.Exists(Path.Combine(FileFolder, FileName)))
                    {
                        CreateLog(recognitionSettings, currentProcessedDocument);
                    }
                }
                // Checked again because CreateLog can fail silently, for example when no folder
                // could be created.
                if (File.Exists(Path.Combine(FileFolder, FileName)))
                {
                    lock (syncRoot)
                    {
                        textToAppend = new StringBuilder();
                        // The date uses the current culture, so '/' becomes that culture's date
                        // separator. The time uses a 12-hour clock with an AM/PM designator. With
                        // milliseconds, a time such as "02:05:09.123 PM" is 15 characters and
                        // still fits the 18-wide column.
                        textToAppend.Append(currentTime.ToString("yyyy/MM/dd").PadRight(14, SPACE));
                        if (IncludeMilliseconds)
                        {
                            textToAppend.Append(currentTime.ToString("hh:mm:ss.fff tt").PadRight(18, SPACE));
                        }
                        else
                        {
                            textToAppend.Append(currentTime.ToString("hh:mm:ss tt").PadRight(18, SPACE));
                        }
                        // Padding never truncates. A message longer than 65 characters pushes
                        // every later column right, breaking the alignment for that row.
                        if (message != null && message.Length > 0)
                        {
                            textToAppend.Append(message.PadRight(65, SPACE));
                        }
                        else
                        {
                            textToAppend.Append(NO_MESSAGE.PadRight(65, SPACE));
                        }
                        // Null or empty numeric fields appear as a right-aligned "-", so every row
                        // keeps the same column count.
                        if (page != null && page.Length > 0)
                        {
                            textToAppend.Append(page.PadLeft(9, SPACE));
                        }
                        else
                        {
                            textToAppend.Append(HYPHEN.PadLeft(9, SPACE));
                        }
                        if (zones != null && zones.Length > 0)
                        {
                            textToAppend.Append(zones.PadLeft(9, SPACE));
                        }
                        else
                        {
                            textToAppend.Append(HYPHEN.PadLeft(9, SPACE));
                        }
                        if (chars != null && chars.Length > 0)
                        {
                            textToAppend.Append(chars.PadLeft(9, SPACE));
                        }
                        else
                        {
                            textToAppend.Append(HYPHEN.PadLeft(9, SPACE));
                        }
                        if (rejChars != null && rejChars.Length > 0)
                        {
                            textToAppend.Append(rejChars.PadLeft(9, SPACE));
                        }
                        else
                        {
                            textToAppend.Append(HYPHEN.PadLeft(9, SPACE));
                        }
                        if (words != null && words.Length > 0)
                        {
                            textToAppend.Append(words.PadLeft(9, SPACE));
                        }
                        else
                        {
                            textToAppend.Append(HYPHEN.PadLeft(9, SPACE));
                        }
                        if (corrWords != null && corrWords.Length > 0)
                        {
                            textToAppend.Append(corrWords.PadLeft(9, SPACE));
                        }
                        else
                        {
                            textToAppend.Append(HYPHEN.PadLeft(9, SPACE));
                        }
                        if (ocrTime != null && ocrTime.Length > 0)
                        {
                            textToAppend.Append(ocrTime.PadLeft(17, SPACE));
                        }
                        else
                        {
                            textToAppend.Append(HYPHEN.PadLeft(17, SPACE));
                        }
                        textToAppend.Append(CRLF);
                        // Appending uses the encoding the file already has, so rows written here
                        // match the UTF-16 header written by CreateLog, or the encoding of a file
                        // created elsewhere.
                        switch (DocumentDetector.GetInstance.DetectDocumentType(FileFolder, FileName))
                        {
                            case DocumentDetector.RecognizableFileTypes.UTF32_LE:
                                textWriter = new StreamWriter(Path.Combine(FileFolder, FileName), true, System.Text.Encoding.UTF32);
                                break;
                            case DocumentDetector.RecognizableFileTypes.UTF16_LE:
                                textWriter = new StreamWriter(Path.Combine(FileFolder, FileName), true, System.Text.Encoding.Unicode);
                                break;
                            case DocumentDetector.RecognizableFileTypes.UTF8_LE:
                                textWriter = new StreamWriter(Path.Combine(FileFolder, FileName), true, System.Text.Encoding.UTF8);
                                break;
                            case DocumentDetector.RecognizableFileTypes.UTF7:
                                textWriter = new StreamWriter(Path.Combine(FileFolder, FileName), true, System.Text.Encoding.UTF7);
                                break;
                            case DocumentDetector.RecognizableFileTypes.UTF16_BE:
                                textWriter = new StreamWriter(Path.Combine(FileFolder, FileName), true, System.Text.Encoding.BigEndianUnicode);
                                break;
                            // A file the detector does not recognise is appended to as ASCII,
                            // which replaces non-ASCII characters in the row with '?'.
                            default:
                                textWriter = new StreamWriter(Path.Combine(FileFolder, FileName), true, System.Text.Encoding.ASCII);
                                break;
                        }
                        if (textWriter != null)
                        {
                            textWriter.Write(textToAppend.ToString());
                            textWriter.Flush();
                            textWriter.Close();
                            textWriter = null;
                        }
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                if (textWriter != null)
                {
                    textWriter.Close();
                    textWriter = null;
                }
            }
        }
    }
}
