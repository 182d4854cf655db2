/*
 * Collects small helpers for an OCR component behind one lazily created shared instance, reached
 * through GetInstance. The helpers cover parsing page-range text into page numbers, checking,
 * deleting and test-opening files, mapping output types to file extensions, cutting substrings
 * within bounds, naming temporary files, reading enum values and descriptions, and reading or
 * writing Windows registry values. The instance has no fields, so each result depends only on the
 * arguments and on the file system or registry. Most helpers catch every exception and return a
 * neutral value such as false, null, an empty string or zeros, so a failure shows up as that value
 * and is not thrown. GetPageList relies on SafeSubString to cut each entry, and the two registry
 * methods share the base-key and value-kind mappings given by the nested enums.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.IO;

namespace Envision
{
    /// <summary>
    /// The Util class has something for everything.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class OCRUtil
    {
        #region OCRUtil PUBLIC CLASS TYPES

        /// <summary>
        /// OCRUtil Interface return codes.
        /// </summary>
        public enum OCRUtilStatusCode : short
        {
            /// <summary>
            /// Declared on short, so GetValue returns these members as a boxed Int16; with no
            /// explicit numbers SUCCESS is 0 and FAIL is 1.
            /// </summary>
            [System.ComponentModel.Description("")] SUCCESS,
            [System.ComponentModel.Description("")] FAIL,
        }

        /// <summary>
        /// Input enumeration for the GetWindowsRegistryKeyValue method defining the applicable bases
        /// </summary>
        public enum WindowsRegistryBaseKey : short
        {
            /// <summary>
            /// Each member selects one static root key of Microsoft.Win32.Registry in the switch of
            /// both SetHiveKeyValue and GetHiveKeyValue, and that switch has a case for every
            /// member.
            /// </summary>
            [System.ComponentModel.Description("")] HKEY_CLASSES_ROOT,
            [System.ComponentModel.Description("")] HKEY_CURRENT_CONFIG,
            [System.ComponentModel.Description("")] HKEY_CURRENT_USER,
            [System.ComponentModel.Description("")] HKEY_DYN_DATA,
            [System.ComponentModel.Description("")] HKEY_LOCAL_MACHINE,
            [System.ComponentModel.Description("")] HKEY_PERFORMANCE_DATA,
            [System.ComponentModel.Description("")] HKEY_USERS,
        }

        /// <summary>
        /// Input enumeration for the GetWindowsRegistryKeyValue method defining the value type defaulted to NONE
        /// </summary>
        public enum WindowsRegistryValueType : short
        {
            /// <summary>
            /// Every member except NONE maps to the RegistryValueKind of the same name in both
            /// registry methods. NONE still lets those methods open or create the subkey, but makes
            /// SetHiveKeyValue write nothing and return false, and makes GetHiveKeyValue return
            /// null without reading.
            /// </summary>
            [System.ComponentModel.Description("")] BINARY,
            [System.ComponentModel.Description("")] DWORD,
            [System.ComponentModel.Description("")] EXPANDSTRING,
            [System.ComponentModel.Description("")] MULTISTRING,
            [System.ComponentModel.Description("")] QWORD,
            [System.ComponentModel.Description("")] STRING,
            [System.ComponentModel.Description("")] UNKNOWN,
            [System.ComponentModel.Description("")] NONE,
        }
       #endregion

        #region OCRUtil CLASS CONSTANTS / STATICS

        /// <summary>
        /// OCR_BASE_SUBKEY
        /// </summary>
        public static readonly string OCR_BASE_SUBKEY = @"SOFTWARE\Pelnemex\Pelnemex OCR";

        /// <summary>
        /// OCR_SUBKEY
        /// </summary>
        public static readonly string OCR_SUBKEY = @"SOFTWARE\Pelnemex\Pelnemex OCR\1.0.0";

        /// <summary>
        /// OCR_LOG_SETTINGS_SUBKEY
        /// </summary>
        public static readonly string OCR_LOG_SETTINGS_SUBKEY = @"SOFTWARE\Pelnemex\Pelnemex OCR\1.0.0\Log Settings";

        /// <summary>
        /// OCR_RECOGNITION_SETTINGS_SUBKEY
        /// </summary>
        public static readonly string OCR_RECOGNITION_SETTINGS_SUBKEY = @"SOFTWARE\Pelnemex\Pelnemex OCR\1.0.0\Recognition Settings";

        /// <summary>
        /// OCR_PDF_OUTPUT_SETTINGS_SUBKEY
        /// </summary>
        public static readonly string OCR_PDF_OUTPUT_SETTINGS_SUBKEY = @"SOFTWARE\Pelnemex\Pelnemex OCR\1.0.0\PDF Output Settings";

        /// <summary>
        /// SHARE_LOCK_REG_LOCATION
        /// </summary>
        public static readonly string SHARE_LOCK_REG_LOCATION = @"HKEY_LOCAL_MACHINE\Software\Classes\CLSID\{94BE2480-4121-4229-AE4A-DC036B827D7F}\Control";

        /// <summary>
        /// SHARE_LOCK_REG_LOCATION_BACKUP
        /// </summary>
        public static readonly string SHARE_LOCK_REG_LOCATION_BACKUP = @"HKEY_LOCAL_MACHINE\Software\Classes\CLSID\{FFBDE408-D967-421e-ABE3-B0918A6EB6B5}\Version";

        /// <summary>
        /// SHARE_LOCK_SUBKEY_REG_LOCATION
        /// </summary>
        public static readonly string SHARE_LOCK_SUBKEY_REG_LOCATION = @"SOFTWARE\Classes\CLSID\{94BE2480-4121-4229-AE4A-DC036B827D7F}\Control";
        
        /// <summary>
        /// SHARE_LOCK_SUBKEY_REG_LOCATION_BACKUP
        /// </summary>
        public static readonly string SHARE_LOCK_SUBKEY_REG_LOCATION_BACKUP = @"SOFTWARE\Classes\CLSID\{FFBDE408-D967-421e-ABE3-B0918A6EB6B5}\Version";

        /// <summary>
        /// SHARE_LOCK_VALUE_NAME
        /// </summary>
        public static readonly string SHARE_LOCK_VALUE_NAME = @"";

        /// <summary>
        /// Lock object that serializes the first creation of the shared instance in GetInstance.
        /// </summary>
        private static readonly object syncINSTANCE = new object();

        /// <summary>
        /// Holds the one shared instance; volatile so that a thread seeing it non-null outside the
        /// lock also sees a fully constructed object.
        /// </summary>
        private static volatile OCRUtil INSTANCE = null;

        #endregion

        #region OCRUtil PRIVATE CLASS MEMBERS

        /// <summary>
        /// Each MinValue and MaxValue property below returns one fixed OCREnum member and reads no
        /// state. For LegalUsers both ends are the same member, so the pair admits a single value.
        /// </summary>
        internal OCREnum.LegalUsers LegalUsersMaxValue
        {
            get
            {
                return OCREnum.LegalUsers.PelnemexSoftware;
            }
        }

        /// <summary>
        /// Returns the same member as LegalUsersMaxValue.
        /// </summary>
        internal OCREnum.LegalUsers LegalUsersMinValue
        {
            get
            {
                return OCREnum.LegalUsers.PelnemexSoftware;
            }
        }

        /// <summary>
        /// The language pair returns English as the minimum and SamiSouthern as the maximum,
        /// whatever the numeric order of the other languages.
        /// </summary>
        public OCREnum.RecognitionLanguage RecognitionLanguageMaxValue
        {
            get
            {
                return OCREnum.RecognitionLanguage.SamiSouthern;
            }
        }

        public OCREnum.RecognitionLanguage RecognitionLanguageMinValue
        {
            get
            {
                return OCREnum.RecognitionLanguage.English;
            }
        }

        public OCREnum.Accuracy AccuracyMaxValue
        {
            get
            {
                return OCREnum.Accuracy.Fast;
            }
        }

        public OCREnum.Accuracy AccuracyMinValue
        {
            get
            {
                return OCREnum.Accuracy.Balanced;
            }
        }

        public OCREnum.Rotate RotateMaxValue
        {
            get
            {
                return OCREnum.Rotate.Left;
            }
        }

        public OCREnum.Rotate RotateMinValue
        {
            get
            {
                return OCREnum.Rotate.Automatic;
            }
        }

        public OCREnum.Invert InvertMaxValue
        {
            get
            {
                return OCREnum.Invert.Yes;
            }
        }

        public OCREnum.Invert InvertMinValue
        {
            get
            {
                return OCREnum.Invert.Automatic;
            }
        }

        /// <summary>
        /// The minimum is declared before the maximum here; the order of declaration does not
        /// change what either property returns.
        /// </summary>
        public OCREnum.Deskew DeskewMinValue
        {
            get
            {
                return OCREnum.Deskew.Yes;
            }
        }

        public OCREnum.Deskew DeskewMaxValue
        {
            get
            {
                return OCREnum.Deskew.UserDefined;
            }
        }

        public OCREnum.OutputType OutputTypeMaxValue
        {
            get
            {
                return OCREnum.OutputType.JPEG;
            }
        }

        public OCREnum.OutputType OutputTypeMinValue
        {
            get
            {
                return OCREnum.OutputType.PDF;
            }
        }

        /// <summary>
        /// The error pair bounds OCRError by its general-error member and its
        /// invalid-input-file-type member.
        /// </summary>
        public OCREnum.OCRError OCRErrorMinValue
        {
            get
            {
                return OCREnum.OCRError.OCRERR_GENERAL_ERROR;
            }
        }

        public OCREnum.OCRError OCRErrorMaxValue
        {
            get
            {
                return OCREnum.OCRError.OCRERR_INVALID_INPUT_FILE_TYPE;
            }
        }

        public OCREnum.PdfCompatibility PdfCompatibilityMinValue
        {
            get
            {
                return OCREnum.PdfCompatibility.PDF10;
            }
        }

        public OCREnum.PdfCompatibility PdfCompatibilityMaxValue
        {
            get
            {
                return OCREnum.PdfCompatibility.PDFA;
            }
        }

        public OCREnum.SpellingCorrectionLanguage SpellingCorrectionLanguageMaxValue
        {
            get
            {
                return OCREnum.SpellingCorrectionLanguage.NoSpellCheck;
            }
        }

        public OCREnum.SpellingCorrectionLanguage SpellingCorrectionLanguageMinValue
        {
            get
            {
                return OCREnum.SpellingCorrectionLanguage.Automatic;
            }
        }

        public OCREnum.ConversionColor ConversionColorMaxValue
        {
            get
            {
                return OCREnum.ConversionColor.GrayScale;
            }
        }

        public OCREnum.ConversionColor ConversionColorMinValue
        {
            get
            {
                return OCREnum.ConversionColor.Automatic;
            }
        }

        public OCREnum.DocumentType DocumentTypeMaxValue
        {
            get
            {
                return OCREnum.DocumentType.All;
            }
        }

        public OCREnum.DocumentType DocumentTypeMinValue
        {
            get
            {
                return OCREnum.DocumentType.ImageOnly;
            }
        }
         
        /// <summary>
        /// The maximum of this internal pair is the Undefined member.
        /// </summary>
        internal OCREnum.EnvisionPrivateKeys EnvisionPrivateKeysMaxValue
        {
            get
            {
                return OCREnum.EnvisionPrivateKeys.Undefined;
            }
        }

        internal OCREnum.EnvisionPrivateKeys EnvisionPrivateKeysMinValue
        {
            get
            {
                return OCREnum.EnvisionPrivateKeys.enOCR_2DS;
            }
        }

        public OCREnum.ImageOutputType ImageOutputTypeMinValue
        {
            get
            {
                return OCREnum.ImageOutputType.TIFF;
            }
        }

        public OCREnum.ImageOutputType ImageOutputTypeMaxValue
        {
            get
            {
                return OCREnum.ImageOutputType.JPEG;
            }
        }

        public OCREnum.ImageCompressionType ImageCompressionTypeMinValue
        {
            get
            {
                return OCREnum.ImageCompressionType.TIFF_CCITT_G3;
            }
        }

        public OCREnum.ImageCompressionType ImageCompressionTypeMaxValue
        {
            get
            {
                return OCREnum.ImageCompressionType.PNG_COLOR;
            }
        }

        public OCREnum.ImageResolution ImageResolutionMaxValue
        {
            get
            {
                return OCREnum.ImageResolution.DPI_450;
            }
        }

        public OCREnum.ImageResolution ImageResolutionMinValue
        {
            get
            {
                return OCREnum.ImageResolution.DPI_75;
            }
        }

        public OCREnum.SplitMode SplitModeMinValue
        {
            get
            {
                return OCREnum.SplitMode.None;
            }
        }

        public OCREnum.SplitMode SplitModeMaxValue
        {
            get
            {
                return OCREnum.SplitMode.Defined;
            }
        }
        #endregion

        #region OCRUtil PUBLIC CLASS MEMBERS

        /// <summary>
        /// Singleton pattern for OCRUtil class.  
        /// The the "public static OCRUtil GetInstance" property and all public "calls"
        /// are non-static "instance" specific calls.
        /// </summary>
        public static OCRUtil GetInstance
        {
            // Double-checked locking: the outer null test skips the lock once the instance exists,
            // and the inner test stops a second thread that waited on the lock from building
            // another object.
            get
            {
                if (INSTANCE == null)
                {
                    lock (syncINSTANCE) { if (INSTANCE == null) INSTANCE = new OCRUtil(); }
                }
                return INSTANCE;
            }
        }

        /// <summary>
        /// FormatedTimeSpan
        /// </summary>
        internal string FormatedTimeSpan(TimeSpan timeSpan)
        {
            // Builds a fixed-width days.hh:mm:ss.fff string. For 1 day, 2 h, 3 min, 4 s and 5 ms
            // the parts are 001, 02, 03, 04 and 005, giving 001.02:03:04.005, which has 16
            // characters.
            StringBuilder strbFormatedTimeSpan = new StringBuilder();
            try
            {
                strbFormatedTimeSpan.Append(Convert.ToString(timeSpan.Days).PadLeft(3, '0'));
                strbFormatedTimeSpan.Append(@".");
                strbFormatedTimeSpan.Append(Convert.ToString(timeSpan.Hours).PadLeft(2, '0'));
                strbFormatedTimeSpan.Append(@":");
                strbFormatedTimeSpan.Append(Convert.ToString(timeSpan.Minutes).PadLeft(2, '0'));
                strbFormatedTimeSpan.Append(@":");
                strbFormatedTimeSpan.Append(Convert.ToString(timeSpan.Seconds).PadLeft(2, '0'));
                strbFormatedTimeSpan.Append(@".");
                strbFormatedTimeSpan.Append(Convert.ToString(timeSpan.Milliseconds).PadLeft(3, '0'));
                // A span of 1000 days or more widens the day field to four digits or more, so the
                // length passes 16 and the result falls back to the all-zero string.
                if (strbFormatedTimeSpan.Length != 16)
                {
                    strbFormatedTimeSpan = new StringBuilder(@"000.00:00:00.000");
                }
            }
            catch (Exception)
            {
                // Any exception also gives the all-zero string, so every result this method
                // returns has 16 characters.
                strbFormatedTimeSpan = new StringBuilder(@"000.00:00:00.000");
            }
            return strbFormatedTimeSpan.ToString();
        }

        /// <summary>
        /// FileExists
        /// </summary>
        internal bool FileExists(string filePath)
        {
            bool blnFileExists = false;
            try
            {
                // File.Exists gives false for a null, empty or inaccessible path; the catch makes
                // any other failure report false too.
                blnFileExists = System.IO.File.Exists(filePath);
            }
            catch (Exception)
            {
                ;
            }
            return blnFileExists;
        }

        /// <summary>
        /// OperationsCPUCount
        /// </summary>
        internal int GetProcessorCount()
        {
            // Starts at 1 so that a failure to read Environment.ProcessorCount still gives a count
            // of at least one.
            int numericProcessorCount = 1;
            try
            {
                numericProcessorCount = Environment.ProcessorCount;
            }
            catch (Exception)
            {
                ;
            }
            return numericProcessorCount;
        }

        /// <summary>
        /// ReplaceMultipleStrings
        /// specify [x,y] of strings to find and replace with.
        /// Use "" if you want blank values.
        /// </summary>
        internal string ReplaceMultipleStrings(string originalString, string[,] replacementMatrix)
        {
            // Stays empty when the input string or the matrix is null or the input is empty, so
            // those cases return an empty string, not null.
            string strReplacedString = string.Empty;
            int FIND_STRING = 0;
            int REPLACEMENT_STRING = 1;
            string strFindString = string.Empty;
            string strReplString = string.Empty;
            try
            {
                if (originalString != null && replacementMatrix != null && originalString.Length > 0)
                {
                    // Replacements chain: each row runs on the result of the rows before it. With
                    // rows ("-","+") and ("+","=") the input a-b becomes a+b and then a=b, so row
                    // order matters.
                    strReplacedString = originalString;
                    // Each row holds one find string and one replacement string. Any other shape
                    // returns the original unchanged.
                    if (replacementMatrix.Rank == 2 && replacementMatrix.GetUpperBound(1) == REPLACEMENT_STRING)
                    {
                        // walk the array for find and replace strings
                        for (int RowIndex = 0; RowIndex <= replacementMatrix.GetUpperBound(FIND_STRING); RowIndex++)
                        {
                            // Column 0 of the row is read as the find string and column 1 as the
                            // replacement.
                            for (int ColumnIndex = 0; ColumnIndex <= replacementMatrix.GetUpperBound(REPLACEMENT_STRING); ColumnIndex++)
                            {
                                if (ColumnIndex == FIND_STRING)
                                {
                                    strFindString = replacementMatrix[RowIndex, ColumnIndex];
                                }
                                else if (ColumnIndex == REPLACEMENT_STRING)
                                {
                                    strReplString = replacementMatrix[RowIndex, ColumnIndex];
                                }
                            }
                            // A null or empty find string skips the row, since String.Replace
                            // rejects either as the value to find; once the working string is
                            // empty, later rows change nothing.
                            if (strFindString != null && strFindString.Length > 0 && strReplacedString.Length > 0)
                            {
                                // do the replacments
                                strReplacedString = strReplacedString.Replace(strFindString, strReplString);
                            }
                            // Reset so that one row's strings cannot carry into the next row.
                            strFindString = string.Empty;
                            strReplString = string.Empty;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception returns the working string as it stood when the exception was
                // thrown, with the earlier rows already applied.
                ;
            }
            return strReplacedString;
        }

        /// <summary>
        /// DeleteFile
        /// </summary>
        internal bool DeleteFile(string strFilePath)
        {
            // True only when the file existed and File.Delete returned without throwing; a missing
            // file and a failed delete both give false.
            bool blnFileDeleted = false;
            try
            {
                if (File.Exists(strFilePath))
                {
                    File.Delete(strFilePath);
                    blnFileDeleted = true;
                }
            }
            catch (Exception)
            {
                ;
            }
            return blnFileDeleted;
        }

        /// <summary>
        /// OperationsAppPath
        /// </summary>
        internal string AppPath
        {
            get
            {
                string appPath = string.Empty;
                try
                {
                    // The path is the folder that holds the running assembly, which may differ
                    // from the process working directory.
                    appPath = Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName;
                }
                catch (Exception)
                {
                    // Used when the assembly location cannot be read or has no parent folder.
                    appPath = Environment.GetFolderPath(Environment.SpecialFolder.System);
                }
                return appPath;
            }
        }

        /// <summary>
        /// OperationsAppTitle
        /// </summary>
        internal string AppTitle
        {
            get
            {
                return @"Envision OCR";
            }
        }

        /// <summary>
        /// GetPageList
        /// </summary>
        internal List<int> GetPageList(string pages, int pageCount)
        {
            // Turns a page spec into 1-based page numbers in the order given. Entries are
            // separated by commas and may be a number, a range a-b, an open range a-, or FIRST,
            // LAST, ALL, ODD or EVEN in any letter case; FIRST and LAST may also end a range.
            // Duplicates are kept, so 1,1 gives [1, 1], and an entry that does not parse adds
            // nothing.
            List<int> arrlstPageList = new List<int>();
            // An empty spec means every page through the open range 1-. pages must not be null:
            // the ToUpper call below would throw, and this method does not catch it there.
            if (pages == string.Empty)
            {
                pages = @"1-";
            }

            // match character end in page lists
            pages = "," + pages.ToUpper() + ",";

            // remove any whitespaces in the page list submitted
            pages = pages.Replace(" ", string.Empty);

            int startIndex;
            int curIndex = 0;

            // Each pass takes the text between the comma at curIndex and the next comma. For
            // 1-3,LAST with pageCount 5 the string is ,1-3,LAST, of length 10: the first pass cuts
            // 1-3 and adds 1,2,3; the second starts at index 4, cuts LAST and adds 5; curIndex is
            // then 9, the last index, and the loop ends with [1, 2, 3, 5].
            while (curIndex < pages.Length - 1)
            {
                int intStartPage = 0;
                int intEndPage = 0;
                // An interval of 0 marks an entry that adds no pages; only a case that accepts the
                // entry sets it to 1, -1 or 2.
                int intCurrInterval = 0;

                startIndex = curIndex;
                curIndex = pages.IndexOf(",", startIndex + 1);
                // Two adjacent commas give an empty entry, which fails to parse in the default
                // case and adds nothing.
                string strCurPageConfig = GetInstance.SafeSubString(pages, startIndex + 1, curIndex - startIndex - 1);

                switch (strCurPageConfig)
                {
                    // FIRST, ALL and LAST set their bounds straight from pageCount, without the
                    // range checks that numeric entries pass through in the default case.
                    case "FIRST":
                        intStartPage = 1;
                        intEndPage = 1;
                        intCurrInterval = 1;
                        break;
                    case "ALL":
                        intStartPage = 1;
                        intEndPage = pageCount;
                        intCurrInterval = 1;
                        break;
                    case "LAST":
                        intStartPage = pageCount;
                        intEndPage = pageCount;
                        intCurrInterval = 1;
                        break;
                    case "ODD":
                        intStartPage = 1;
                        intEndPage = pageCount;
                        // The end is trimmed so that the step of 2 lands on it exactly. With
                        // pageCount 6, the end moves to 5 and the pages are 1,3,5. With pageCount
                        // 0, the end becomes -1 and the loop below adds nothing.
                        if (((intEndPage - intStartPage) % 2) != 0) { intEndPage--; }
                        intCurrInterval = 2;
                        break;
                    // With pageCount 7 the end drops to 6 and the pages are 2,4,6. With pageCount
                    // 1, (1 - 2) % 2 is -1 in C#, so the end stays 1, the start exceeds it, the
                    // interval stays 0 and nothing is added.
                    case "EVEN":
                        intStartPage = 2;
                        intEndPage = pageCount;
                        if (((intEndPage - intStartPage) % 2) > 0) { intEndPage--; }
                        if (intStartPage > intEndPage)
                        {
                            break;
                        }
                        else
                        {
                            intCurrInterval = 2;
                        }
                        break;
                    default:
                        try
                        {
                            // A hyphen marks a range. Its left side is a number, FIRST or LAST,
                            // and an empty right side means through the last page, so 3- with
                            // pageCount 5 gives 3,4,5.
                            int intSeperatorIndex = strCurPageConfig.IndexOf("-");
                            if (intSeperatorIndex >= 0)
                            {
                                if (strCurPageConfig.StartsWith("FIRST"))
                                {
                                    intStartPage = 1;
                                }
                                else if (strCurPageConfig.StartsWith("LAST"))
                                {
                                    intStartPage = pageCount;
                                }
                                else
                                {
                                    // A non-numeric start makes Int32.Parse throw, and a leading
                                    // hyphen as in -3 leaves an empty start that throws the same
                                    // way; the empty catch below then leaves the interval at 0, so
                                    // the entry is skipped.
                                    intStartPage = Int32.Parse(GetInstance.SafeSubString(strCurPageConfig, 0, intSeperatorIndex));
                                }

                                if (intSeperatorIndex == strCurPageConfig.Length - 1)
                                {
                                    intEndPage = pageCount;
                                }
                                else if (strCurPageConfig.Substring(intSeperatorIndex + 1).StartsWith("FIRST"))
                                {
                                    intEndPage = 1;
                                }
                                else if (strCurPageConfig.Substring(intSeperatorIndex + 1).StartsWith("LAST"))
                                {
                                    intEndPage = pageCount;
                                }
                                else
                                {
                                    intEndPage = Int32.Parse(strCurPageConfig.Substring(intSeperatorIndex + 1));
                                }
                            }
                            else
                            {
                                if (strCurPageConfig == "FIRST")
                                {
                                    intStartPage = 1;
                                }
                                else if (strCurPageConfig == "LAST")
                                {
                                    intStartPage = pageCount;
                                }
                                else
                                {
                                    intStartPage = Int32.Parse(strCurPageConfig);
                                }

                                // A single page is treated as a range whose end equals its start.
                                intEndPage = intStartPage;
                            }

                            // A start outside 1..pageCount drops the whole entry, while an end
                            // outside that span is clamped below: with pageCount 5, 7-9 adds
                            // nothing but 3-9 becomes 3,4,5.
                            if (intStartPage <= 0 || intStartPage > pageCount)
                            {
                                break; // goto next index;
                            }

                            if (intEndPage <= 0)
                            {
                                intEndPage = 1;
                            }
                            else if (intEndPage > pageCount)
                            {
                                intEndPage = pageCount;
                            }

                            // A start above the end walks downward, so 5-2 gives 5,4,3,2 in that
                            // order.
                            if (intStartPage <= intEndPage)
                            {
                                intCurrInterval = 1;
                            }
                            else
                            {
                                intCurrInterval = -1;
                            }
                        }
                        catch { }
                        break;
                }

                if (intCurrInterval != 0)
                {
                    // The loop stops when the index reaches one step past the end, so each step
                    // must land exactly on the end; the ODD and EVEN cases trim the end for that
                    // reason.
                    for (int intI = intStartPage; intI != intEndPage + intCurrInterval; intI += intCurrInterval)
                    {
                        arrlstPageList.Add(intI);
                    }
                }
            }
            return arrlstPageList;
        }

        /// <summary>
        /// CheckIfFileIsLocked
        /// </summary>
        internal bool CheckIfFileIsLocked(string strFilePath)
        {
            // Reports whether the file can be opened for exclusive use at this moment.
            bool blnFileIsLocked = false;
            try
            {
                // A null, empty or missing path reports not locked.
                if (strFilePath != null && !strFilePath.Equals(string.Empty) && System.IO.File.Exists(strFilePath))
                {
                    // File.Open with only a FileMode asks for read and write access with no
                    // sharing, so it throws if another handle is open on the file; the using
                    // closes the new handle at once, leaving the file as it was.
                    using (System.IO.File.Open(strFilePath, FileMode.Open))
                    { // yes, this empty using is correct.
                    }
                }
            }
            catch (Exception)
            {
                // Any exception counts as locked, including a denied permission or a read-only
                // file, not only a sharing conflict.
                blnFileIsLocked = true;
            }
            return blnFileIsLocked;
        }

        /// <summary>
        /// GetFormatExtensions
        /// </summary>
        internal string GetExtension(OCREnum.OutputType enumValue)
        {
            // Maps each output type to a file extension without a leading dot. Several types share
            // one: all four PDF types give pdf, both HTML types give html, and RTF2000SWord gives
            // doc, not rtf. A value with no case gives xxx.
            StringBuilder strbExtension = new StringBuilder();
            try
            {
                switch (enumValue)
                {
                    case OCREnum.OutputType.HTML3:
                        strbExtension.Append("html");
                        break;
                    case OCREnum.OutputType.HTML4:
                        strbExtension.Append("html");
                        break;
                    case OCREnum.OutputType.MSPowerPoint97:
                        strbExtension.Append("ppt");
                        break;
                    case OCREnum.OutputType.MSPublisher98:
                        strbExtension.Append("pub");
                        break;
                    case OCREnum.OutputType.PDF:
                        strbExtension.Append("pdf");
                        break;
                    case OCREnum.OutputType.PDFEdited:
                        strbExtension.Append("pdf");
                        break;
                    case OCREnum.OutputType.PDFImageSubstitutue:
                        strbExtension.Append("pdf");
                        break;
                    case OCREnum.OutputType.PDFOnly:
                        strbExtension.Append("pdf");
                        break;
                    case OCREnum.OutputType.RTF2000:
                        strbExtension.Append("rtf");
                        break;
                    case OCREnum.OutputType.RTF2000SWord:
                        strbExtension.Append("doc");
                        break;
                    case OCREnum.OutputType.RTF95:
                        strbExtension.Append("rtf");
                        break;
                    case OCREnum.OutputType.RTF97:
                        strbExtension.Append("rtf");
                        break;
                    case OCREnum.OutputType.TXT:
                        strbExtension.Append("txt");
                        break;
                    case OCREnum.OutputType.UTXT:
                        strbExtension.Append("txt");
                        break;
                    case OCREnum.OutputType.Word2000XP:
                        strbExtension.Append("doc");
                        break;
                    case OCREnum.OutputType.Word97:
                        strbExtension.Append("doc");
                        break;
                    case OCREnum.OutputType.WordML2003:
                        strbExtension.Append("xml");
                        break;
                    case OCREnum.OutputType.WordPerfect10:
                        strbExtension.Append("wpd");
                        break;
                    case OCREnum.OutputType.WordPerfect8:
                        strbExtension.Append("wpd");
                        break;
                    case OCREnum.OutputType.JPEG:
                        strbExtension.Append("jpg");
                        break;
                    case OCREnum.OutputType.PNG:
                        strbExtension.Append("png");
                        break;
                    case OCREnum.OutputType.TIFF:
                        strbExtension.Append("tif");
                        break;
                    default:
                        strbExtension.Append("xxx");
                        break;
                }
            }
            catch (Exception)
            {
                ;
            }
            return strbExtension.ToString();
        }

        /// <summary>
        /// OperationsSafeSubString
        /// </summary>
        public string SafeSubString(string inputString, int startIndex, int length)
        {
            // Returns the requested slice only when it lies wholly inside the string, and
            // otherwise returns the whole input instead of throwing: ("abc", 1, 2) gives bc, while
            // ("abc", 1, 5) and ("abc", -1, 2) both give abc. A null or empty input gives an empty
            // string.
            string result = string.Empty;
            try
            {
                if (inputString != null && inputString.Length > 0)
                {
                    if (startIndex >= 0 && length >= 0)
                    {
                        // The start must be an existing index, so a zero-length slice at the very
                        // end, as in ("abc", 3, 0), also returns the whole string, while ("abc",
                        // 1, 0) returns an empty one.
                        if (length <= inputString.Length && startIndex <= (inputString.Length - 1) && (startIndex + length) <= inputString.Length)
                        {
                            result = inputString.Substring(startIndex, length);
                        }
                        else
                        {
                            result = inputString;
                        }
                    }
                    else
                    {
                        result = inputString;
                    }
                }
            }
            catch (Exception)
            {
                ;
            }
            return result;
        }

        /// <summary>
        /// AppendTimestamp.
        /// GenerateTempFileName.
        /// </summary>
        internal string GenerateTempFileName(string strFileExtension)
        {
            // The name is a new GUID in its default hyphenated form plus an optional extension,
            // with no folder, so it must be joined to a directory before use. An extension passed
            // with its own leading dot would end up with two dots.
            StringBuilder strbTemporaryFileName = new StringBuilder();
            try
            {
                // A null extension makes Equals throw; the catch then returns the empty string
                // built so far.
                if (!strFileExtension.Equals(string.Empty))
                {
                    strbTemporaryFileName.Append(Guid.NewGuid().ToString());
                    strbTemporaryFileName.Append(@".");
                    strbTemporaryFileName.Append(strFileExtension);
                }
                else
                {
                    strbTemporaryFileName.Append(Guid.NewGuid().ToString());
                }
            }
            catch (Exception)
            {
                ;
            }
            return strbTemporaryFileName.ToString();
        }

        /// <summary>
        /// GetEnumValue
        /// </summary>
        internal object GetValue(System.Enum value)
        {
            // Returns the enum value boxed as its underlying integer type for short, int and long
            // enums, such as the short-based enums in this class. Any other underlying type, such
            // as byte, or a null argument leaves the result null.
            object retVal = null;
            try
            {
                switch (value.GetTypeCode())
                {
                    case TypeCode.Int16:
                        retVal = Convert.ToInt16(value);
                        break;
                    case TypeCode.Int32:
                        retVal = Convert.ToInt32(value);
                        break;
                    case TypeCode.Int64:
                        retVal = Convert.ToInt64(value);
                        break;
                }
            }
            catch (Exception)
            {
                ;
            }
            return retVal;
        }

        /// <summary>
        /// GetEnumDescription
        /// </summary>
        public string GetDescription(System.Enum value)
        {
            // Finds the public field named by value.ToString() and returns the text of the first
            // DescriptionAttribute on it; a field with no such attribute gives an empty string.
            string retVal = string.Empty;
            // Get the Description attribute value for the enum value

            FieldInfo fi = null;
            System.ComponentModel.DescriptionAttribute[] attributes = null;
            try
            {
                // A value that names no single member, such as a combined flags value or an
                // undefined number, makes GetField return null; the next line then throws and the
                // catch returns an empty string.
                fi = value.GetType().GetField(value.ToString());
                attributes = (System.ComponentModel.DescriptionAttribute[])fi.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                retVal = (attributes.Length > 0) ? attributes[0].Description : string.Empty;
            }
            catch (Exception)
            {
                ;
            }
            return retVal;
        }

        /// <summary>
        /// OperationsWriteKeyValue
        /// </summary>
        internal bool SetHiveKeyValue(string strKeyValueName, string subKeyName, WindowsRegistryBaseKey eBaseKey, WindowsRegistryValueType eValueType, object objValue)
        {
            // Returns true only after a value was written. The subkey is created before the
            // arguments are checked, so a NONE type, a null name or a null value still leaves the
            // key in the registry and the method returns false.
            bool blnRetVal = false;
            Microsoft.Win32.RegistryKey rkBaseKey = null;
            Microsoft.Win32.RegistryKey rkSubKey = null;
            try
            {
                switch (eBaseKey)
                {
                    case WindowsRegistryBaseKey.HKEY_CLASSES_ROOT:
                        rkBaseKey = Microsoft.Win32.Registry.ClassesRoot;
                        break;
                    case WindowsRegistryBaseKey.HKEY_CURRENT_CONFIG:
                        rkBaseKey = Microsoft.Win32.Registry.CurrentConfig;
                        break;
                    case WindowsRegistryBaseKey.HKEY_CURRENT_USER:
                        rkBaseKey = Microsoft.Win32.Registry.CurrentUser;
                        break;
                    case WindowsRegistryBaseKey.HKEY_DYN_DATA:
                        rkBaseKey = Microsoft.Win32.Registry.DynData;
                        break;
                    case WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE:
                        rkBaseKey = Microsoft.Win32.Registry.LocalMachine;
                        break;
                    case WindowsRegistryBaseKey.HKEY_PERFORMANCE_DATA:
                        rkBaseKey = Microsoft.Win32.Registry.PerformanceData;
                        break;
                    case WindowsRegistryBaseKey.HKEY_USERS:
                        rkBaseKey = Microsoft.Win32.Registry.Users;
                        break;
                }
                // CreateSubKey opens the key if it exists and creates it if it does not. If
                // eBaseKey matches no case, rkBaseKey is null, this throws, and the result is
                // false.
                rkSubKey = rkBaseKey.CreateSubKey(subKeyName, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (rkSubKey != null && eValueType != WindowsRegistryValueType.NONE && strKeyValueName != null && objValue != null)
                {
                    switch (eValueType)
                    {
                        case WindowsRegistryValueType.BINARY:
                            rkSubKey.SetValue(strKeyValueName, objValue, Microsoft.Win32.RegistryValueKind.Binary);
                            break;
                        case WindowsRegistryValueType.DWORD:
                            rkSubKey.SetValue(strKeyValueName, objValue, Microsoft.Win32.RegistryValueKind.DWord);
                            break;
                        case WindowsRegistryValueType.EXPANDSTRING:
                            rkSubKey.SetValue(strKeyValueName, objValue, Microsoft.Win32.RegistryValueKind.ExpandString);
                            break;
                        case WindowsRegistryValueType.MULTISTRING:
                            rkSubKey.SetValue(strKeyValueName, objValue, Microsoft.Win32.RegistryValueKind.MultiString);
                            break;
                        case WindowsRegistryValueType.QWORD:
                            rkSubKey.SetValue(strKeyValueName, objValue, Microsoft.Win32.RegistryValueKind.QWord);
                            break;
                        case WindowsRegistryValueType.STRING:
                            rkSubKey.SetValue(strKeyValueName, objValue, Microsoft.Win32.RegistryValueKind.String);
                            break;
                        case WindowsRegistryValueType.UNKNOWN:
                            rkSubKey.SetValue(strKeyValueName, objValue, Microsoft.Win32.RegistryValueKind.Unknown);
                            break;
                    }
                    // Every member other than NONE has a case above, so reaching this line means
                    // SetValue returned without throwing.
                    blnRetVal = true;
                }
            }
            catch (Exception)
            {
                // A failed create, such as missing rights to the hive, or a value that does not
                // fit the chosen kind both end here and return false.
                ;
            }
            finally
            {
                // Runs on every exit path, releasing the subkey handle even after SetValue throws.
                if (rkSubKey != null)
                {
                    rkSubKey.Close();
                }
            }
            return blnRetVal;
        }

        /// <summary>
        /// OperationsReadKeyValue
        /// </summary>
        internal object GetHiveKeyValue(string strKeyValueName, string subKeyName, WindowsRegistryBaseKey eBaseKey, WindowsRegistryValueType eValueType, object objValue, bool blnCreateIfValueMissing)
        {
            // Reads one named value. When blnCreateIfValueMissing is true and objValue is not
            // null, a missing key is created and a missing value is first written from objValue,
            // then read back. Without the flag a missing key or value gives null and nothing is
            // created.
            Microsoft.Win32.RegistryKey rkBaseKey = null;
            Microsoft.Win32.RegistryKey rkSubKey = null;
            object objKeyValue = null;
            try
            {
                switch (eBaseKey)
                {
                    case WindowsRegistryBaseKey.HKEY_CLASSES_ROOT:
                        rkBaseKey = Microsoft.Win32.Registry.ClassesRoot;
                        break;
                    case WindowsRegistryBaseKey.HKEY_CURRENT_CONFIG:
                        rkBaseKey = Microsoft.Win32.Registry.CurrentConfig;
                        break;
                    case WindowsRegistryBaseKey.HKEY_CURRENT_USER:
                        rkBaseKey = Microsoft.Win32.Registry.CurrentUser;
                        break;
                    case WindowsRegistryBaseKey.HKEY_DYN_DATA:
                        rkBaseKey = Microsoft.Win32.Registry.DynData;
                        break;
                    case WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE:
                        rkBaseKey = Microsoft.Win32.Registry.LocalMachine;
                        break;
                    case WindowsRegistryBaseKey.HKEY_PERFORMANCE_DATA:
                        rkBaseKey = Microsoft.Win32.Registry.PerformanceData;
                        break;
                    case WindowsRegistryBaseKey.HKEY_USERS:
                        rkBaseKey = Microsoft.Win32.Registry.Users;
                        break;
                }
                // The key is opened for writing only when a missing value may be written.
                rkSubKey = rkBaseKey.OpenSubKey(subKeyName, blnCreateIfValueMissing);
                // Without the flag a missing key leaves rkSubKey null, so the method returns null.
                if (rkSubKey == null)
                {
                    if (blnCreateIfValueMissing)
                    {
                        // The key is created, its handle closed, and then opened again for writing.
                        rkBaseKey.CreateSubKey(subKeyName).Close();
                        rkSubKey = rkBaseKey.OpenSubKey(subKeyName, true);
                    }
                }
                if (rkSubKey != null && eValueType != WindowsRegistryValueType.NONE && strKeyValueName != null)
                {
                    objKeyValue = rkSubKey.GetValue(strKeyValueName);
                    // An existing value is returned as stored and objValue is ignored, so a
                    // default never overwrites a value already present.
                    if (objKeyValue == null && objValue != null)
                    {
                        if (blnCreateIfValueMissing)
                        {
                            switch (eValueType)
                            {
                                case WindowsRegistryValueType.BINARY:
                                    rkSubKey.SetValue(strKeyValueName, objValue, Microsoft.Win32.RegistryValueKind.Binary);
                                    break;
                                case WindowsRegistryValueType.DWORD:
                                    rkSubKey.SetValue(strKeyValueName, objValue, Microsoft.Win32.RegistryValueKind.DWord);
                                    break;
                                case WindowsRegistryValueType.EXPANDSTRING:
                                    rkSubKey.SetValue(strKeyValueName, objValue, Microsoft.Win32.RegistryValueKind.ExpandString);
                                    break;
                                case WindowsRegistryValueType.MULTISTRING:
                                    rkSubKey.SetValue(strKeyValueName, objValue, Microsoft.Win32.RegistryValueKind.MultiString);
                                    break;
                                case WindowsRegistryValueType.QWORD:
                                    rkSubKey.SetValue(strKeyValueName, objValue, Microsoft.Win32.RegistryValueKind.QWord);
                                    break;
                                case WindowsRegistryValueType.STRING:
                                    rkSubKey.SetValue(strKeyValueName, objValue, Microsoft.Win32.RegistryValueKind.String);
                                    break;
                                case WindowsRegistryValueType.UNKNOWN:
                                    rkSubKey.SetValue(strKeyValueName, objValue, Microsoft.Win32.RegistryValueKind.Unknown);
                                    break;
                            }
                            // Reading back gives the caller the registry's stored form of the
                            // value, not the objValue object itself.
                            objKeyValue = rkSubKey.GetValue(strKeyValueName);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, including one from a null rkBaseKey or a rejected write, returns
                // whatever objKeyValue held at that point.
                ;
            }
            finally
            {
                // Handles are released on every exit path, including after a caught exception.
                if (rkBaseKey != null)
                {
                    rkBaseKey.Close();
                    rkBaseKey = null;
                }
                if (rkSubKey != null)
                {
                    rkSubKey.Close();
                    rkSubKey = null;
                }
            }
            return objKeyValue;
        }

        #endregion
    }
}
