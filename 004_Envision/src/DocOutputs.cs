using System;
using System.Collections;
using System.IO;

namespace Envision
{
    /// <summary>
    /// The DocOutputs class partially implements a dynamic collection data structure class,
    /// of DocOutput objects, along with supporting collection method operation technologies.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.Guid("4a4823d4-f7fa-11db-8314-0800200c9a66")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class DocOutputs : IEnumerable, IEnumerator
    {
        /// <summary>Document Output Type Array</summary>
        private DocOutput[] m_objDocumentArray;

        /// <summary>Internal Indexer Member</summary>
        private int m_indexer;

        /// <summary>
        /// The default instance constructor.
        /// It passes an empty array argument param.
        /// </summary>
        public DocOutputs() : this(new DocOutput[] { })
        {
        }

        /// <summary>
        /// The DocOutputs(objDocumentArray) class constructor, which is
        /// the object parameterized constructor, with param (required) and the default 
        /// constructor calls this constructor.
        /// </summary>
        /// <param name="objDocumentArray">An objDocumentArray represents a Document type array.</param>
        public DocOutputs(DocOutput[] objDocumentArray)
        {
            // Unlike the other collections, this setter accepts null, and the getter turns a null
            // field into an empty array.
            this.defineDocOutputCollection = objDocumentArray;
            this.defineIndexer = -1;
        }

        /// <summary>
        /// The object finalizer destructor.
        /// </summary>
        ~DocOutputs()
        {
            this.defineDocOutputCollection = null;
        }

        /// <summary>
        /// This defineIndexer property is used by the methods of the IEnumerable
        /// interface, to support the other support methods of the IEnumerable support.
        /// </summary>
        /// <value>An int32 value.</value>
        private int defineIndexer
        {
            get
            {
                return this.m_indexer;
            }
            set
            {
                this.m_indexer = value;
            }
        }

        /// <summary>
        /// This defineDocOutputCollection property controls the instance
        /// member declaration of the collection Document Type Array data type object 
        /// instance, including its setter/getter property accessor methods.
        /// </summary>
        /// <value>A Document Type Array object.</value>
        private DocOutput[] defineDocOutputCollection
        {
            get
            {
                if (this.m_objDocumentArray != null)
                {
                    return this.m_objDocumentArray;
                }
                else
                {
                    this.m_objDocumentArray = new DocOutput[] { };
                    return this.m_objDocumentArray;
                }
            }
            set
            {
                this.m_objDocumentArray = value;
            }
        }

        /// <summary>
        /// The following method is the collection Add method. It creates the Document Output at the path and at the file format given,
        /// and will return that Document Output to the caller, after having its stored in the DocOutputs collection.
        /// </summary>
        public DocOutput AddDocOutput(OCREnum.OutputType enumValue, String strFilePath) {
            // Returns null when the parent folder is missing, the path is invalid, or adding
            // fails.
            DocOutput objDocumentOutput = null;
            try
            {
                // Only the parent directory must exist; the output file itself does not need to
                // exist yet.
                DirectoryInfo objDir = Directory.GetParent(strFilePath);
                if (objDir.Exists) {
                    objDocumentOutput = new DocOutput(strFilePath, enumValue);
                    int intIndex = this.AddDocOutputObject(objDocumentOutput);
                    if (intIndex == -1) {
                        objDocumentOutput = null;
                    }
                }
            }
            catch (System.Exception) { }
            return objDocumentOutput;
        }

        /// <summary>
        /// The AddDocOutputObject method takes a source document, and adds its to the collection.
        /// </summary>
        public int AddDocOutputObject(DocOutput objDocument)
        {
            int intArrayIndex = -1;
            // Each add copies the whole array into one a slot longer, and the new item's index is
            // the old length.
            var intUpperBound = this.defineDocOutputCollection.Length;
            var intNewUpperBound = intUpperBound + 1;
            Type objectType = this.defineDocOutputCollection.GetType().GetElementType();
            Array newColDocumentArray = Array.CreateInstance(objectType, intNewUpperBound);
            int minBound = Math.Min(intUpperBound, intNewUpperBound);
            if (minBound > 0)
            {
                Array.Copy(this.defineDocOutputCollection, newColDocumentArray, minBound);
                this.defineDocOutputCollection = (DocOutput[])newColDocumentArray;
                intArrayIndex = this.defineDocOutputCollection.GetUpperBound(0);
                this.defineDocOutputCollection[intArrayIndex] = objDocument;
            }
            else
            {
                this.defineDocOutputCollection = (DocOutput[])newColDocumentArray;
                intArrayIndex = this.defineDocOutputCollection.GetUpperBound(0);
                this.defineDocOutputCollection[intArrayIndex] = objDocument;
            }
            return intArrayIndex;
        }


        /// <summary>
        /// The RemoveDocOutputObject method takes a source document and removes it from the collection.
        /// </summary>
        public bool RemoveDocOutputObject(DocOutput objDocument)
        {
            bool blnStatusFlag = false;
            try
            {
                // Matching is by GUID, so any DocOutput with the same GUID as the argument counts
                // as that item.
                blnStatusFlag = this.Remove(this.getDocOutputIndex(objDocument));
            }
            catch (System.Exception) { }
            return blnStatusFlag;
        }

        /// <summary>
        /// The Remove method takes a DocOutput index of which to remove from the collection.
        /// </summary>
        /// <param name="intIndex">An intIndex represents an Integer (10 number length) upper bounded array index.</param>
        /// <returns>A System.Boolean, as a state of successful or not completed action.</returns>
        /// <remarks>This is a Class Public method, and this method controls the removal of an element at the specified index.</remarks>
        public bool Remove(int intIndex)
        {
            bool blnStatusFlag = false;
            try
            {
                if ((this.defineDocOutputCollection.Length > 0) && (intIndex >= 0) && (intIndex <= this.defineDocOutputCollection.Length - 1))
                {
                    int intNewUpperBound = this.defineDocOutputCollection.Length - 1;
                    // Removing the last remaining item goes through Clear.
                    if (intNewUpperBound > 0)
                    {
                        Type objectType = this.defineDocOutputCollection.GetType().GetElementType();
                        Array newDocumentArray = Array.CreateInstance(objectType, intNewUpperBound);

                        // Items before the index are copied as a block, and later ones move down
                        // by one slot each.
                        Array.Copy(this.defineDocOutputCollection, 0, newDocumentArray, 0, intIndex);
                        if (intIndex < this.defineDocOutputCollection.Length - 1)
                        {
                            for (int intVectorIndex = intIndex + 1; intVectorIndex < this.defineDocOutputCollection.Length; intVectorIndex++)
                            {
                                Array.Copy(this.defineDocOutputCollection, intVectorIndex, newDocumentArray, intVectorIndex - 1, 1);
                            }
                        }
                        this.defineDocOutputCollection = (DocOutput[])newDocumentArray;
                        blnStatusFlag = true;
                        objectType = null;
                    }
                    else
                    {
                        this.Clear();
                        blnStatusFlag = true;
                    }
                }
            }
            catch (System.Exception) { }
            return blnStatusFlag;
        }

        /// <summary>
        /// The getDocOutputIndex() method retreives the upper bounded array index of a Document Output.
        /// </summary>
        public int getDocOutputIndex(DocOutput objDocument)
        {
            int intUpperBoundIndex = -1;
            try
            {
                if (objDocument != null)
                {
                    for (int intVectorIndex = 0; intVectorIndex < this.defineDocOutputCollection.Length; intVectorIndex++)
                    {
                        // A null entry in the array throws here, which is caught and gives -1.
                        if (this.defineDocOutputCollection[intVectorIndex].getObjectGUID.Equals(objDocument.getObjectGUID))
                        {
                            intUpperBoundIndex = intVectorIndex;
                            break;
                        }
                    }
                }
            }
            catch (Exception) { }
            return intUpperBoundIndex;
        }

        /// <summary>
        /// The Count() method, returns the length of the collection.
        /// </summary>
        /// <returns>An int32</returns>
        public int Count()
        {
            return this.defineDocOutputCollection.Length;
        }

        /// <summary>
        /// The Clear() method, creates a new empty Document Type List, and
        /// returns no value.
        /// </summary>
        public void Clear()
        {
            this.defineDocOutputCollection = new DocOutput[] { };
        }

        /// <summary>
        /// The ToDocOutputArray() method will duplicate and return the
        /// Document Type Array member to the method caller.
        /// </summary>
        /// <returns>A Document Type Array object.</returns>
        [System.Runtime.InteropServices.ComVisible(false)]
        public DocOutput[] ToDocOutputArray()
        {
            Type objectType = this.defineDocOutputCollection.GetType().GetElementType();
            System.Array objCustomWordsVectorArray = Array.CreateInstance(objectType, this.defineDocOutputCollection.Length);
            // The new array holds the same DocOutput references, so only the array itself is
            // separate.
            System.Array.Copy(this.defineDocOutputCollection, objCustomWordsVectorArray, this.defineDocOutputCollection.Length);
            return (DocOutput[])objCustomWordsVectorArray;
        }

        /// <summary>
        /// The getDocOutputAt method returns a DocOutput based on a cooresponding @Index.
        /// </summary>
        public DocOutput getDocOutputAt(int index)
        {
            if (index >= this.defineDocOutputCollection.GetLowerBound(0) && index <= this.defineDocOutputCollection.GetUpperBound(0))
            {
                return this.defineDocOutputCollection[index];
            }
            else
            {
                return null;
            }
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        public System.Collections.IEnumerator GetEnumerator()
        {
            // A fresh enumerator over the array, so every loop keeps its own position.
            return this.defineDocOutputCollection.GetEnumerator();
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        public void Reset()
        {
            this.defineIndexer = -1;
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        public bool MoveNext()
        {
            // At the end the index resets to -1, so the next loop starts at the first item again.
            if (this.defineIndexer < this.defineDocOutputCollection.Length - 1)
            {
                this.defineIndexer = this.defineIndexer + 1;
                return true;
            }
            else
            {
                this.Reset();
                return false;
            }
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        public Object Current
        {
            get
            {
                // Current before MoveNext, or after it returns false, reads index -1 and throws.
                return this.defineDocOutputCollection[this.defineIndexer];
            }
        }
    }
}
