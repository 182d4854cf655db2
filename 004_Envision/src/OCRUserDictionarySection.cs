using System;
using System.Collections;

namespace Envision {
    /// <summary>
    /// The OCRUserDictionarySection class is a class wrapper to the Array generic data structure for a dynamic custom
    /// spelling word list/vector.
    /// </summary>
    internal class OCRUserDictionarySection : IEnumerable, IEnumerator {
        #region Variable Declarations

        /// <summary>The string array data type holding the custom spelling words.</summary>
        private string[] m_objCustomSpellingVector;
        /// <summary>The section name as a String (15).</summary>
        private string m_strSectionName;
        /// <summary>This internal control, will be the globally unique identifier, generated in the default constructor, for each object instance.</summary>
        private string m_objGUID;
        /// <summary>The indexer.</summary>
        private int m_indexer;

        #endregion

        #region Object Lifetime Support Methods
        /// <summary>The default constructor.</summary>
        public OCRUserDictionarySection() : this(String.Empty, new string[] { }) { }

        /// <summary>The override constructor.</summary>
        /// <param name="strSectionName">An strSectionName represents a (String) section name for of a custom spelling listing background process.</param>
        /// <param name="objWordVector">An objWordVector represents an String array (list) of custom spelling word string data types.</param>
        public OCRUserDictionarySection(string strSectionName, string[] objWordVector) {
            // A fresh GUID per instance also serves as the section name when none is given.
            objectGUID = Guid.NewGuid().ToString();
            // Null or empty names are replaced by the GUID, which the SectionName setter then cuts
            // to 15 characters.
            if (strSectionName != null && strSectionName.Length > 0)
            {
                SectionName = strSectionName;
            }
            else
            {
                SectionName = objectGUID;
            }
            // A null word array is stored as given, and later calls that read Length would then
            // throw.
            SpellingWords = objWordVector;
            ItemIndexer = -1;
    }

        /// <summary>The finalizer.</summary>
        ~OCRUserDictionarySection() {
            SpellingWords = null;
        }
        #endregion

        #region Property Accessors

        /// <summary>A property, which gets or sets the globally unique identifier (GUID) created at the time a new object is created, of the class object type.</summary>
        private string objectGUID {
            get {
                return m_objGUID;
            }
            set {
                if (value != null) {
                    m_objGUID = value;
                }
            }
        }

        /// <summary>The property, which gets the override to object GUID.</summary>
        public string getObjectID {
            get {
                return objectGUID;
            }
        }

        /// <summary>A property, which gets or sets the indexer.</summary>
        private int ItemIndexer {
            set {
                m_indexer = value;
            }
            get {
                return m_indexer;
            }
        }

        /// <summary>
        /// This property controls the OCR User Dictionary section name (only 15 character limit).
        /// </summary>
        /// <value>String, an alphanumeric string, for display purposes by constructed client calling code.</value>
        public string SectionName {
            get {
                return m_strSectionName;
            }
            set {
                // A null value is ignored and the earlier name stays.
                if (value != null)
                {
                    // Longer names are cut to the first MAX_LENGTH_SECTION_NAME characters, e.g. a
                    // 20-character name keeps 15.
                    if (value.Length > MAX_LENGTH_SECTION_NAME)
                    {
                        m_strSectionName = OCRUtil.GetInstance.SafeSubString(value, 0 , MAX_LENGTH_SECTION_NAME);
                    }
                    else
                    {
                        m_strSectionName = value;
                    }
                }
            }
        }
        
        /// <summary>A property, which gets or sets the spelling words.</summary>
        private string[] SpellingWords {
            get {
                return m_objCustomSpellingVector;
            }
            set {
                m_objCustomSpellingVector = value;
            }
        }

        #endregion

        #region Concrete Method Implementations
        /// <summary>Checks for duplicate Spelling Words.</summary>
        /// <param name="strSpellingWord">The StrSpellingWord.</param>
        /// <returns>Returns a true, if an duplicate spelling word entry is found, or false, if no duplicate entry is found.</returns>
        public bool checkForDuplicateWords(string strSpellingWord) {
            bool blnFoundFlag = false;
            // Null or empty words are never reported as duplicates.
            if (strSpellingWord != null && strSpellingWord.Length > 0) {
                for (int intVectorIndex = 0; intVectorIndex < this.SpellingWords.Length; intVectorIndex++) {
                    // The match uses ordinal string Equals, so it is case-sensitive, and a null
                    // entry in the array would throw here.
                    if (this.SpellingWords[intVectorIndex].Equals(strSpellingWord)) {
                        blnFoundFlag = true;
                        break;
                    }
                }
            }
            return blnFoundFlag;
        }

