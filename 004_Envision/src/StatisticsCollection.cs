/*
 * Keeps per-page Statistics objects in an array, which is replaced by a copy one slot longer on
 * every add, and derives document-level figures from them. GetDocumentStatistics folds all pages
 * into one Statistics, and IsDocumentOverErrorThreshold compares a ratio taken from a Statistics
 * with ErrorSettings.Threshold. StatisticsCollectionObject is the only access path to the array
 * and never yields null. Two enumeration styles coexist: GetEnumerator hands out the array's own
 * enumerator, while Reset, MoveNext and Current share one CurrentIndex on the instance.
 */
using System;
using System.Collections;

namespace Envision
{
    /// <summary>
    /// The StatisticsCollection class is an internal class, which wraps a Statistics (individual page statistics)
    /// arrays object, and is intern useful in the OCRJobCore implementation of a dynamic statistics collection of 
    /// Statistics (individual page statistics) objects,.
    /// </summary>
    internal class StatisticsCollection : IEnumerable, IEnumerator
    {
        #region Variable Declarations
        
        /// <summary>The Statistics (individual page statistics) collection of Statistics (individual page statistics) objects.</summary>
        private Statistics[] statisticsArray;
        
        /// <summary>The Statistics (individual page statistics) collection indexer support.</summary>
        private int indexer;
        
        #endregion

        #region Object Lifetime Support Methods
        
        /// <summary>
        /// The StatisticsCollection() class default constructor, which calls the parameterized constructor.
        /// </summary>
        internal StatisticsCollection() : this(new Statistics[] { }) { }

        /// <summary>
        /// The StatisticsCollection(inputStatisticsArray) class parameterized constructor.
        /// </summary>
        /// <param name="inputStatisticsArray">An inputStatisticsArray represents the Statistics (individual page statistics) class
        /// array as the collection of Statistics objects.</param>
        /// <preconditions>You must passs a valid Statistics (individual page statistics) class array as the collection 
        /// of Statistics objects.</preconditions>
        internal StatisticsCollection(Statistics[] inputStatisticsArray)
        {
            // The setter discards null, so a null argument leaves the field null, and the getter
            // then substitutes an empty array.
            StatisticsCollectionObject = inputStatisticsArray;
            // -1 means before the first element, so MoveNext must run before Current is read.
            CurrentIndex = -1;
        }

        #endregion

        #region Property Accessors

        /// <summary>
        /// This position is used only by this class's own Reset, MoveNext and Current, not by the
        /// enumerator from GetEnumerator.
        /// </summary>
        internal int CurrentIndex
        {
            set
            {
                indexer = value;
            }
            get
            {
                return indexer;
            }
        }

        /// <summary>
        /// Callers never see null: the getter replaces a missing array with an empty one and stores
        /// it, and the setter ignores null.
        /// </summary>
        internal Statistics[] StatisticsCollectionObject
        {
            set
            {
                if (value != null)
                {
                    statisticsArray = value;
                }
            }
            get
            {
                if (statisticsArray != null)
                {
                    return statisticsArray;
                }
                else
                {
                    statisticsArray = new Statistics[] { };
                    return statisticsArray;
                }
            }
        }

        #endregion

        #region Public Class Operations

        /// <summary>
        /// Appends by building a new array one longer, copying the old elements in and storing the
        /// item in the last slot, so every add copies all existing references. Example: with 3
        /// pages, a length-4 array is made, 3 elements are copied, the item goes to index 3, and 3
        /// is returned. A null item is stored as is.
        /// </summary>
        internal int Add(Statistics newStatistics)
        {
            int intArrayIndex = -1;
            int intUpperBound = (StatisticsCollectionObject.Length);
            int intNewUpperBound = intUpperBound + 1;
            Type objectType = StatisticsCollectionObject.GetType().GetElementType();
            Array newStatisticsArray = Array.CreateInstance(objectType, intNewUpperBound);

            // The new length is always old length plus one, so this is always the old length.
            int minBound = Math.Min(intUpperBound, intNewUpperBound);
            if (minBound > 0)
            {
                Array.Copy(StatisticsCollectionObject, newStatisticsArray, minBound);
                StatisticsCollectionObject = (Statistics[])newStatisticsArray;
                intArrayIndex = StatisticsCollectionObject.GetUpperBound(0);
                StatisticsCollectionObject[intArrayIndex] = newStatistics;
            }
            else
            {
                // The collection was empty, so nothing is copied and the item lands at index 0.
                StatisticsCollectionObject = (Statistics[])newStatisticsArray;
                intArrayIndex = StatisticsCollectionObject.GetUpperBound(0);
                StatisticsCollectionObject[intArrayIndex] = newStatistics;
            }

            return intArrayIndex;
        }

