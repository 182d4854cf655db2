using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;

namespace Envision
{
	/// <summary>
	/// Array-backed zone list that is also an enumerator; foreach gets a fresh one.
	/// </summary>
	internal class Zones : System.Collections.IEnumerable
												, System.Collections.IEnumerator
	{
		#region Members

		private Zone[] zoneArray;
		// For enumeration
		private int indexer;

		/// <summary>
		/// Zero until set. The setters accept only values of zero or more.
		/// </summary>
		private int imageResolutionX = 0;
		private int imageResolutionY = 0;

		private static readonly String 
                                   NAME_FIELD	=	"ZoneName"
                                ,  PAGE_FIELD	=	"ZonePage"
                                ,  LEFT_FIELD	=	"ZoneLeft"
                                ,  TOP_FIELD	=	"ZoneTop"
                                ,  WIDTH_FIELD	=	"ZoneWidth"
                                ,  HEIGHT_FIELD	=	"ZoneHeight"
                                ,  TYPE_FIELD	=	"ZoneType"
                                ,  DATA_FIELD	=	"ZoneData";
		
    private static readonly string 
                                  OCRZONES_ELEMENT = "OCRZONES"
                                , OCRZONE_ELEMENT  = "OCRZONE";
		
    private static readonly string
                                  NAME_ATTRIBUTE   = "NAME"
                                , PAGE_ATTRIBUTE   = "PAGE"
                                , LEFT_ATTRIBUTE   = "LEFT"
                                , TOP_ATTRIBUTE    = "TOP"
                                , WIDTH_ATTRIBUTE  = "WIDTH"
                                , HEIGHT_ATTRIBUTE = "HEIGHT"
                                , TYPE_ATTRIBUTE   = "TYPE";

		#endregion	// Members

		internal Zones() : this( new Zone[0] )
		{
		}// Zones constructor

		internal Zones( Zone[] inputZoneArray )
		{
			this.ZoneCollectionObject = inputZoneArray;
			// Starts before the first element, so the first MoveNext moves to index 0.
			this.CurrentIndex         = -1;
		}// Zones constructor

		internal int ImageResolutionX
		{
			get { return this.imageResolutionX; }
			set { if (value >= 0) this.imageResolutionX = value; }
		}

		internal int ImageResolutionY
		{
			get { return this.imageResolutionY; }
			set { if (value >= 0) this.imageResolutionY = value; }
		}

		internal int CurrentIndex
		{
			get { return this.indexer; }
			set { this.indexer = value; }
		}// property

    /// <summary>
    /// Collection of zones defined by user.
    /// </summary>
    /// <value>Zone[] array.</value>
    internal Zone[] ZoneCollectionObject
    {
      get
      { 
        // Lazily replaces a null array with an empty one, so callers never receive null from this
        // getter.
        if ( this.zoneArray != null)
        {
          return this.zoneArray;
        }
        // else
        this.zoneArray = new Zone[0];
        return this.zoneArray;
      }
      set 
      {
        // A null assignment is ignored and the previous array is kept.
        if ( value != null )
        {
          this.zoneArray = value;
        }// if
      }
    }// property

    /// <summary>
    /// Wraps Add and turns any exception into a -1 result.
    /// </summary>
    internal int AddZone( Zone zone )
	{
		int zoneIndex = -1;
    
    try
    {
      zoneIndex = Add( zone );
    }
    catch( Exception )
    {
    }

		return zoneIndex;
	}// function AddZone

	/// <summary>
    /// Remove the element at the specified index of the Zone[] array.
    /// </summary>
    /// <param name="index">The index location of the element to remove.</param>
    /// <returns>true if removal was successful, otherwise false.</returns>
    public bool Remove(int index)
    {
	    bool flag = false;
	    try
	    {
		    // Returns false for an empty collection or an index outside 0..Length-1.
		    if (ZoneCollectionObject.Length == 0) return flag;
		    if (index < 0 || index > (ZoneCollectionObject.Length-1)) return flag;

		    // Example: removing index 1 from a 3-element array gives a 2-element array holding the
		    // old elements 0 and 2.
		    int length = (ZoneCollectionObject.Length)-1;
		    if( length > 0 )
		    { 
			    //- Get the type that the array contains
			    Type elementType = ZoneCollectionObject.GetType().GetElementType();  
			    //- Create a new Array instance
			    //- using the same element type.
			    Array newZone = Array.CreateInstance(elementType, length);
			    //- Copy the elements to index from the original array
			    //- to the new array.
			    Array.Copy(ZoneCollectionObject, 0, newZone, 0, index);
    			
			    //- Use the same method, used above. Only when the lower
			    //- index is reached in the previous loop, does the loop
			    //- start copying this new index to the newZone index
			    if( index < (ZoneCollectionObject.Length-1) )
			    {
				    for(int x = (index+1); x < ZoneCollectionObject.Length; x++)
				    {
					    // Moves each later element down one slot to close the gap left by the
					    // removed element.
					    Array.Copy(ZoneCollectionObject, x, newZone, x-1, 1);
				    }// for
			    }// if
			    ZoneCollectionObject = (Zone[])newZone;
			    flag = true;
			    //- Free off resources becuase the loop is over.
			    elementType = null;
		    }// if( length > 0 )
		    else
		    {	// Only had 1 zone in the collection, so just clear it.
			    Clear();
			    flag = true;
		    }
	    }
	    catch(Exception)
	    {
	    }
	    return flag;
    }

    /// <summary>
		/// Add a new zone to the collection of zones that are associated with a page.
		/// </summary>
		/// <param name="zone">Object of type Zone to add to collection of zones.</param>
		/// <returns>index of zone added on success, -1 on failure.</returns>
		private int Add( Zone zone )
		{
			// Every add allocates a new array one longer and copies the old one, so n adds cost
			// O(n squared) copying.
			int zoneIndex = -1;

			// Get and increment array size by 1.
			int oldSize = ZoneCollectionObject.Length;
			int newSize = oldSize + 1;

			Type               elementType = ZoneCollectionObject.GetType().GetElementType();

			// Create a new Array object using the same type.
			Array              newZone     = Array.CreateInstance( elementType, newSize );

			// Determine how elements to copy into new array.
			int                countToCopy = Math.Min( oldSize, newSize );

			// If countToCopy > zero than copy these elements.
			if ( countToCopy > 0 )
			{
				Array.Copy( ZoneCollectionObject, newZone, countToCopy );

				ZoneCollectionObject = (Zone[])newZone;
				// The new zone always goes in the last slot. Example: after 2 zones the index
				// returned is 2.
				zoneIndex = ZoneCollectionObject.GetUpperBound(0);
				ZoneCollectionObject[ zoneIndex ] = zone;
			}
			else
			{
				ZoneCollectionObject = (Zone[])newZone;
				zoneIndex = ZoneCollectionObject.GetUpperBound(0);
				ZoneCollectionObject[ zoneIndex ] = zone;
			}

			return zoneIndex;
		}// funtion Add

		/// <summary>
    /// Creates a Zone data file with the file name specified in the
    /// property Path placed in the ZoneDataSettings object.
    /// </summary>
    /// <param name="zoneDataSettings">Settings for path, format and encoding of the file.</param>
    internal void CreateZoneDataFile( ZoneDataSettings zoneDataSettings )
    {
      FileInfo fi               = null;
      string newLine            = "\r\n";
      string tab                = "\t";
      XmlWriterSettings xmlWriterSettings = null;
      TextWriter writer         = null;
      System.Text.StringBuilder sb = new System.Text.StringBuilder();

      try
	    {
		    #region Validate incoming data

        // Does nothing when there are no zones or no settings, and no file is created or deleted.
        if ( this.Length == 0 || zoneDataSettings == null )
        {
          return;
        }

        #region Create directory and make sure it exists

		    fi = new FileInfo( zoneDataSettings.Path );

		    // A path without a directory part can give a null DirectoryName; the exception that
		    // follows is swallowed by the outer catch.
		    if ( !Directory.Exists( fi.DirectoryName ) )
		    {
			    Directory.CreateDirectory ( fi.DirectoryName );
		    }
            
		    // Checks again after creation and gives up without writing if the directory still does
		    // not exist.
		    if ( !Directory.Exists( fi.DirectoryName ) )
		    {
			    return;
		    }
		    #endregion

		    if ( fi.Exists )
		    {
			    // Any existing file is deleted before the format is checked, so an unknown
			    // OutputFormat leaves no file at all.
			    fi.Delete();
		    }

		    #endregion

        // Any failure here, including a locked file or a null Zone element, is swallowed and the
        // method returns without signalling the error.
        switch ( zoneDataSettings.OutputFormat )
        {
          #region XML

          case OCREnum.ZoneOutputFormat.XML:
            {
              xmlWriterSettings                       = new XmlWriterSettings();
              xmlWriterSettings.CheckCharacters       = true;
              // CloseOutput is false, but the writer opens the file from a path here, so the using
              // block still disposes the file stream.
              xmlWriterSettings.CloseOutput           = false;
              xmlWriterSettings.ConformanceLevel      = ConformanceLevel.Document;

              switch ( zoneDataSettings.FileEncoding )
              {
                case OCREnum.TextFileEncoding.ASCII:
                  xmlWriterSettings.Encoding = System.Text.Encoding.ASCII;
                  break;
                case OCREnum.TextFileEncoding.BigEndianUnicode:
                  xmlWriterSettings.Encoding = System.Text.Encoding.BigEndianUnicode;
                  break;
                case OCREnum.TextFileEncoding.DefaultAnsiCodePage:
                  xmlWriterSettings.Encoding = System.Text.Encoding.Default;
                  break;
                case OCREnum.TextFileEncoding.UTF32:
                  xmlWriterSettings.Encoding = System.Text.Encoding.UTF32;
                  break;
                case OCREnum.TextFileEncoding.UTF7:
                  xmlWriterSettings.Encoding = System.Text.Encoding.UTF7;
                  break;
                case OCREnum.TextFileEncoding.UTF8:
                  xmlWriterSettings.Encoding = System.Text.Encoding.UTF8;
                  break;
                case OCREnum.TextFileEncoding.Unicode:
                  xmlWriterSettings.Encoding = System.Text.Encoding.Unicode;
                  break;
                // Unknown encodings fall back to ASCII, and in the XML branch non-ASCII characters
                // cannot be written in that encoding.
                default:
                  xmlWriterSettings.Encoding = System.Text.Encoding.ASCII;
                  break;
              }// switch

              xmlWriterSettings.Indent                = true;
              xmlWriterSettings.IndentChars           = tab;
              xmlWriterSettings.NewLineChars          = newLine;
              xmlWriterSettings.NewLineHandling       = NewLineHandling.Replace;
              xmlWriterSettings.NewLineOnAttributes   = false;
              xmlWriterSettings.OmitXmlDeclaration    = false;

              using ( XmlWriter xmlWriter = XmlWriter.Create( zoneDataSettings.Path, xmlWriterSettings ) )
              {
                #region Write XML file

                xmlWriter.WriteStartElement( OCRZONES_ELEMENT );

                foreach ( Zone zone in ZoneCollectionObject )
                {
				          // Only zones whose data was found are written. The root element is still
				          // written, so no zones qualifying gives an empty OCRZONES document.
				          if ( zone.ErrorStatus == OCREnum.ZoneErrorStatus.ZoneDataFound )
				          {
                    xmlWriter.WriteStartElement( OCRZONE_ELEMENT );
                    xmlWriter.WriteAttributeString( NAME_ATTRIBUTE,   zone.ZoneName );
                    xmlWriter.WriteAttributeString( PAGE_ATTRIBUTE,   Convert.ToString( zone.ZonePage    ) );
                    xmlWriter.WriteAttributeString( LEFT_ATTRIBUTE,   Convert.ToString( zone.ZoneLeft    ) );
                    xmlWriter.WriteAttributeString( TOP_ATTRIBUTE,    Convert.ToString( zone.ZoneTop     ) );
                    xmlWriter.WriteAttributeString( WIDTH_ATTRIBUTE,  Convert.ToString( zone.ZoneWidth   ) );
                    xmlWriter.WriteAttributeString( HEIGHT_ATTRIBUTE, Convert.ToString( zone.ZoneHeight  ) );
                    xmlWriter.WriteAttributeString( TYPE_ATTRIBUTE,   OCRUtil.GetInstance.GetDescription( zone.ZoneFillingMethod ) );
                    // The zone data becomes the element text, and the writer escapes it as XML.
                    xmlWriter.WriteValue( zone.ZoneData );
                    xmlWriter.WriteEndElement();
				          }// if
                }// foreach

                xmlWriter.WriteEndElement();
                xmlWriter.Flush();
                #endregion
              }// using
            }
            break;

          #endregion

          #region CSV

          case OCREnum.ZoneOutputFormat.CSV:
            {
              switch ( zoneDataSettings.FileEncoding )
              {
                case OCREnum.TextFileEncoding.ASCII:
                  // The false argument overwrites rather than appends, although the file was
                  // already deleted above.
                  writer = new StreamWriter( zoneDataSettings.Path, false, System.Text.Encoding.ASCII );
                  break;
                case OCREnum.TextFileEncoding.BigEndianUnicode:
                  writer = new StreamWriter( zoneDataSettings.Path, false, System.Text.Encoding.BigEndianUnicode );
                  break;
                case OCREnum.TextFileEncoding.DefaultAnsiCodePage:
                  writer = new StreamWriter( zoneDataSettings.Path, false, System.Text.Encoding.Default );
                  break;
                case OCREnum.TextFileEncoding.UTF32:
                  writer = new StreamWriter( zoneDataSettings.Path, false, System.Text.Encoding.UTF32 );
                  break;
                case OCREnum.TextFileEncoding.UTF7:
                  writer = new StreamWriter( zoneDataSettings.Path, false, System.Text.Encoding.UTF7 );
                  break;
                case OCREnum.TextFileEncoding.UTF8:
                  writer = new StreamWriter( zoneDataSettings.Path, false, System.Text.Encoding.UTF8 );
                  break;
                case OCREnum.TextFileEncoding.Unicode:
                  writer = new StreamWriter( zoneDataSettings.Path, false, System.Text.Encoding.Unicode );
                  break;
                default:
                  writer = new StreamWriter( zoneDataSettings.Path, false, System.Text.Encoding.ASCII );
                  break;
              }// switch

              if ( writer != null )
              {
                using ( writer )
                {
                  // The header carries eight column names, matching the eight values written for
                  // each zone.
                  if ( zoneDataSettings.CsvHeader )
                  {
                    sb.Append( NAME_FIELD ); sb.Append( zoneDataSettings.CsvCharacterSeparator );
                    sb.Append( PAGE_FIELD ); sb.Append( zoneDataSettings.CsvCharacterSeparator );
                    sb.Append( LEFT_FIELD ); sb.Append( zoneDataSettings.CsvCharacterSeparator );
                    sb.Append( TOP_FIELD ); sb.Append( zoneDataSettings.CsvCharacterSeparator );
                    sb.Append( WIDTH_FIELD ); sb.Append( zoneDataSettings.CsvCharacterSeparator );
                    sb.Append( HEIGHT_FIELD ); sb.Append( zoneDataSettings.CsvCharacterSeparator );
                    sb.Append( TYPE_FIELD ); sb.Append( zoneDataSettings.CsvCharacterSeparator );
                    sb.Append( DATA_FIELD ); sb.Append( newLine );
                  }

                  foreach ( Zone zone in ZoneCollectionObject )
                  {
				            if ( zone.ErrorStatus == OCREnum.ZoneErrorStatus.ZoneDataFound )
				            {
                      // A name or data value holding the separator, a quote or a line break is
                      // quoted, so it stays one column of one record.
                      sb.Append( CsvValue( zone.ZoneName, zoneDataSettings.CsvCharacterSeparator ) ); sb.Append( zoneDataSettings.CsvCharacterSeparator );
                      sb.Append( Convert.ToString( zone.ZonePage ) ); sb.Append( zoneDataSettings.CsvCharacterSeparator );
                      sb.Append( Convert.ToString( zone.ZoneLeft ) ); sb.Append( zoneDataSettings.CsvCharacterSeparator );
                      sb.Append( Convert.ToString( zone.ZoneTop ) ); sb.Append( zoneDataSettings.CsvCharacterSeparator );
                      sb.Append( Convert.ToString( zone.ZoneWidth ) ); sb.Append( zoneDataSettings.CsvCharacterSeparator );
                      sb.Append( Convert.ToString( zone.ZoneHeight ) ); sb.Append( zoneDataSettings.CsvCharacterSeparator );
                      sb.Append( OCRUtil.GetInstance.GetDescription( zone.ZoneFillingMethod ) ); sb.Append( zoneDataSettings.CsvCharacterSeparator );
                      sb.Append( CsvValue( zone.ZoneData, zoneDataSettings.CsvCharacterSeparator ) ); sb.Append( newLine );
                    }// if
                  }// foreach

                  // The whole file is built in memory and written with a single call.
                  writer.Write( sb.ToString() );
                  writer.Flush();
                }// writer
              }
            }
            break;
          #endregion
        }// switch
	    }
	    catch(Exception)
	    { 
	    }
    }// method CreateZoneDataFile()

    /// <summary>
    /// Quotes a CSV value that holds the separator, a quote or a line break, doubling its quotes.
    /// </summary>
    private static string CsvValue( string value, string separator )
    {
      if ( value != null && ( ( !string.IsNullOrEmpty( separator ) && value.Contains( separator ) ) ||
           value.Contains( "\"" ) || value.Contains( "\r" ) || value.Contains( "\n" ) ) )
      {
        return "\"" + value.Replace( "\"", "\"\"" ) + "\"";
      }
      return value;
    }// method CsvValue()

		#region Add Zones via parameters

		/// <summary>
		/// Adds zone to collection of zones associated with a page.
		/// </summary>
		/// <param name="zoneName">Name for added zone.</param>
		/// <param name="zoneData">If zone type is Ocr or Ivalid then zone data can be written to output file.</param>
		/// <param name="zonePage">Zero based page on which this zone resides.</param>
		/// <param name="zoneLeft">X position on page in pixels where this zone resides.</param>
		/// <param name="zoneTop">Y position on page in pixels where this zone resides.</param>
		/// <param name="zoneWidth">Width in pixels of the zone.</param>
		/// <param name="zoneHeight">Height in pixels of the zone.</param>
		/// <param name="opiZoneType">Engine recognized zone type.</param>
		/// <returns>Int32 Index of zone in zone collection.</returns>
		internal int AddZoneViaParamsReturnsInt32( String zoneName
                                               , String zoneData
                                               , Int32 zonePage
                                               , Int32 zoneLeft
                                               , Int32 zoneTop
                                               , Int32 zoneWidth
                                               , Int32 zoneHeight
                                               , string opiZoneType )
		{
			// The zone is created with NotAppliedToPage status, so it is left out of data files
			// until its status becomes ZoneDataFound.
			int zoneIndex = -1;

			try
			{
				Zone zone = new Zone( zoneName
                            , zoneData
                            , zonePage
                            , zoneLeft
                            , zoneTop
                            , zoneWidth
                            , zoneHeight
                            , opiZoneType
                            , OCREnum.ZoneErrorStatus.NotAppliedToPage
                            , OCREnum.ZoneWarningStatus.NoWarning
                            );

        zoneIndex = Add( zone );
			}
			catch( Exception )
			{
			}

			return zoneIndex;
		}// function AddZoneViaParams
            
		/// <summary>
		/// Adds zone to collection of zones associated with a page.
		/// </summary>
		/// <param name="zoneName">Name for added zone.</param>
		/// <param name="zoneData">If zone type is Ocr or Ivalid then zone data can be written to output file.</param>
		/// <param name="zonePage">Zero based page on which this zone resides.</param>
		/// <param name="zoneLeft">X position on page in pixels where this zone resides.</param>
		/// <param name="zoneTop">Y position on page in pixels where this zone resides.</param>
		/// <param name="zoneWidth">Width in pixels of the zone.</param>
		/// <param name="zoneHeight">Height in pixels of the zone.</param>
		/// <param name="opiZoneType">Engine recognized zone type.</param>
		/// <returns>Zone retrieved from zone collection.</returns>
		internal Zone AddZoneViaParamsReturnsZone( String zoneName
                                               , String zoneData
                                               , Int32 zonePage
                                               , Int32 zoneLeft
                                               , Int32 zoneTop
                                               , Int32 zoneWidth
                                               , Int32 zoneHeight
                                               , string opiZoneType )
		{
			int zoneIndex = -1;

			try
			{
				Zone zone = new Zone( zoneName
                            , zoneData
                            , zonePage
                            , zoneLeft
                            , zoneTop
                            , zoneWidth
                            , zoneHeight
                            , opiZoneType
                            , OCREnum.ZoneErrorStatus.NotAppliedToPage
                            , OCREnum.ZoneWarningStatus.NoWarning
                            );
        
		        zoneIndex = Add( zone );
			}
			catch( Exception )
			{
			}

			// If construction or Add fails, the index stays -1 and GetZoneAt returns null.
			return GetZoneAt( zoneIndex );
		}// function AddZoneViaParams
		#endregion

  	/// <summary>
  	/// Number of zones in zone collection.
  	/// </summary>
  	/// <value>Int32 Length</value>
  	internal Int32 Length
  	{
  		get
  		{
  			int count = 0;
  			// ZoneCollectionObject never returns null, so this check always passes.
  			if (this.ZoneCollectionObject != null)
  			{
  				count = ZoneCollectionObject.Length;
  			}
        return count;
  		}
  	}// property Length
        
    /// <summary>
    /// Clear the collection of zones.
    /// </summary>
    internal void Clear()
    {
       // Clear Travrsal Member
       Reset();
       // Clear collection of zones.
       this.ZoneCollectionObject = new Zone[0];
    }// function Clear()

    /// <summary>
    /// Clone the collection of zones.
    /// </summary>
    /// <returns>Array of zones.</returns>
    internal Zone[] ToZoneArray()
    {
      // Returns null only if the copy throws; otherwise it returns a new array that still shares
      // the same Zone objects.
      Zone[] zones = null;
      try
      {
        // Get the type contained in ZONEArray
        Type elementType = this.ZoneCollectionObject.GetType().GetElementType();
        // Create a new Array object using the same type
        Array newArray = Array.CreateInstance( elementType, this.ZoneCollectionObject.Length );
        Array.Copy( ZoneCollectionObject, newArray, ZoneCollectionObject.Length );
        zones = (Zone[]) newArray;
      }
		catch( Exception )
      { 
      }
      return zones;
    }// function ToZoneArray()
        
    /// <summary>
    /// Get the zone at the given index of the collection.
    /// </summary>
    /// <returns>Zone at index, or null if index is out of range.</returns>
    internal Zone GetZoneAt( int index )
    {
      Zone zone = null;
      try
      {
          // Arrays made here are zero-based, so this is the range 0..Length-1.
          if ( index >= this.ZoneCollectionObject.GetLowerBound(0) && index <= this.ZoneCollectionObject.GetUpperBound(0) )
        {
          zone = ZoneCollectionObject[index];
        }
      }
		catch( Exception )
      { 
      }
      return zone;
    }// function GetZoneAt()
        
		#region Enumeration routines
		/// <summary>
		/// Returns a fresh enumerator over the array, so every loop keeps its own position.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
    {
			return this.ZoneCollectionObject.GetEnumerator();
    }
        
		public void Reset()
    {
			this.CurrentIndex = -1;
    }

		public bool MoveNext()
    {
			// At the end the index is reset to -1, so a later foreach starts from the beginning
			// again.
			if (this.CurrentIndex < this.ZoneCollectionObject.Length-1)
			{
				this.CurrentIndex += 1;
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
				// Reading Current before MoveNext, or after it returned false, uses index -1 and
				// throws IndexOutOfRangeException.
				return this.ZoneCollectionObject[this.CurrentIndex];
			}
		}
		#endregion Enumeration routines

    #region Non-Implemented members | methods

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      return base.Equals (obj);
    }
        
    public override string ToString()
    {
      return base.ToString();
    }
    #endregion Non-Implemented members | methods

	}// end class Zones
}
