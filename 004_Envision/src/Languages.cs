using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections;

namespace Envision
{
	/// <summary>
	/// Summary description for Language.
	/// </summary>
	[ComVisible(true),Guid("2aa72d70-f8b0-11db-8314-0800200c9a66"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class Languages :IEnumerable, IEnumerator
	{
		private Language[] m_objLanguageArray;
		private int m_indexer;
		private string m_strUserDictionaryPath;
		private OCREnum.SpellingCorrectionLanguage m_eSpellingCorrectionLanguage;

		/// <summary>
		/// Constructor
		/// </summary>
		public Languages():this(new Language[0]){}


		/// <summary>
		/// Constructor w/ overloads
		/// </summary>
		/// <param name="objLanguageArray">Array of languages</param>
		public Languages(Language[] objLanguageArray){initializeObject(objLanguageArray);}
	
	
		/// <summary>
		/// The array passed in is stored; an empty array gives only English, enabled.
		/// </summary>
		private void initializeObject(Language[] objLanguageArray)
		{
			// An empty path fails File.Exists, so the stored value stays null here.
			this.UserDictionaryPath=string.Empty;
			this.LanguageCollectionArray=objLanguageArray;
			this.SpellCheckLanguage=OCREnum.SpellingCorrectionLanguage.Automatic;
			if(LanguageCollectionArray.Length==0)
			{
				Clear();
				Add(OCREnum.RecognitionLanguage.English,true);
			}
			Indexer=-1;
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~Languages(){LanguageCollectionArray=null;}



		/// <summary>
		/// Set which language to be used in spellcheck 
		/// </summary>
		public OCREnum.SpellingCorrectionLanguage SpellCheckLanguage{get{return m_eSpellingCorrectionLanguage;}set{m_eSpellingCorrectionLanguage=value;}}



		/// <summary>
		/// Path to user dictionary
		/// Set the path to load user dictionary first
		/// </summary>
		public string UserDictionaryPath{get{return m_strUserDictionaryPath;} set{try{if(File.Exists(value)){m_strUserDictionaryPath=value;}}catch(Exception){}}}
		


		/// <summary>
		/// Indexer
		/// </summary>
		private int Indexer{get{return m_indexer;} set{m_indexer=value;}}


		/// <summary>
		/// Array of Language classes
		/// </summary>
		private Language[] LanguageCollectionArray{get{if(m_objLanguageArray!=null){return m_objLanguageArray;} else{m_objLanguageArray=new Language[0]; return m_objLanguageArray;}} set{if(value!=null){m_objLanguageArray=value;}}}

		/// <summary>
		/// Adds language to container
		/// </summary>
		/// <param name="objLanguage">Language class to be added</param>
		/// <returns>Index of Language class added.</returns>
		public int AddLanguageObject(Language objLanguage)
		{		
			int retVal=-1; 
			// Null and duplicate languages are rejected with -1; duplicates are found through
			// Language.Equals.
			if(objLanguage!=null && !CheckForDuplicateLanguages(objLanguage))
			{
				int startCount=LanguageCollectionArray.Length;
				// The Int32.MaxValue check stops the length + 1 from overflowing.
				if(startCount<Int32.MaxValue && objLanguage!=null)
				{
					int newCount=startCount+1;
					Type arrElementType=LanguageCollectionArray.GetType().GetElementType(); 
					System.Array objArr=System.Array.CreateInstance(arrElementType,newCount);
					// Always equals startCount; 2 languages grow to 3 with the new one at index 2.
					int minArrayIndex=System.Math.Min(startCount,newCount);
					if(minArrayIndex>0)
					{ 
						System.Array.Copy(LanguageCollectionArray,objArr,minArrayIndex);
						LanguageCollectionArray=(Language[])objArr; 
						retVal=LanguageCollectionArray.GetUpperBound(0); 
						LanguageCollectionArray[retVal]=objLanguage; 
					}
					else
					{ 
						LanguageCollectionArray=(Language[])objArr; 
						retVal=LanguageCollectionArray.GetUpperBound(0); 
						LanguageCollectionArray[retVal]=objLanguage; 
					}
				}
			}
			return retVal;
		}


		/// <summary>
		/// Check to see if language already exists in collection
		/// </summary>
		/// <param name="objLang">Language to look for</param>
		/// <returns>true if the language is already in the collection</returns>
		public bool CheckForDuplicateLanguages(Language objLang)
		{
			bool retVal=false;
			Language objL=null;
			for(int i=0;i<LanguageCollectionArray.Length;i++)
			{
				objL=(Language)this.LanguageCollectionArray[i];
				// Throws if any slot holds null.
				if(objL.Equals(objLang))
				{
					retVal=true; break;
				}
			}
			return retVal;
		}


		/// <summary>
		/// Adds language to container
		/// </summary>
		/// <param name="blnEnabled">If language should be used</param>
		/// <param name="eOCRLanguage">Language Enum</param>
		/// <returns>The object added</returns>
		public Language Add(OCREnum.RecognitionLanguage eOCRLanguage, bool blnEnabled)
		{		
			Language retVal=new Language(blnEnabled, eOCRLanguage);
			int index=AddLanguageObject(retVal);
			// A rejected duplicate returns null to the caller.
			if(index==-1){retVal=null;}
			return retVal;
		}



		/// <summary>
		/// Obtain the index of a specified container using Language
		/// </summary>
		/// <param name="obj">Item to be located either Enum or Language Description:
		///			If an is short or int the value should be the Enum else if the object is a string the value should be the Language Description </param>
		/// <returns>Index of the location of the object</returns>
		public int IndexOf(object obj)
		{
			// A string matches the enum description, a short or int matches the enum value, and a
			// Language matches ObjectID plus Equals; any other type gives -1.
			int retVal=-1;
			if(obj!=null)
			{
				if( obj is string)//Index by string
				{
					for(int i=0;i<LanguageCollectionArray.Length;i++)
					{
						if(OCRUtil.GetInstance.GetDescription((Enum)((Language)LanguageCollectionArray[i]).RecognitionLanguage).Equals((string)obj)){retVal=i;break;}
					}
				}
				else if(obj is Int16)//Index by short
				{
					for(int i=0;i<LanguageCollectionArray.Length;i++)
					{
						if((short)((Language)LanguageCollectionArray[i]).RecognitionLanguage==(short)obj){retVal=i;break;}
					}
				}
				else if(obj is int)//Index by int
				{
					for(int i=0;i<LanguageCollectionArray.Length;i++)
					{
						// The enum is cast to short before the comparison with the int.
						if((short)((Language)LanguageCollectionArray[i]).RecognitionLanguage==(int)obj){retVal=i;break;}
					}
				}
				else if(obj is Language)
				{
					Language objLang=(Language)obj;
					for(int i=0;i<LanguageCollectionArray.Length;i++)
					{
						if(objLang.ObjectID.Equals(((Language)LanguageCollectionArray[i]).ObjectID) && objLang.Equals((Language)LanguageCollectionArray[i])){retVal=i;break;}
					}
				}

			}
			return retVal;
		}

		/// <summary>
		/// Removes a Language at a given index
		/// </summary>
		/// <param name="intIndex">The index at which the language will be removed</param>
		/// <returns>true=object was removed; false=object was unable to be remoced</returns>
		public bool Remove(int intIndex)
		{
			bool retVal=false; 
			try
			{
				if(LanguageCollectionArray.Length>0 && intIndex>=0 && intIndex<=LanguageCollectionArray.Length-1)
				{
					int newlength=LanguageCollectionArray.Length-1; 
					// Removing the last remaining language goes through Clear.
					if(newlength>0) 
					{
						Type arrElementType=LanguageCollectionArray.GetType().GetElementType(); 
						System.Array newArr=System.Array.CreateInstance(arrElementType,newlength);
						// Copies the items before the index, then moves each later item down one
						// place.
						System.Array.Copy(LanguageCollectionArray,0,newArr,0,intIndex);
						if(intIndex<LanguageCollectionArray.Length-1)
						{
							for(int i=intIndex+1;i<LanguageCollectionArray.Length;i++)
							{
								System.Array.Copy(LanguageCollectionArray,i,newArr,i-1,1);
							}
						}
						LanguageCollectionArray=(Language[])newArr;
						retVal=true;
						arrElementType=null; 
					}
					else{Clear();retVal=true;}
				}
			}catch(Exception){}
			return retVal;
		}

		/// <summary>
		/// Returns the number of objects in the collection
		/// </summary>
		/// <returns>number of objects in the collection</returns>
		public int Count{get{return LanguageCollectionArray.Length;}}

		/// <summary>
		/// Clears the collection
		/// </summary>
		public void Clear()
		{
			LanguageCollectionArray=new Language[0];
		}


		/// <summary>
		/// Is Dictionary available for language
		/// </summary>
		/// <param name="eOCRLanguage">Language</param>
		/// <returns></returns>
        public bool IsDictionaryAvailable(OCREnum.RecognitionLanguage eOCRLanguage)
		{
			bool retVal=false;
			switch (eOCRLanguage )
			{
					// Only the languages listed here report a dictionary; every other value
					// returns false.
					case OCREnum.RecognitionLanguage.English:retVal=true; break;
					case OCREnum.RecognitionLanguage.German:retVal=true; break;
					case OCREnum.RecognitionLanguage.French:retVal=true; break;
					case OCREnum.RecognitionLanguage.Dutch:retVal=true;break;
					case OCREnum.RecognitionLanguage.Norwegian:retVal=true; break;
					case OCREnum.RecognitionLanguage.Swedish:retVal=true; break;
					case OCREnum.RecognitionLanguage.Finnish:retVal=true; break;
        			case OCREnum.RecognitionLanguage.Danish:retVal=true; break;
					case OCREnum.RecognitionLanguage.Portuguese:retVal=true;break;
					case OCREnum.RecognitionLanguage.Spanish:retVal=true; break;
					case OCREnum.RecognitionLanguage.Catalan:retVal=true; break;
					case OCREnum.RecognitionLanguage.Italian:retVal=true; break;
					case OCREnum.RecognitionLanguage.Greek:retVal=true; break;
        			case OCREnum.RecognitionLanguage.Polish:retVal=true; break;
					case OCREnum.RecognitionLanguage.Czech:retVal=true; break;
					case OCREnum.RecognitionLanguage.Hungarian:retVal=true;break;
					case OCREnum.RecognitionLanguage.Slovenian:retVal=true;break;
					default:retVal=false;break; 
			}
			return retVal;
		}

		/// <summary>
		/// Converts the collection to an array
		/// </summary>
		/// <returns>Array containing elements</returns>
		[ComVisible(false)]
        public Language[] ToArray()
		{
			// Returns a copy, so the caller cannot change the internal array.
			Type arrElementType=LanguageCollectionArray.GetType().GetElementType();
			System.Array newArr=System.Array.CreateInstance(arrElementType,LanguageCollectionArray.Length);
			System.Array.Copy(LanguageCollectionArray,newArr,LanguageCollectionArray.Length); 
			return (Language[])newArr;
		}

		/// <summary>
		/// Item Retrieves a Language object from the collection
		/// </summary>
		/// <returns>Language object at index else a null object</returns>
		public Language Item(int index)
		{
			if( index>=LanguageCollectionArray.GetLowerBound(0) && index<=LanguageCollectionArray.GetUpperBound(0)) 
			{
				return LanguageCollectionArray[index];
			}
			else 
			{
				return null; 
			}
		}

		/// <summary>
		/// Gets an enumerator
		/// </summary>
		/// <returns>Enumerator</returns>
		[ComVisible(false)]
        public System.Collections.IEnumerator GetEnumerator()
		{
			// A fresh enumerator over the array, so every loop keeps its own position.
			return LanguageCollectionArray.GetEnumerator();
		}

		/// <summary>
		/// Resets the indexer
		/// </summary>
        [ComVisible(false)]
        public void Reset()
		{
			this.Indexer=-1;
		}

		/// <summary>
		/// Returns whether an element is in the collection
		/// </summary>
        [ComVisible(false)]
        public bool MoveNext()
		{
			// Resets when the end is reached, so the next loop starts from the beginning.
			if(this.Indexer<this.LanguageCollectionArray.Length-1){Indexer++;return true;}
			else{Reset();return false;}
		}

		/// <summary>
		/// Get current indexer
		/// </summary>
		/// <returns>Object at indexer</returns>
        [ComVisible(false)]
        public object Current{get{return LanguageCollectionArray[Indexer];}}

	}
}
