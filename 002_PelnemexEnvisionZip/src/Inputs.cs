/*
 * Holds Input objects in a plain array that is replaced by a copy one slot longer on every add, so
 * Length is always the exact item count. Archive adds files through AddInputViaParamsReturnsInt32,
 * which only accepts paths that exist at that moment, and reads the items back with foreach. The
 * class also serves as its own enumerator through a separate cursor that is unrelated to the
 * enumerator foreach gets. No duplicate check is made, so the same path added twice is stored
 * twice.
 */
using System;
using System.Collections;
using System.IO;

namespace Pelnemex.EnvisionZip
{
    //Non Serializable
    //Non Reflectable
    /// <summary>
    /// Represents a strongly typed collection of Input objects.
    /// </summary>
    internal class Inputs : IEnumerable, IEnumerator
    {
        #region Fields

        /// <summary>
        /// Backing store, never resized in place: each add swaps in a new array, so a copy taken
        /// earlier with ToInputArray does not see later items.
        /// </summary>
        private Input[] inputArray;
        /// <summary>
        /// Cursor of this instance's own MoveNext and Current; foreach uses GetEnumerator instead.
        /// </summary>
        private int indexer;

        #endregion

        #region Inputs

        internal Inputs()
            : this(new Input[] { })
        {
        }

