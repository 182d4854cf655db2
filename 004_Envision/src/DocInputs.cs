using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.IO;

namespace Envision
{
	/// <summary>
	/// Container for DocInput class
	/// </summary>
	[ComVisible(true),Guid("2e37800e-f7fa-11db-8314-0800200c9a66"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class DocInputs :IEnumerable, IEnumerator
	{
		/// <summary>
		/// The array is replaced on every add or remove, so its length always equals the item
		/// count.
		/// </summary>
		private DocInput[] m_objDocumentArray; 
		/// <summary>
		/// Enumeration cursor; -1 means before the first item.
		/// </summary>
		private int m_indexer;

		/// <summary>
		/// Constructor
		/// </summary>
		public DocInputs():this(new DocInput[0]){}

		/// <summary>
		/// Constuctor w/ overloads
		/// </summary>
		/// <param name="objDocumentArray">Collection of DocInput class</param>
		public DocInputs(DocInput[] objDocumentArray){ defineDocInputCollection=objDocumentArray; defineIndexer=-1; }

		/// <summary>
		/// Destructor
		/// </summary>
		~DocInputs(){defineDocInputCollection=null; }


		/// <summary>
		/// Indexer
		/// </summary>
		private int defineIndexer
		{	get{return m_indexer;} 
			// Cursor of this instance's own MoveNext and Current; foreach uses GetEnumerator.
			set{m_indexer=value;}
		}


		/// <summary>
		/// Array of DocInput classes
		/// </summary>
		private DocInput[] defineDocInputCollection
		{
			// A null array is replaced with an empty one, so callers can always read Length.
			get{if(m_objDocumentArray!=null){return m_objDocumentArray;} else{m_objDocumentArray=new DocInput[0]; return m_objDocumentArray;}}
			set{m_objDocumentArray=value;}
		}

		/// <summary>
		/// Adds a new DocuInput obj to collection
		/// </summary>
		/// <param name="strFilePath">File path to the document</param>
		/// <returns>The DocInput class added. null if the file does not exist or the collection does not extend.</returns>
		public DocInput AddDocInput(string strFilePath, string strPDFPassword, string strOriginalFilePath)
		{
			DocInput objDocument=null;
			try
			{
				// Missing files are not added and the method returns null; any exception also ends
				// in null.
				if(File.Exists(strFilePath))
				{
					objDocument=new DocInput(strFilePath, strPDFPassword, strOriginalFilePath);
					int index=this.AddDocInputObject(objDocument);
					// -1 from AddDocInputObject means the item was not stored, so null is returned
					// instead.
					if(index==-1){objDocument=null;}
				}
			}catch(Exception){}
			return objDocument;
		}

		/// <summary>
		/// Adds a new DocuInput obj to collection
		/// </summary>
		/// <param name="objDocument">File parameters Document</param>
		/// <returns>Index of DocInput class added. -1 if collection does not extend.</returns>
		public int AddDocInputObject(DocInput objDocument)
		{
			int retVal=-1; //current assumption nothing changed
			// Grows the array by one and copies the old items, e.g. 3 items become a new array of
			// 4 with the item at index 3.
			int startCount=defineDocInputCollection.Length;
			int newCount=startCount+1;
			Type arrElementType=defineDocInputCollection.GetType().GetElementType(); 
			System.Array objArr=System.Array.CreateInstance(arrElementType,newCount);
			// Always equals startCount, because newCount is one larger.
			int minArrayIndex=System.Math.Min(startCount,newCount);
			if(minArrayIndex>0) //copy objects to resized array
			{ 
				System.Array.Copy((Array)defineDocInputCollection,objArr,minArrayIndex);
				defineDocInputCollection=(DocInput[])objArr; 
				retVal=defineDocInputCollection.GetUpperBound(0); 
				defineDocInputCollection[retVal]=objDocument; 
			}
			else//array size is at 0 create an addional spot
			{ 
				defineDocInputCollection=(DocInput[])objArr; 
				retVal=defineDocInputCollection.GetUpperBound(0); 
				defineDocInputCollection[retVal]=objDocument; 
			}
			return retVal;
		}

		/// <summary>
		/// Removes DocInput object from collection
		/// </summary>
		/// <param name="objDocument">DocInput class</param>
		/// <returns>true=Removed, false=Failed</returns>
		public bool RemoveDocInputObject(DocInput objDocument)
		{
			bool removed=false;
			try
			{
				// A document not found gives index -1, which Remove rejects, so false is returned.
				removed=Remove(this.GetDocInputIndex(objDocument));		
			}catch(Exception)
			{
			}
			return removed;			
		}

		/// <summary>
		/// Removes DocInput object from collection
		/// </summary>
		/// <param name="intIndex">Index of class to be removed</param>
		/// <returns>true=Success, false=Failed</returns>
		public bool Remove(int intIndex)
		{
			bool retVal=false; //work on assumption the call failed
			try
			{//make sure not working on an empty collection
				// Out-of-range indexes, including on an empty collection, leave the array
				// unchanged and return false.
				if(defineDocInputCollection.Length>0 && intIndex>=0 && intIndex<=defineDocInputCollection.Length-1)
				{
					int newlength=defineDocInputCollection.Length-1; 
					// Removing the last remaining item goes through Clear.
					if(newlength>0) 
					{
						Type arrElementType=defineDocInputCollection.GetType().GetElementType(); 
						System.Array newArr=System.Array.CreateInstance(arrElementType,newlength);
						// Copies the items before the index, then shifts the later ones down one
						// slot, e.g. removing index 1 of 4 keeps 0, 2 and 3.
						System.Array.Copy((Array)defineDocInputCollection,0,newArr,0,intIndex); //grab old array up to index
						if(intIndex<defineDocInputCollection.Length-1) //greater than index haven't removed all
						{
							for(int i=intIndex+1;i<defineDocInputCollection.Length;i++) //grab remainder of array
							{
								System.Array.Copy((Array)defineDocInputCollection,i,newArr,i-1,1);
							}
						}
						defineDocInputCollection=(DocInput[])newArr;
						retVal=true;
						arrElementType=null; 
					}
					else{Clear();retVal=true;}
				}
			}catch(Exception)
			{
			}
			return retVal;
		}

		/// <summary>
		/// Gets the object index
		/// </summary>
		/// <param name="objDocument">requested doc input object</param>
		/// <returns>Index number</returns>
		public int GetDocInputIndex(DocInput objDocument)
		{
			int retVal=-1;
			try
			{
				if(objDocument!=null)
				{
					for(int i=0;i<defineDocInputCollection.Length;i++)
					{
						// Matches by the per-instance GUID, so two inputs with the same path are
						// still different items; a null slot throws and gives -1.
						if(defineDocInputCollection[i].getObjectGUID.Equals(objDocument.getObjectGUID)){retVal=i;break;}
					}
				}
			}catch(Exception){}
			return retVal;
		}

		/// <summary>
		/// Returns the number of objects in the collection
		/// </summary>
		/// <returns>number of objects in the collection</returns>
		public int Count()
		{
			return defineDocInputCollection.Length;
		}

		/// <summary>
		/// Clears the collection
		/// </summary>
		public void Clear()
		{
			defineDocInputCollection=new DocInput[0];
		}

		/// <summary>
		/// Converts the collection to an array
		/// </summary>
		/// <returns>Array containing elements</returns>
        [ComVisible(false)]
        public DocInput[] ToDocInputArray()
		{
			// Returns a copy, so changes to the returned array do not affect the collection.
			Type arrElementType=defineDocInputCollection.GetType().GetElementType();
			System.Array newArr=System.Array.CreateInstance(arrElementType,defineDocInputCollection.Length);
			System.Array.Copy((Array)defineDocInputCollection,newArr,defineDocInputCollection.Length); 
			return (DocInput[])newArr;
		}


		/// <summary>
		/// Item Retrieves a DocInput object from the collection
		/// </summary>
		/// <returns>DocInput object at index</returns>
		public DocInput GetDocInputAt(int index)
		{
			// Out-of-range indexes return null rather than throwing.
			if ( index>=defineDocInputCollection.GetLowerBound(0) && index<=defineDocInputCollection.GetUpperBound(0)) 
			{
				return defineDocInputCollection[index];
			}
			else{return null;}
		}


		/// <summary>
		/// Gets an enumerator
		/// </summary>
		/// <returns>Enumerator</returns>
        [ComVisible(false)]
        public IEnumerator GetEnumerator(){return defineDocInputCollection.GetEnumerator();}

		/// <summary>
		/// Resets the indexer
		/// </summary>
        [ComVisible(false)]
        public void Reset(){defineIndexer=-1;}

		/// <summary>
		/// Returns whether an element is in the collection
		/// </summary>
		[ComVisible(false)]
        public bool MoveNext()
		{
			// On reaching the end the cursor resets, so a new loop can start without calling
			// Reset.
			if(defineIndexer<defineDocInputCollection.Length-1){defineIndexer++;return true;}
			else{Reset();return false;}
		}

		/// <summary>
		/// Get current indexer
		/// </summary>
		/// <returns>Object at indexer</returns>
        [ComVisible(false)]
        public object Current{get{return defineDocInputCollection[defineIndexer];}}

	}

}