        /// <summary>Adds and appends a single String Spelling Word entry.</summary>
        /// <param name="strSpellingWord">An strSpellingWord param argument is a String (alphanumeric) 511 character limited value.</param>
        /// <returns>
        /// Integer upper bounded array index.
        /// Returns appended, upper bounded array id, where the new Spelling Word has been appended to the Spelling Words list.
        /// </returns>
        /// <remarks>
        /// It is recommended to use ToStringArray() and web the System.Array class to load an previously modified collection of Spelling Words,
        /// as this still maintains ownership of the Spelling Words, as a collection, and will externally alloc and dealloc locally the 
        /// Spelling Words.
        /// </remarks>
        public int AddSpellingWord(string strSpellingWord) {
            // Stays -1 when the word is null or empty, so callers can tell that nothing was added.
            int intUpperBound = -1;
            Int32 intUpperBoundModified = (this.SpellingWords.Length);
            Int32 intNewUpperBound = intUpperBoundModified + 1;
            // Duplicates are not rejected here, so callers must use checkForDuplicateWords first
            // if the list must stay unique.
            if (strSpellingWord != null && strSpellingWord.Length > 0) {
                try {
                    Type objectType = this.SpellingWords.GetType().GetElementType();
                    System.Array objNewCustomWordVectorArray = Array.CreateInstance(objectType, intNewUpperBound);
                    int minBound = Math.Min(intUpperBoundModified, intNewUpperBound);
                    if (minBound > 0) {
                        Array.Copy(this.SpellingWords, objNewCustomWordVectorArray, minBound);
                        this.SpellingWords = (string[])objNewCustomWordVectorArray;
                        intUpperBound = this.SpellingWords.GetUpperBound(0);
                        this.SpellingWords[intUpperBound] = strSpellingWord;
                    }
                    else {
                        this.SpellingWords = (string[])objNewCustomWordVectorArray;
                        intUpperBound = this.SpellingWords.GetUpperBound(0);
                        this.SpellingWords[intUpperBound] = strSpellingWord;
                    }
                }
                catch (Exception) { }
            }
            return intUpperBound;
        }

        /// <summary>Removes spelling word.</summary>
        /// <param name="strSpellingWord">An strSpellingWord param argument is a String (alphanumeric) 511 character limited value to match a Spelling Word in the list.</param>
        /// <returns>
        /// True, bolean, if success.
        /// Returns true, if the Spelling Word in the list, this string value is equal to.
        /// This is because internal data object management, is the Spelling Word retrieved for the Collection must be located within the Collection.
        /// </returns>
        public bool RemoveSpellingWord(string strSpellingWord) {
            bool blnFoundFlag = false;
            try {
                // Only the first matching word is removed, and a missing word gives index -1,
                // which Remove rejects.
                blnFoundFlag = Remove(getSpellingWordIndex(strSpellingWord));
            }
            catch (Exception) { }
            return blnFoundFlag;
        }

        /// <summary>Gets spelling word index.</summary>
        /// <param name="strSpellingWord">An strSpellingWord param argument is a String (alphanumeric) 511 character limited value.</param>
        /// <returns>
        /// Integer upper bounded array index.
        /// Returns an upper bounded array index, if a string Spelling Word entry matches, otherwise -1.
        /// This is a method for mostly internal, but external implementation, use to find then later update the Spelling Words.
        /// </returns>
        private int getSpellingWordIndex(string strSpellingWord) {
            int intUpperBoundIndex = -1;
            try {
                if (strSpellingWord != null && strSpellingWord.Length > 0) {
                    for (int intVectorIndex = 0; intVectorIndex < this.SpellingWords.Length; intVectorIndex++) {
                        if (this.SpellingWords[intVectorIndex].Equals(strSpellingWord)) {
                            intUpperBoundIndex = intVectorIndex;
                            break;
                        }
                    }
                }
            }
            catch (Exception) { }
            return intUpperBoundIndex;
        }