        internal Inputs(Input[] inputArray)
        {
            // A null argument becomes an empty collection.
            if (inputArray != null)
            {
                InputCollection = inputArray;
            }
            else
            {
                InputCollection = new Input[] { };
            }
            // Starts the cursor before the first item, so the first MoveNext lands on index 0.
            CurrentIndex = -1;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Used to get the current index of the indexer, when iterating.
        /// </summary>
        internal int CurrentIndex
        {
            get
            {
                return indexer;
            }
            set
            {
                // Values below -1 are ignored and the old cursor is kept, so the cursor stays in
                // the range -1 to the last index.
                if (value >= -1)
                {
                    indexer = value;
                }
            }
        }

        /// <summary>
        /// Used to get the internal collection of 
        /// Input objects.
        /// </summary>
        internal Input[] InputCollection
        {
            get
            {
                // Lazily replaces a null backing array with an empty one, so callers never see
                // null here.
                if (inputArray != null) return inputArray;
                inputArray = new Input[] { };
                return inputArray;
            }
            set
            {
                // Null is ignored, so the collection cannot be set to null from outside.
                if (value != null)
                {
                    inputArray = value;
                }
            }
        }

        #endregion

        #region Add

        internal int Add(Input inputObj)
        {
            int index = -1;
            int OldLength = 0;
            int NewLength = 0;

            try
            {
                if (InputCollection != null)
                {
                    OldLength = this.InputCollection.Length;
                    NewLength = OldLength + 1;

                    System.Type elemType = this.InputCollection.GetType().GetElementType();
                    System.Array NewArray = System.Array.CreateInstance(elemType, NewLength);
                    // NewLength is always OldLength + 1, so this is simply OldLength. For example,
                    // with 2 stored items a 3-slot array is made, 2 items are copied, and the new
                    // item goes at upper bound 2.
                    int CopyLength = Math.Min(OldLength, NewLength);
                    if (CopyLength > 0)
                    {
                        if (NewArray != null)
                        {
                            System.Array.Copy(this.InputCollection, NewArray, CopyLength);
                            InputCollection = (Input[])NewArray;
                            index = InputCollection.GetUpperBound(0);
                            InputCollection[index] = inputObj;
                        }
                    }
                    else
                    {
                        // Empty collection: the new 1-slot array takes the item at index 0.
                        if (NewArray != null)
                        {
                            InputCollection = (Input[])NewArray;
                            index = InputCollection.GetUpperBound(0);
                            InputCollection[index] = inputObj;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Gives the slot the item was stored in, or -1 if an exception stopped the add.
            return index;
        }

        internal int AddInputViaParamsReturnsInt32(string absolutePathOfInput)
        {
            int index = -1;
            try
            {
                // A missing file is rejected here, so -1 means either "not found" or "add failed".
                // Archive treats any value of 0 or more as success.
                if (File.Exists(absolutePathOfInput) == true)
                {
                    Input newdocumentArchive = new Input(absolutePathOfInput);
                    index = this.Add(newdocumentArchive);
                }
            }
            catch (Exception)
            {
            }
            return index;
        }

        /// <summary>
        /// Same as AddInputViaParamsReturnsInt32 but returns the stored item.
        /// </summary>
        internal Input AddInputViaParamsReturnsInput(string absolutePathOfInput)
        {
            int index = -1;
            try
            {
                if (File.Exists(absolutePathOfInput) == true)
                {
                    Input newinput = new Input(absolutePathOfInput);
                    index = this.Add(newinput);
                }
            }
            catch (Exception)
            {
            }
            // On failure index stays -1, which is below the lower bound, so GetInputAt returns
            // null.
            return GetInputAt(index);
        }

        #endregion

        #region Length

        internal int Length
        {
            get
            {
                return this.InputCollection.Length;
            }
        }

        #endregion

        #region Clear

        internal void Clear()
        {
            this.Reset();
            // Both the cursor and the items are discarded; stored Input objects are not otherwise
            // touched.
            InputCollection = new Input[] { };
        }

        #endregion

        #region ToInputArray

        internal Input[] ToInputArray()
        {
            // Returns a new array holding the same Input references, or null if the copy throws.
            Input[] inputArray = null;
            try
{
                System.Type elemType = InputCollection.GetType().GetElementType();
                System.Array ListArray = System.Array.CreateInstance(elemType, InputCollection.Length);
                System.Array.Copy(InputCollection, ListArray, InputCollection.Length);
                inputArray = (Input[])ListArray;
            }
            catch (Exception)
            {
            }
            return inputArray;
        }

        #endregion

        #region GetAt

        internal Input GetInputAt(int index)
        {
            Input input = null;

            try
            {
                // Any index outside 0..upper bound, including -1, yields null instead of throwing.
                if (InputCollection != null && index >= InputCollection.GetLowerBound(0) &&
                    index <= InputCollection.GetUpperBound(0))
                {
                    input = InputCollection[index];
                }
            }
            catch (Exception)
            {
            }

            return input;
        }

        #endregion

        #region Implmenting IEnumerable & IEnumerator to iterate over internal collection of Objects

        // Implementation for the GetEnumerator method.
        public IEnumerator GetEnumerator()
        {
            // A fresh enumerator over the array, so every foreach keeps its own position.
            return InputCollection.GetEnumerator();
        }

        // Implement the IEnumerator interface:

        /// <summary>
        /// Rest the indexer
        /// This tells the iterator to start from the beginning of the array
        /// </summary>
        public void Reset()
        {
            CurrentIndex = -1;
        }

        /// <summary>
        /// Iterates the collection by one index.
        /// Returns false if we are already the max length of the array
        /// Returns true if more iterations can occur.
        /// </summary>
        public bool MoveNext()
        {
            // Advances while the cursor is below the last index. With 2 items: -1 to 0 returns
            // true, 0 to 1 returns true, then 1 resets to -1 and returns false.
            if (CurrentIndex < (InputCollection.Length - 1))
            {
                CurrentIndex = CurrentIndex + 1;
                return true;
            }
            else
            {
                // Resetting on exhaustion lets the next MoveNext start over from index 0 without
                // an explicit Reset call.
                Reset();
                return false;
            }
        }

        /// <summary>
        /// Returns the Current element which is a Input object
        /// </summary>
        public object Current
        {
            get
            {
                // Indexes the array directly with the cursor, so read it only after MoveNext has
                // returned true; at -1 the array access throws.
                return InputCollection[CurrentIndex];
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// These overrides keep object's behaviour, so equality and hashing are by reference, not
        /// by contents.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override string ToString()
        {
            return base.ToString();
        }

        #endregion
    }
}
