using System;
using System.Runtime.InteropServices;

namespace Envision
{
  /// <summary>
  /// v2.0 OCR Language Collection Item
  /// </summary>
  [ComVisible(true), 
  ClassInterface( ClassInterfaceType.AutoDual ),
  Guid( "6fb3487a-f8af-11db-8314-0800200c9a66" )]
  public class Language
  {
    /// <summary>
    /// Identity given to each instance at construction. Equals does not use it.
    /// </summary>
    private Guid m_gObjGuid;
    private bool m_blnEnabled;
    private OCREnum.RecognitionLanguage m_eLanguage;

    #region Properties
    
    /// <summary>
    /// Object identifier for queries in language collection.
    /// </summary>
    private Guid ObjectIdentifier
    {
      get { return this.m_gObjGuid; }
      set { this.m_gObjGuid = value; }
    }// property ObjectIdentifier
    
    /// <summary>
    /// Object identifier for queries in language collection.
    /// </summary>
    public string ObjectID
    {
      get { return this.ObjectIdentifier.ToString(); }
    }
    
    /// <summary>
    /// Recognition language for OCR page comparison.
    /// </summary>
    /// <value>
    /// Valid values are Afrikaans,Albanian,Basque,Bemba,
    /// Breton,Bulgarian,AncientGreek,Catalan,Chamorro,Caymanian,
    /// CherokeePhonemic,Czech,Danish,UsedDutch,English,Malaysian,
    /// ModernErse,Estonian,Faeroese,Filipino,Finnish,French,
    /// ModernFrisian,Canadian,AncientFrisian,Gaelic,SimplifiedGerman,
    /// Friulian,Greenlandic,Guarani,Hungarian,Icelandic,Indonesian,
    /// Inuktitut,Capelan,Italian,Ladin,Latin,Latvian,Lithuanian,
    /// German,Luxembourg,Maori,Marshallese,Mentacergjika,Miao,
    /// Mohawk,Montenegrin,Nahuatl,Navajo,Ngangao,Nivkh,Norwegian,
    /// Occidental,Potuguese,Polish,Portuguese_Brazilian,Pokomchi,
    /// Zapotec,Romanies,Romanian,Romansh,Russian,Rusyn,Sami,
    /// Sassarese,Scots_Gaelic,SerbianLatin,SerbianCyrillic,Sioux,
    /// Kurdish,Slovak,Slovenian,ModernSpanish,Somali,Sorbian,Swahili,
    /// Swazi,Swedish,Tagalog,Tahitian,Tetum,Tongan,Turkish,Turkmenian,
    /// Ukrainian,Uzbek,Venetian,Vietnamese,Walloon,Wolof,Xhosa,
    /// Yoruba,Zulu.
    /// </value>
    public OCREnum.RecognitionLanguage RecognitionLanguage
    {
      get { return this.m_eLanguage; }
      set { this.m_eLanguage = value; }
    }// property RecognitionLanguage
    
    /// <summary>
    /// Indicates whether a language is enabled or not.
    /// </summary>
    /// <value>true or false</value>
    public bool Enabled
    {
      get { return this.m_blnEnabled; }
      set { this.m_blnEnabled = value; }
    }// property Enabled
    
    #endregion

    #region Constructors | Deconstructors

    /// <summary>
    /// Language Default Constructor.
    /// </summary>
    public Language() : this( true, OCREnum.RecognitionLanguage.English ){ }
        
    /// <summary>
    /// Constructs and assigns values to members of new Language object.
    /// </summary>
    /// <param name="blnEnabled">Enables or disables Language in collection.</param>
    /// <param name="eOCRLanguage">Recognition hint for OCR comparison.</param>
    public Language( bool blnEnabled, OCREnum.RecognitionLanguage eOCRLanguage )
    {
			this.Enabled             = blnEnabled;
			this.RecognitionLanguage = eOCRLanguage;
			// Each instance gets a new Guid, so two equal languages still report different
			// ObjectID values.
			this.ObjectIdentifier    = Guid.NewGuid();
    }

    /// <summary>
    /// Language Deconstructor.
    /// </summary>
    ~Language()
    { }
    #endregion

    #region Methods
        
    /// <summary>
    /// Compares two Language object for logical equality.
    /// </summary>
    /// <param name="obj">Language object to compare to another.</param>
    /// <returns>true if objects are logical equal, false othewise.</returns>
    public override bool Equals(object obj)
    {
      // Equality depends only on RecognitionLanguage; Enabled and the Guid are ignored.
      // GetHashCode is not overridden, so two equal objects can hash differently in hashed
      // collections.
      bool flag = false;
      // Check for null and compare run-time types.
      if (obj != null && obj is Language)
      {
        Language language = (Language) obj;
        if ( this.RecognitionLanguage == language.RecognitionLanguage )
        {
          flag = true;
        }
      }
      return flag;
    }
  	#endregion
        
  }// class Language
}// namespace