        /// <summary>Removes integer.</summary>
        /// <param name="intIndex">An intIndex param argument is an Integer (32 bit signed) for the upper bounded array index, of the Spelling Word to remove.</param>
        /// <returns>
        /// True, bolean, if success.
        /// Returns true, if the Spelling Word is found at the array index reference.
        /// </returns>
        public bool Remove(int intIndex) {
            bool blnStatusFlag = false;
            try {
                // Indexes outside 0 to Length-1 leave the list unchanged and return false.
                if (this.SpellingWords.Length > 0 && intIndex >= 0 && intIndex <= this.SpellingWords.Length - 1) {
                    int lenSpellingWordsArray = (this.SpellingWords.Length - 1);
                    // Removing the only word goes through Clear.
                    if (lenSpellingWordsArray > 0) {
                        Type objectType = this.SpellingWords.GetType().GetElementType();
                        Array newSpellingWordsVectorArray = Array.CreateInstance(objectType, lenSpellingWordsArray);

                        // The words before the index are copied in one block, and those after are
                        // copied one at a time into the slot before them.
                        Array.Copy(this.SpellingWords, 0, newSpellingWordsVectorArray, 0, intIndex);
                        if (intIndex < this.SpellingWords.Length - 1) {
                            for (int intVectorIndex = intIndex + 1; intVectorIndex < this.SpellingWords.Length; intVectorIndex++) {
                                Array.Copy(this.SpellingWords, intVectorIndex, newSpellingWordsVectorArray, intVectorIndex - 1, 1);
                            }
                        }
                        this.SpellingWords = (string[])newSpellingWordsVectorArray;
                        blnStatusFlag = true;
                        objectType = null;
                    }
                    else {
                        Clear();
                        blnStatusFlag = true;
                    }
                }
            }
            catch (Exception) { }
            return blnStatusFlag;
        }

        /// <summary>Counts this instance.</summary>
        /// <returns>Count of Spelling Words.</returns>
        public int Count() {
            return this.SpellingWords.Length;
        }

        /// <summary>Clear Spelling Words, empties the SpellingWords list.</summary>
        public void Clear() {
            this.SpellingWords = new string[] { };
        }

        /// <summary>Returns a copy of the SpellingWords Vector.</summary>
        /// <returns>Returns a copy of the SpellingWords Vector (List).</returns>
        [System.Runtime.InteropServices.ComVisible(false)]
        public string[] ToSpellingWordVector() {
            Type objectType = this.SpellingWords.GetType().GetElementType();
            Array objCustomWordsVectorArray = Array.CreateInstance(objectType, this.SpellingWords.Length);
            Array.Copy(this.SpellingWords, objCustomWordsVectorArray, this.SpellingWords.Length);
            return (string[])objCustomWordsVectorArray;
        }

        /// <summary>Spelling Word at index.</summary>
        /// <param name="index">An index param argument is an Integer (32 bit signed) for the upper bounded array index, of the Spelling Word to return.</param>
        /// <returns>This is a method for returning a Spelling Word for a given index.</returns>
        public string getSpellingWordAt(int index) {
            if (index >= this.SpellingWords.GetLowerBound(0) && index <= this.SpellingWords.GetUpperBound(0)) {
                return this.SpellingWords[index];
            }
            else {
                return null;
            }
        }

        #endregion

        #region Public IEnumerable Support Methods

        /// <summary>An ienumerator getter.</summary>
        /// <returns>System.Collections.IEnumerator.</returns>
        [System.Runtime.InteropServices.ComVisible(false)]
        public System.Collections.IEnumerator GetEnumerator() {
            return this.SpellingWords.GetEnumerator();
        }

        /// <summary>The Reset method.</summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public void Reset() {
            ItemIndexer = -1;
        }

        /// <summary>A method to move next, the item indexer.</summary>
        /// <returns>Returns true, if more items are in scope, or false, if finished.</returns>
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool MoveNext() {
            // The same reset-at-end rule as the other collections applies, so Current at -1
            // throws.
            if (ItemIndexer < this.SpellingWords.Length - 1) {
                ItemIndexer = ItemIndexer + 1;
                return true;
            }
            else {
                Reset();
                return false;
            }
        }

        /// <summary>The property, which gets the current item at the item indexer property.</summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public Object Current {
            get {
                return this.SpellingWords[ItemIndexer];
            }
        }
        #endregion

        #region Readonly Constants Variable Storage With Singleton 

        /// <summary>This readonly constant which denotes the maximum length of a OCR User Dictionary section name as only being held to 15 characters.</summary>
        private static readonly int MAX_LENGTH_SECTION_NAME = 15;

        #endregion
    }
}
