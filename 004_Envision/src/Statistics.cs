using System;

namespace Envision
{
  /// <summary>
  /// Holds the counters for one processed page. Every internal setter ignores negative values, so a
  /// counter only ever holds zero or a positive number, and a negative constructor argument leaves
  /// that counter at zero.
  /// </summary>
  internal class Statistics
  {
  	Int32 m_intWordNum;
  	Int32 m_intCharNum;
  	Int32 m_intTimeProcess;
  	Int32 m_intWordNumCorrected;
  	Int32 m_intCharNumRejected;
  	Int32 m_intPageNum;
  	Int32 m_intTableNum;
  	Int32 m_intGraphicsNum;
  	Int32 m_intOCRZoneNum;

  	/// <summary>
  	/// Statistics Constructor creates Statistics Object and initializes all members to zero.
  	/// </summary>
  	public Statistics() : this( 0, 0, 0, 0, 0, 0, 0, 0, 0 ) { }

  	/// <summary>
  	/// Statistics Constructor creates Statistics Object and filles all members with incoming value where each parameter name
    /// corrasponds to similarly named member.
  	/// </summary>
  	/// <param name="numberOfCharacters">Number of charaters Found on Page.</param>
  	/// <param name="numberOfCharactersRejected">Number of Characters Rejected On Page.</param>
  	/// <param name="numberOfImages">Number of Images Found On Page.</param>
  	/// <param name="pageNumber">Page Number.</param>
  	/// <param name="pageProcessingTime">Milliseconds spent processing page by attached OCR engine.</param>
  	/// <param name="numberOfTables">Number of Tables Found On Page.</param>
  	/// <param name="numberOfWords">Number of Words Found On Page.</param>
  	/// <param name="numberOfWordsCorrected">Number of Words Corrected On Page.</param>
  	/// <param name="numberOfZones">Number of Zones Added To Page.</param>
  	public Statistics(Int32 numberOfCharacters, Int32 numberOfCharactersRejected
  		, Int32 numberOfImages, Int32 pageNumber, Int32 pageProcessingTime
  		, Int32 numberOfTables, Int32 numberOfWords, Int32 numberOfWordsCorrected
  		, Int32 numberOfZones )
  	{
  		// Assignment goes through the properties rather than the fields so the non-negative check
  		// applies to constructor input as well.
  		this.CharNum             = numberOfCharacters;
  		this.CharNumRejected     = numberOfCharactersRejected;
  		this.ImageNum            = numberOfImages;
  		this.Page                = pageNumber;
  		this.ProcessTime         = pageProcessingTime;
  		this.TableNum            = numberOfTables;
  		this.WordNum             = numberOfWords;
  		this.WordNumCorrected    = numberOfWordsCorrected;
  		this.ZoneNum             = numberOfZones;
  	}// function

  	/// <summary>
  	/// Statistics Deconstructor.
  	/// </summary>
  	~Statistics()
  	{ }// method ~Statistics()

  	/// <summary>
  	/// Number of words found on page.
  	/// </summary>
  	/// <value>0 or number of words.</value>
  	internal Int32 WordNum
  	{
  		get {return this.m_intWordNum;}
  		// A negative value is dropped silently and the previous count stays; no exception is
  		// raised.
  		set {if ( value >= 0 ) {this.m_intWordNum = value;}}
  	}// property WordNum

  	/// <summary>
  	/// Public read-only view of the same field as WordNum, so outside callers can read the count
  	/// but only internal code can set it.
  	/// </summary>
  	public Int32 NumberOfWords
  	{
  		get {return this.m_intWordNum;}
  	}// property NumberOfWords

  	/// <summary>
  	/// Number of characters found on page.
  	/// </summary>
  	/// <value>0 or number of characters</value>
  	internal Int32 CharNum
  	{
  		get {return this.m_intCharNum;}
  		set {if ( value >= 0 ) {this.m_intCharNum = value;}}
  	}// property CharNum

  	public Int32 NumberOfCharacters
  	{
  		get {return this.m_intCharNum;}
  	}// property NumberOfCharacters