        /// <summary>
        /// The nine counts go to the Statistics constructor in the order received. The method
        /// returns the new index, or -1 if construction or Add throws.
        /// </summary>
        internal int AddStatisticsViaParamsReturnsInt32(int numberOfCharacters, int numberOfCharactersRejected, int numberOfImages,
                  int pageNumber, int pageProcessingTime, int numberOfTables, int numberOfWords, int numberOfWordsCorrected, int numberOfZones)
        {
            int arrayIndex = -1;
            try
            {
                Statistics newStatistics = new Statistics(numberOfCharacters, numberOfCharactersRejected, numberOfImages, pageNumber,
                                    pageProcessingTime, numberOfTables, numberOfWords, numberOfWordsCorrected, numberOfZones);
                arrayIndex = Add(newStatistics);
            }
            catch (Exception) { }
            return arrayIndex;
        }

        /// <summary>
        /// On failure arrayIndex stays -1, which is below the lower bound 0, so GetStatisticsAt
        /// returns null.
        /// </summary>
        internal Statistics AddStatisticsViaParamsReturnsStatistics(int numberOfCharacters, int numberOfCharactersRejected, int numberOfImages,
                        int pageNumber, int pageProcessingTime, int numberOfTables, int numberOfWords, int numberOfWordsCorrected, int numberOfZones)
        {
            int arrayIndex = -1;
            try
            {
                
                Statistics newStatistics = new Statistics(numberOfCharacters, numberOfCharactersRejected, numberOfImages, pageNumber,
                                    pageProcessingTime, numberOfTables, numberOfWords, numberOfWordsCorrected, numberOfZones);
                arrayIndex = Add(newStatistics);
            }
            catch (Exception) { }
            return GetStatisticsAt(arrayIndex);
        }

        internal int Length
        {
            get { return StatisticsCollectionObject.Length; }
        }

        internal void Clear()
        {
            // The position is reset first, so a following MoveNext starts at index 0 of the new
            // empty array and returns false.
            Reset();
            StatisticsCollectionObject = new Statistics[] { };
        }

        /// <summary>
        /// Returns false when either argument is null or anything throws.
        /// </summary>
        internal bool IsDocumentOverErrorThreshold(Statistics documentStats, ErrorSettings errorSettings)
        {
            bool bIsDocumentOverErrorThreshold = false;
            double dPercentageError = 0;
            try {
                if (errorSettings != null && documentStats != null) {
                    if (documentStats.NumberOfCharacters > 0) {
                        // The percentage is NumberOfWordsCorrected divided by NumberOfCharacters,
                        // times 100. Example: 5 and 200 give 2.5, which is over a threshold of 2
                        // but not over 2.5, since the test is strict.
                        dPercentageError = ((double)(documentStats.NumberOfWordsCorrected)
                            / (double)(documentStats.NumberOfCharacters)) * 100.0;
                    }
                    else {
                        // With no characters the percentage is 0, so the result is true only for a
                        // negative threshold.
                        dPercentageError = 0;
                    }
                    if (errorSettings.Threshold < dPercentageError) {
                        bIsDocumentOverErrorThreshold = true;
                    }
                }
            }
            catch (Exception) { }
            return bIsDocumentOverErrorThreshold;
        }

