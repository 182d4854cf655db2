using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Envision.Wrappers
{
    /// <summary>
    /// The IniFileParser class is an internal class, which wraps the Windows API calls necessary to load the 
    /// combiner Printbin processing Ini file into an internal collection class on an insert configuration load.
    /// </summary>
    internal class IniFileParser
    {
        #region Win32 API Constants/Methods

        /// <summary>
        /// Returns a string value from a specified INI file and Key in a specified category (AppName) section.
        /// Return Value:  Either Forced character count, or short count of character exclusive of the NULL byte returned
        /// Header File: Winbase.h
        /// Library: Kernel32.dll
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", CallingConvention = CallingConvention.StdCall, 
            SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true)]
        static extern int GetPrivateProfileString(String lpAppName, String lpKeyName, 
            String lpDefault, String lpReturnString, int nSize, String lpFilename);

        /// <summary>
        /// Writes a string value to an INI file in a specified category (AppName) section and under specified key.
        /// Return Value: Returns nonzero if function succeeds, or zero if it fails
        /// Header File: WinBase.h
        /// Library: Kernel32.lib
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileStringW", CallingConvention = CallingConvention.StdCall, 
            SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true)]
        static extern int WritePrivateProfileString(String lpAppName, String lpKeyName, String lpString, String lpFilename);
 
        #endregion

        #region Object Lifetime Support Methods
         
        /// <summary>
        /// The IniFileParser() internal class default constructor, and this is the singleton constructor.
        /// </summary>
        private IniFileParser()
        {
        }

        /// <summary>
        /// This is the classes singleton instance holder property accessor method.
        /// </summary>
        /// <value>IniFileParser object holder.</value>
        /// <returns>An IniFileParser object type, as the class holder object.</returns>
        public static IniFileParser getInstance
        {
            // The lock makes the null check and creation one step, so two threads asking at once
            // still get a single shared instance.
            get
            {
                lock (syncINSTANCE)
                {
                    if (INSTANCE == null)
                    {
                        INSTANCE = new IniFileParser();
                    }
                    return INSTANCE;
                }
            }
        }

        #endregion

        #region Class Operations

        /// <summary>
        /// The GetIniCategories method retrieves a list of category ids (Category AppName List) and return them as an 
        /// List collection, from a combiner ini file specified.
        /// </summary>
        /// <param name="iniFilePath">An iniFilePath represents the path of the combiner ini file.</param>
        /// <returns>An List of category ids (String) AppName List (lpResult).</returns>
        /// <preconditions>You must pass a valid combiner ini file.</preconditions>
        internal System.Collections.Generic.List<string> GetIniCategories(String iniFilePath)
        {
            // With both section and key null, the API fills the buffer with every section name,
            // each ending in a null character, and the list ends in one more.
            int nMaxSize = 65536;
            int nSize = 0;
            // The buffer is a managed string that the API writes into, so it must be pre-sized to
            // nMaxSize characters before the call.
            string strBuffer = new string(' ', nMaxSize);
            List<string> objIniFileLocations = new List<string>(0);
            try
            {
                if ((iniFilePath != null) && (iniFilePath.Length > 0) && System.IO.File.Exists(iniFilePath) == true)
                {
                    // A zero return means the file has no sections or could not be read, and the
                    // empty list is kept.
                    nSize = GetPrivateProfileString(null, null, null, strBuffer, nMaxSize, iniFilePath);
                    if (nSize > 0)
                    {
                        // Splitting on null leaves the section names first, then two empty entries
                        // from the list terminator, then the unused space-filled rest of the
                        // buffer as one final entry.
                        objIniFileLocations = new List<string>(strBuffer.Split(NULL_TERMINATOR));
                        // This drops the last two entries of the split, so the result holds only
                        // what comes before them.
                        objIniFileLocations.RemoveRange(objIniFileLocations.Count - 2, 2);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure gives back an empty list, never null, so callers can iterate the
                // result without a check.
                objIniFileLocations = new List<string>(0);
            }
            return objIniFileLocations;
        }

        /// <summary>
        /// The GetIniKeys method retrieves a list of key names (Key Name List) and return them as an List collection, from an 
        /// OCR Insert Configuration Ini file path, and category id specified.
        /// </summary>
        /// <param name="iniFilePath">An iniFilePath represents the path of the OCR Insert Configuration ini file.</param>
        /// <param name="category">The category id or AppName Id of which to retrieve all of its key names.</param> 
        /// <returns>An List of key names (String) List (lpResult).</returns>
        /// <preconditions>You must pass a valid OCR Insert Configuration ini file.</preconditions>
        internal System.Collections.Generic.List<string> GetIniKeys(String iniFilePath, String category)
        {
            // With the section given and the key null, the API returns that section's key names,
            // null-separated and ending in an extra null.
            int nMaxSize = 32768;
            string strBuffer = new string(' ', nMaxSize);
            int nSize = 0;
            List<string> objIniFileSectionKeys = new List<string>(0);
            try
            {
                if ((iniFilePath != null) && (iniFilePath.Length > 0) && (System.IO.File.Exists(iniFilePath) == true) && 
                        category != null && category.Length > 0)
                {
                    nSize = GetPrivateProfileString(category, null, null, strBuffer, nMaxSize, iniFilePath);
                    if (nSize > 0)
                    {
                        objIniFileSectionKeys = new List<string>(strBuffer.Split(NULL_TERMINATOR));
                        // As with sections, this drops the last two entries of the split before
                        // returning the key names.
                        objIniFileSectionKeys.RemoveRange(objIniFileSectionKeys.Count - 2, 2);
                    }
                }
            }
            catch (Exception)
            {
                objIniFileSectionKeys = new List<string>(0);
            }
            return objIniFileSectionKeys;
        }

        /// <summary>
        /// The GetIniKeyValue method retrieves a value from an matching provided key name (KeyName) and return the value as a String result, from an 
        /// OCR Insert Configuration Ini file path, and category id specified.
        /// </summary>
        /// <param name="iniFilePath">An iniFilePath represents the path of the OCR Insert Configuration ini file.</param>
        /// <param name="category">The category id or AppName Id of which to retrieve the value from of which to.</param> 
        /// <param name="key">The key id of which to retrieve the matching key value from.</param>
        /// <param name="defaultValue">The default value provided, for the key specified value is not found.</param>
        /// <returns>An String (String) returned value (lpResult).</returns>
        /// <preconditions>You must pass a valid OCR Insert Configuration ini file.</preconditions>
        internal string GetIniKeyValue(string iniFilePath, string category, string key, string defaultValue)
        {
            // A value longer than the buffer is cut short by the API, so values of 1024 characters
            // or more come back incomplete.
            int nMaxSize = 1024;
            string strBuffer = new string(' ', nMaxSize);
            int nSize = 0;
            try
            {
                // If any argument fails this check, defaultValue is returned, or an empty string
                // when it is null.
                if ((iniFilePath != null) && (iniFilePath.Length > 0) && (System.IO.File.Exists(iniFilePath) == true) && 
                        (category != null && category.Length > 0) && key != null && key.Length > 0) {
                    // When the key is missing, the API copies defaultValue into the buffer, so a
                    // non-empty default gives a non-zero size.
                    nSize = GetPrivateProfileString(category, key, defaultValue, strBuffer, nMaxSize, iniFilePath);
                    if (nSize > 0)
                    {
                        // Only the text before the first null is the value, and the space padding
                        // after it is discarded.
                        strBuffer = strBuffer.Split(NULL_TERMINATOR)[0];
                    }
                    else
                    {
                        // A zero size covers both an empty stored value and an empty or null
                        // default, and both become an empty string.
                        strBuffer = System.String.Empty;
                    }
                }
                else
                {
                    strBuffer = defaultValue ?? System.String.Empty;
                }
            }
            catch (Exception)
            {
                strBuffer = System.String.Empty;
            }
            return strBuffer;
        }

        #endregion

        #region Static Ini Parser And File Related Variables And Constants 

        /// <summary>This static object is used for thread safety synchronization of the singleton instance.</summary>
        private static readonly object syncINSTANCE = new object();

        /// <summary>The static object instance of the IniFileParser (an OCR Insert Configuration ini file parser class)
        /// which must never be created outside the scope of the object instance given within this class.</summary>
        private static volatile IniFileParser INSTANCE = null;

        /// <summary>This null terminator sign is used in the methods that return multiple line segments delimited by the NULL sign.</summary>
        private static readonly char NULL_TERMINATOR = '\0';

        #endregion
    }
}