  	/// <summary>
  	/// Milliseconds spent processing page.
  	/// </summary>
  	/// <value>0 or more milliseconds</value>
  	internal Int32 ProcessTime
  	{
  		get {return this.m_intTimeProcess;}
  		set {if ( value >= 0 ) {this.m_intTimeProcess = value;}}
  	}// property ProcessTime

  	public Int32 PageProcessingTime
  	{
  		get {return this.m_intTimeProcess;}
  	}// property PageProcessingTime

  	/// <summary>
  	/// Number of words out of dictionary that were corrected.
  	/// </summary>
  	/// <value>0 or more words corrected.</value>
  	internal Int32 WordNumCorrected
  	{
  		get {return this.m_intWordNumCorrected;}
  		set {if ( value >= 0 ) {this.m_intWordNumCorrected = value;}}
  	}// property WordNumCorrected

  	public Int32 NumberOfWordsCorrected
  	{
  		get {return this.m_intWordNumCorrected;}
  	}// property NumberOfWordsCorrected

  	/// <summary>
  	/// Number of characters Rejected.
  	/// </summary>
  	/// <value>0 or more characters rejected.</value>
  	internal Int32 CharNumRejected
  	{
  		get {return this.m_intCharNumRejected;}
  		set {if ( value >= 0 ) {this.m_intCharNumRejected = value;}}
  	}// property CharNumRejected

  	public Int32 NumberOfCharactersRejected
  	{
  		get {return this.m_intCharNumRejected;}
  	}// property NumberOfCharactersRejected

  	/// <summary>
  	/// Number of page statistics are about.
  	/// </summary>
  	/// <value>0 or page statistics were generated from.</value>
  	internal Int32 Page
  	{
  		get {return this.m_intPageNum;}
  		// Zero is both the default and the only value left after a negative page number is
  		// rejected, so zero cannot tell "page 0" from "not set".
  		set {if ( value >= 0 ) {this.m_intPageNum = value;}}
  	}// property Page

  	public Int32 PageNumber
  	{
  		get {return this.m_intPageNum;}
  	}// property PageNumber

  	/// <summary>
  	/// Number of table zones created.
  	/// </summary>
  	/// <value>0 or number of table zones</value>
  	internal Int32 TableNum
  	{
  		get {return this.m_intTableNum;}
  		set {if ( value >= 0 ) {this.m_intTableNum = value;}}
  	}// property TableNum

  	public Int32 NumberOfTables
  	{
  		get {return this.m_intTableNum;}
  	}// property NumberOfTables

  	/// <summary>
  	/// Number of image zones created.
  	/// </summary>
  	/// <value>0 or number of image zones.</value>
  	internal Int32 ImageNum
  	{
  		get {return this.m_intGraphicsNum;}
  		set {if ( value >= 0 ) {this.m_intGraphicsNum = value;}}
  	}// property ImageNum

  	public Int32 NumberOfImages
  	{
  		get {return this.m_intGraphicsNum;}
  	}// property NumberOfImages

  	/// <summary>
  	/// Number of user defined zones added.
  	/// </summary>
  	/// <value>0 or number of zones added.</value>
  	internal Int32 ZoneNum
  	{
  		get {return this.m_intOCRZoneNum;}
  		set {if ( value >= 0 ) {this.m_intOCRZoneNum = value;}}
  	}// property ZoneNum

  	public Int32 NumberOfZones
  	{
  		get {return this.m_intOCRZoneNum;}
  	}// property NumberOfZones

  	/// <summary>
  	/// Reset() - Resets number of characters, words, etc. to 0.
  	/// </summary>
  	public void Reset()
  	{
  		// Zero passes the non-negative check, so every counter really is cleared here.
  		this.CharNum          = 0;
  		this.CharNumRejected  = 0;
  		this.ImageNum         = 0;
  		this.Page             = 0;
  		this.ProcessTime      = 0;
  		this.TableNum         = 0;
  		this.WordNum          = 0;
  		this.WordNumCorrected = 0;
  		this.ZoneNum          = 0;
  	}// method Reset()

  }// class Statistics
}// namespace