        internal Statistics GetDocumentStatistics()
        {
            Statistics docStats = null;
            try
            {
                // Page counters are added onto whatever values a new Statistics starts with. Null
                // pages are skipped. If a page throws, the partly summed object is still returned.
                docStats = new Statistics();
                for (int i = 0; i < StatisticsCollectionObject.Length; i++)
                {
                    if (StatisticsCollectionObject[i] != null)
                    {
                        docStats.CharNum += StatisticsCollectionObject[i].CharNum;
                        docStats.CharNumRejected += StatisticsCollectionObject[i].CharNumRejected;
                        docStats.ImageNum += StatisticsCollectionObject[i].ImageNum;
                        // Page is not summed: it keeps the highest page number seen, so pages 1, 2
                        // and 3 give 3.
                        if (StatisticsCollectionObject[i].Page > docStats.Page)
                        {
                            docStats.Page = StatisticsCollectionObject[i].Page;
                        }
                        docStats.ProcessTime += StatisticsCollectionObject[i].ProcessTime;
                        docStats.TableNum += StatisticsCollectionObject[i].TableNum;
                        docStats.WordNum += StatisticsCollectionObject[i].WordNum;
                        docStats.WordNumCorrected += StatisticsCollectionObject[i].WordNumCorrected;
                        docStats.ZoneNum += StatisticsCollectionObject[i].ZoneNum;
                    }
                }
            }
            catch (Exception) { }
            return docStats;
        }

        internal Statistics[] ToStatisticsArray()
        {
            Type objectType = StatisticsCollectionObject.GetType().GetElementType();
            // The copy is shallow: the returned array is separate, but its elements are the same
            // Statistics objects as in the collection.
            System.Array objStatisticsArray = Array.CreateInstance(objectType, StatisticsCollectionObject.Length);
            System.Array.Copy(StatisticsCollectionObject, objStatisticsArray, StatisticsCollectionObject.Length);
            return (Statistics[])objStatisticsArray;
        }

        internal Statistics GetStatisticsAt(int index)
        {
            // For an empty array the upper bound is -1, so every index, including -1 from a failed
            // add, returns null.
            if (index >= StatisticsCollectionObject.GetLowerBound(0) && index <= StatisticsCollectionObject.GetUpperBound(0))
            {
                return StatisticsCollectionObject[index];
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region Public IEnumerable Support Methods

        /// <summary>
        /// The enumerator is bound to the array that exists now; an Add during the loop replaces
        /// the array, and the loop keeps walking the old one.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // A fresh enumerator over the array, so every loop keeps its own position.
            return StatisticsCollectionObject.GetEnumerator();
        }

        public void Reset()
        {
            CurrentIndex = -1;
        }

        /// <summary>
        /// With 2 pages, the index goes from -1 to 0 (true) and from 0 to 1 (true); the third call
        /// resets it to -1 and returns false, so the next pass starts over.
        /// </summary>
        public bool MoveNext()
        {
            if (CurrentIndex < StatisticsCollectionObject.Length - 1)
            {
                CurrentIndex = CurrentIndex + 1;
                return true;
            }
            else
            {
                Reset();
                return false;
            }
        }

        public Object Current
        {
            get
            {
                // There is no bounds check: before the first MoveNext, or after it returns false,
                // the index is -1 and the array access throws IndexOutOfRangeException.
                return StatisticsCollectionObject[CurrentIndex];
            }
        }

        #endregion
        
        #region Standard Framework Overrides

        /// <summary>
        /// The StatisticsCollection.GetHashCode() standard hash code override, which returns the default hash code.
        /// </summary>
        /// <returns>An int.</returns>
        public override int GetHashCode()
        {
            // This is the object's default hash, tied to reference identity.
            return base.GetHashCode();
        }

        /// <summary>
        /// The StatisticsCollection.Equals() standard equality override, which uses the default equality comparison.
        /// </summary>
        /// <param name="obj">An obj represents an object type class to compare this instance to.</param>
        /// <returns>A boolean.</returns>
        public override bool Equals(object obj)
        {
            // Equality is reference equality, so two collections with the same pages are not
            // equal.
            return base.Equals(obj);
        }

        /// <summary>
        /// The StatisticsCollection.ToString() is the standard format method as an override for the classes object identification.
        /// </summary>
        /// <returns>A String as an instance of the StatisticsCollection object.</returns>
        public override string ToString()
        {
            // This returns the type's full name, not the page contents.
            return base.ToString();
        }
        
        #endregion
    }
}
