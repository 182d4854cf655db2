/*
 * Provides shared file helpers for the loggers: reading a file's version, rotating log files,
 * zipping a file and building derived file names. Rotation takes a folder and file name, renames
 * the live log to a timestamped name from GenerateTimeStampedFileName, and can zip it using a name
 * from ChangeFileExtension and CompressDocument. The uncompressed copy is deleted only once the
 * zip is on disk. When history is not kept, the log is deleted instead. Every public step catches
 * all exceptions and returns a default (empty string, false, or no change), so callers get no
 * error signal.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Pelnemex.EnvisionLogger
{
    internal class LoggerUtils
    {
        /// <summary>
        /// One static lock serves two purposes: creating the singleton, and serialising
        /// RetainDocumentLog and RetainProcessLog. Because of the second, two loggers can never
        /// rename or delete files in the same folder at the same time.
        /// </summary>
        private static readonly object syncRoot = new object();
        private static volatile LoggerUtils instance = null;
        /// <summary>
        /// Converts a size given in megabytes into bytes (1024 × 1024), for the MaxFileSize
        /// comparison in RetainProcessLog.
        /// </summary>
        private static readonly double MEGABYTE_TO_BYTE_CONVERSION_FACTOR = 1048576;
        internal static readonly string OCR_DLL_NAME = "Envision.dll";

        /// <summary>
        /// Double-checked locking: the volatile field lets later callers skip the lock, and the
        /// second null test inside the lock stops two threads that both saw null from creating two
        /// instances.
        /// </summary>
        internal static LoggerUtils GetInstance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new LoggerUtils();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Returns the file's version resource string, or an empty string when the file does not
        /// exist or reading its version info throws.
        /// </summary>
        internal string GetFileVersion(string fileName)
        {
            string Version = String.Empty;
            try
            {
                if (File.Exists(fileName))
                {
                    FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(fileName);
                    Version = myFileVersionInfo.FileVersion;
                }
            }
            catch (Exception) { }
            return Version;
        }

        /// <summary>
        /// Runs under syncRoot, which suits rotation at the start of a new document log. With
        /// retainHistory, the file is renamed aside to a timestamped name and optionally zipped.
        /// Without it, the existing file is deleted so the next write starts a fresh log.
        /// </summary>
        internal void RetainDocumentLog(string fileFolder, string fileName, bool retainHistory, bool compressToZip)
        {
            string zipOutputFileName = string.Empty;
            string timeStampedFileName = string.Empty;
            lock (syncRoot)
            {
                try
                {
                    if (retainHistory)
                    {
                        if (File.Exists(Path.Combine(fileFolder, fileName)))
                        {
                            timeStampedFileName = GenerateTimeStampedFileName(DateTime.Now, fileName);
                            File.Move(Path.Combine(fileFolder, fileName), Path.Combine(fileFolder, timeStampedFileName));
                            // The rename may have failed silently, so the timestamped file's
                            // existence is checked before compressing it.
                            if (compressToZip && File.Exists(Path.Combine(fileFolder, timeStampedFileName)))
                            {
                                zipOutputFileName = ChangeFileExtension(timeStampedFileName, "zip");
                                CompressDocument(Path.Combine(fileFolder, timeStampedFileName), zipOutputFileName);
                                // The boolean returned by CompressDocument is not used. Instead,
                                // the unzipped copy is removed only when the zip file actually
                                // exists, so a failed compression leaves the renamed log in place
                                // rather than losing it.
                                if (File.Exists(Path.Combine(fileFolder, zipOutputFileName)) && File.Exists(Path.Combine(fileFolder, timeStampedFileName)))
                                {
                                    File.Delete(Path.Combine(fileFolder, timeStampedFileName));
                                }
                            }
                        }
                    }
                    else
                    {
                        if (File.Exists(Path.Combine(fileFolder, fileName)))
                        {
                            File.Delete(Path.Combine(fileFolder, fileName));
                        }
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Rotates the log only when the chosen threshold is exceeded; otherwise the file is left
        /// as is. In MaxFileSize mode the threshold is the file length. In RetentionPeriod mode it
        /// is the file's age since its creation time. Past the threshold, the same rename/zip or
        /// delete steps as RetainDocumentLog apply, and all exceptions are swallowed.
        /// </summary>
        internal void RetainProcessLog(Pelnemex.EnvisionLogger.Enum.LogRetentionMode retentionMode, bool retainHistory, bool compressToZip, double maxFileSize, int retentionPeriodInDays, string fileFolder, string fileName)
        {
            string zipOutputFileName = string.Empty;
            string timeStampedFileName = string.Empty;
            FileInfo fileInformation = null;
            long fileSizeInBytes = 0;
            TimeSpan currentDiff;
            TimeSpan maxDifferenceForFile;
            lock (syncRoot)
            {
                try
                {
                    switch (retentionMode)
                    {
                        case Pelnemex.EnvisionLogger.Enum.LogRetentionMode.MaxFileSize:
                            if (File.Exists(Path.Combine(fileFolder, fileName)))
                            {
                                fileInformation = new FileInfo(Path.Combine(fileFolder, fileName));
                                fileSizeInBytes = fileInformation.Length;
                                fileInformation = null;
                                // The comparison is strictly greater than. For example,
                                // maxFileSize 5 gives 5 × 1048576 = 5242880 bytes, so a
                                // 5242880-byte file is kept and a 5242881-byte file is rotated. A
                                // maxFileSize of 0 rotates any non-empty file.
                                if (fileSizeInBytes > (maxFileSize * MEGABYTE_TO_BYTE_CONVERSION_FACTOR))
                                {
                                    if (retainHistory)
                                    {
                                        // GetInstance returns this same singleton, so these calls
                                        // behave like direct calls. The property does not lock
                                        // once the instance exists, and Monitor locks are
                                        // re-entrant anyway, so holding syncRoot here cannot
                                        // deadlock.
                                        timeStampedFileName = GetInstance.GenerateTimeStampedFileName(DateTime.Now, fileName);
                                        File.Move(Path.Combine(fileFolder, fileName), Path.Combine(fileFolder, timeStampedFileName));
                                        if (compressToZip && File.Exists(Path.Combine(fileFolder, timeStampedFileName)))
                                        {
                                            zipOutputFileName = GetInstance.ChangeFileExtension(timeStampedFileName, "zip");
                                            GetInstance.CompressDocument(Path.Combine(fileFolder, timeStampedFileName), zipOutputFileName);
                                            // Unlike RetainDocumentLog, only the zip's existence
                                            // is checked before deleting the timestamped file.
                                            if (File.Exists(Path.Combine(fileFolder, zipOutputFileName)))
                                            {
                                                File.Delete(Path.Combine(fileFolder, timeStampedFileName));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (File.Exists(Path.Combine(fileFolder, fileName)))
                                        {
                                            File.Delete(Path.Combine(fileFolder, fileName));
                                        }
                                    }
                                }
                            }
                            break;
                        case Pelnemex.EnvisionLogger.Enum.LogRetentionMode.RetentionPeriod:
                            if (File.Exists(Path.Combine(fileFolder, fileName)))
                            {
                                fileInformation = new FileInfo(Path.Combine(fileFolder, fileName));
                                // Age is measured from the file's CreationTime.
                                // TextDocumentLogger.CreateLog resets that time to now after
                                // writing a new header, so age counts from the latest creation.
                                currentDiff = DateTime.Now.Subtract(fileInformation.CreationTime);
                                maxDifferenceForFile = new TimeSpan(retentionPeriodInDays, 0, 0, 0);
                                fileInformation = null;
                                // With retentionPeriodInDays 7, a file created 8 days ago is
                                // rotated, while one exactly 7 days old is not. A period of 0
                                // rotates any file whose creation time lies in the past.
                                if (currentDiff.Ticks > maxDifferenceForFile.Ticks)
                                {
                                    if (retainHistory)
                                    {
                                        timeStampedFileName = GetInstance.GenerateTimeStampedFileName(DateTime.Now, fileName);
                                        File.Move(Path.Combine(fileFolder, fileName), Path.Combine(fileFolder, timeStampedFileName));
                                        if (compressToZip && File.Exists(Path.Combine(fileFolder, timeStampedFileName)))
                                        {
                                            zipOutputFileName = GetInstance.ChangeFileExtension(timeStampedFileName, "zip");
                                            GetInstance.CompressDocument(Path.Combine(fileFolder, timeStampedFileName), zipOutputFileName);
                                            if (File.Exists(Path.Combine(fileFolder, zipOutputFileName)))
                                            {
                                                File.Delete(Path.Combine(fileFolder, timeStampedFileName));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (File.Exists(Path.Combine(fileFolder, fileName)))
                                        {
                                            File.Delete(Path.Combine(fileFolder, fileName));
                                        }
                                    }
                                }
                            }
                            break;
                    }

                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Creates an archive named archiveName in the same directory as targetFile, containing
        /// only that file. Returns true only when the archive's Create reports Success. A null or
        /// empty name, a missing target or any exception yields false.
        /// </summary>
        internal bool CompressDocument(string targetFile, string archiveName)
        {
            Pelnemex.EnvisionZip.Archive archive = null;
            FileInfo myFileInfo = null;
            bool returnValue = false;

            try
            {
                if (archiveName != null && archiveName.Length > 0 && File.Exists(targetFile) && archiveName != null && archiveName.Length > 0)
                {
                    archive = new Pelnemex.EnvisionZip.Archive();
                    myFileInfo = new FileInfo(targetFile);
                    archive.Path = Path.Combine(myFileInfo.DirectoryName, archiveName);
                    archive.AddFileToArchive(targetFile);
                    Pelnemex.EnvisionZip.Enum.Error error = archive.Create();
                    if (error == Pelnemex.EnvisionZip.Enum.Error.Success)
                    {
                        returnValue = true;
                    }
                }
            }
            catch (Exception) { }
            return returnValue;
        }

        /// <summary>
        /// Replaces the last dot-separated segment of a name with the given extension. Empty
        /// segments are dropped, so repeated dots collapse. For example, "a.b.txt" splits into
        /// three parts, the loop keeps "a" and "b", and the result is "a.b.zip". A name without a
        /// dot keeps nothing, giving just ".zip". A null or empty extension returns an empty
        /// string.
        /// </summary>
        internal string ChangeFileExtension(string originalFileName, string fileExtension)
        {
            StringBuilder returnValue = new StringBuilder();
            string[] fileNameSplitByPeriod = new string[0];
            int i;

            try
            {
                if (fileExtension != null && fileExtension.Length > 0)
                {
                    fileNameSplitByPeriod = originalFileName.Split(new char[] { '.' });
                    // GetUpperBound(0) is the index of the last segment, so this loop stops before
                    // it; that last segment is the extension being replaced.
                    for (i = 0; i < fileNameSplitByPeriod.GetUpperBound(0); i++)
                    {
                        if (i == 0)
                        {
                            if (fileNameSplitByPeriod[i] != null && fileNameSplitByPeriod[i].Length > 0)
                            {
                                returnValue.Append(fileNameSplitByPeriod[i]);
                            }
                        }
                        else
                        {
                            if (fileNameSplitByPeriod[i] != null && fileNameSplitByPeriod[i].Length > 0)
                            {
                                returnValue.Append("." + fileNameSplitByPeriod[i]);
                            }
                        }
                    }
                    returnValue.Append("." + fileExtension);
                }
            }
            catch (Exception) { }
            return returnValue.ToString();
        }

        /// <summary>
        /// Inserts a compact timestamp before the last dot-separated segment. At 14:05:09,
        /// "log.txt" becomes "log.&lt;yyyyMMdd&gt;T140509.txt". A name with no dot yields "." +
        /// timestamp + "." + name. Any exception returns whatever was built so far, possibly an
        /// empty string. Stamps have one-second resolution, so two rotations of the same file
        /// within a second produce the same name.
        /// </summary>
        internal string GenerateTimeStampedFileName(DateTime currentTime, string fileName)
        {
            string currentTimeDateOnly = string.Empty;
            string currentTimeTimeOnly = string.Empty;
            string timestamp_separator = "T";
            string[] fileNameSplitByPeriod = new string[0];
            StringBuilder returnValue = new StringBuilder();
            try
            {
                // The invariant culture keeps '/' and ':' as the separators removed below, and the
                // Gregorian year, whatever the process culture.
                currentTimeDateOnly = currentTime.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
                currentTimeDateOnly = currentTimeDateOnly.Replace("/", "");
                // HH gives a 24-hour clock, so morning and evening stamps stay distinct.
                currentTimeTimeOnly = currentTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                currentTimeTimeOnly = currentTimeTimeOnly.Replace(":", "");
                // Splitting with the same rule as ChangeFileExtension means the zip name derived
                // later differs from this name only in its last segment.
                fileNameSplitByPeriod = fileName.Split(new char[] { '.' });
                int i = 0;
                for (i = 0; i < fileNameSplitByPeriod.GetUpperBound(0); i++)
                {
                    if (i == 0)
                    {
                        if (fileNameSplitByPeriod[i] != null && fileNameSplitByPeriod[i].Length > 0)
                        {
                            returnValue.Append(fileNameSplitByPeriod[i]);
                        }
                    }
                    else
                    {
                        if (fileNameSplitByPeriod[i] != null && fileNameSplitByPeriod[i].Length > 0)
                        {
                            returnValue.Append("." + fileNameSplitByPeriod[i]);
                        }
                    }
                }
                // The original last segment is re-appended after the timestamp, so the rotated
                // file keeps its extension.
                returnValue.Append("." + currentTimeDateOnly + timestamp_separator + currentTimeTimeOnly + "." + fileNameSplitByPeriod[(fileNameSplitByPeriod.GetUpperBound(0))]);
            }
            catch (Exception) { }
            return returnValue.ToString();
        }

        /// <summary>
        /// Directory containing the executing assembly. This is the base for the default Logs
        /// folder. If resolving it throws, the system folder is returned instead.
        /// </summary>
        public string AppPath
        {
            get
            {
                string applicationPath = string.Empty;
                try
                {
                    applicationPath = Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName;
                }
                catch (Exception)
                {
                    applicationPath = Environment.GetFolderPath(Environment.SpecialFolder.System);
                }
                return applicationPath;
            }
        }
    }
}
