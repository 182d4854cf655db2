/*
 * Keeps one shared wrapper around the IProPlus OCR engine and configures it for each conversion.
 * The first read of GetInstantce builds the wrapper, whose constructor creates the engine,
 * attaches two static event handlers, initialises it with the license file from the bin folder and
 * applies a default timeout. Callers then fetch a converter by output type, fill in the document
 * through SetDocumentObject and SetDocumentRecognitionLanguages, and push output settings onto the
 * converter through SetConverterOptions. During a run, OnWorkflowError sets a shared error flag
 * and OnProgressEx reads it to stop file output, so ClearProcessError has to run between files.
 * Dispose(true) drops the engine, document and converter references and clears the singleton, so
 * the next GetInstantce read builds and initialises a new engine.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using IProPlus;

namespace Envision
{
	sealed internal partial class OCREngine : IDisposable
	{
		/// <summary>
		/// Name strings passed as the first two arguments of the engine's Init call, in both the
		/// development branch and the licensed branch of InitializeOCREngine.
		/// </summary>
		private readonly static String COMPANY_NAME = "Example Software";
		private readonly static String PRODUCT_NAME = "Envision OCR Add-On Module";
		/// <summary>
		/// Engine timeout in milliseconds: 3 * 1000 * 60 = 180000. InitializeOCREngine applies it,
		/// and it stays in force until SetEngineOptions is called with error settings.
		/// </summary>
		private readonly static Int32 DEFAULT_TIMEOUT = 3 * 1000 * 60; // 3 minutes
		/// <summary>
		/// Lower bound that SetEngineOptions enforces on the configured timeout. A configured value
		/// below it is raised to it, so 200 becomes 500, while 60000 is passed through unchanged.
		/// </summary>
		private readonly static Int32 MIN_TIMEOUT = 500; // 0.5 sec, in case data corruption returns a weird value
		/// <summary>
		/// Selects the Init branch. When true, the engine is initialised with an empty license
		/// path. When false, the license file must exist under the bin folder, or construction
		/// throws the missing-license error.
		/// </summary>
		private readonly static Boolean DEV_ENV = false;
		/// <summary>
		/// File name that is combined with AppPath + "\\bin", both for the existence check and for
		/// the path handed to Init.
		/// </summary>
		private readonly static String LIC_FILENAME = "ADLIBv15.LIC";
		/// <summary>
		/// Passed together with OEMPW to Init, but only in the licensed branch.
		/// </summary>
		private readonly static Int32 OEMID = 0; // placeholder: OEM id issued by the engine vendor
		private readonly static Int32 OEMPW = 0; // placeholder: OEM password issued by the engine vendor

		// values of the PDF converter properties
		private const Int32 PDF_COMPATIBILITY_SIZE = 0;
		/// <summary>
		/// Codes written to the converter's "Compatibility" property. SetPdfQuality writes the SIZE
		/// and QUALITY codes, and the version switch in SetPdfConverterOptions writes the 1.0–1.5
		/// and A codes.
		/// </summary>
		private const Int32 PDF_COMPATIBILITY_QUALITY = 1;
		private const Int32 PDF_COMPATIBILITY_15 = 2;
		private const Int32 PDF_COMPATIBILITY_14 = 3;
		private const Int32 PDF_COMPATIBILITY_13 = 4;
		private const Int32 PDF_COMPATIBILITY_12 = 5;
		private const Int32 PDF_COMPATIBILITY_11 = 6;
		private const Int32 PDF_COMPATIBILITY_10 = 7;
		private const Int32 PDF_COMPATIBILITY_A = 8;
		/// <summary>
		/// Values for the converter's "UseMRC" property, passed as the second argument of
		/// SetPdfQuality.
		/// </summary>
		private const Int32 MRC_OFF = 0;
		private const Int32 MRC_ON = 1;
		/// <summary>
		/// Values for the converter's "ColorQuality" property, passed as the third argument of
		/// SetPdfQuality.
		/// </summary>
		private const Int32 COLOR_QUALITY_SIZE = 0;
		private const Int32 COLOR_QUALITY_HIGH = 2;
		/// <summary>
		/// Values for the converter's "PDFSecurity.Type" property, chosen from the settings'
		/// encryption mode.
		/// </summary>
		private const Int32 PDF_SECURITY_NONE = 0;
		private const Int32 PDF_SECURITY_RC4_40 = 1;
		private const Int32 PDF_SECURITY_RC4_128 = 2;
		
		/// <summary>
		/// Private lock object used only by the singleton getter, so no outside code can hold the
		/// same lock.
		/// </summary>
		private readonly static Object syncINSTANCE = new Object();
		/// <summary>
		/// Declared volatile so that the unlocked first check in GetInstantce reads the current
		/// reference. The static event handlers also reach the live object through this field.
		/// Dispose(true) sets it back to null.
		/// </summary>
		private volatile static OCREngine INSTANCE = null;

		/// <summary>
		/// Engine created in InitializeOCREngine. Dispose(true) sets it to null, after which
		/// GetConverter and GetOCRErrorMessage treat the engine as unavailable.
		/// </summary>
		private IProPlus.Engine	m_objEngine			=	null;
		/// <summary>
		/// Document slot. It is reset to null at initialisation and on Dispose(true).
		/// SetDocumentRecognitionLanguages and the user-dictionary step of SetDocumentObject work
		/// on this slot rather than on a passed-in document.
		/// </summary>
		private IProPlus.Document m_objDocument = null;
		/// <summary>
		/// Converter slot, reset to null at initialisation and on Dispose(true).
		/// </summary>
		private IProPlus.Converter m_objConverter = null;
		/// <summary>
		/// Shared per-file error flag. OnWorkflowError sets it only for ERROR severity,
		/// OnProgressEx reads it at the file output step, and ClearProcessError resets it.
		/// </summary>
		private Boolean errorOccured = false;

		/// <summary>
		/// Lazily builds the single instance using double-checked locking. If the constructor
		/// throws, INSTANCE stays null, so the exception reaches the caller and the next read tries
		/// construction again.
		/// </summary>
		internal static OCREngine GetInstantce 
		{
			get {
				// This unlocked check lets every read after the instance exists return without
				// taking the lock.
				if (INSTANCE == null) {
					lock (syncINSTANCE) {
						// Second check inside the lock: when two threads both saw null, only the
						// first to enter constructs the engine, and the second returns that same
						// instance.
						if (INSTANCE == null) 
							INSTANCE	=	new OCREngine();
					}
				} 	
				return INSTANCE;
			}
		}

		/// <summary>
		/// Gets or Sets if any error occured during OCR Conversion. If It is True then Conversion will be rejected for that file
		/// </summary>
		private Boolean ErrorOccur
		{
			get
			{
				return errorOccured;
			}
			set
			{
				errorOccured = value;
			}
		}

		/// <summary>
		/// Used to find if any error occured during OCR engine process
		/// </summary>
		internal Boolean DidErrorOccur
		{
			get
			{
				// Read-only view of the flag for callers. OnProgressEx reads it through INSTANCE
				// to decide whether the engine may write the output file.
				return errorOccured;
			}
		}

		/// <summary>
		/// Clears the process error Occer property after process occured
		/// </summary>
		internal void ClearProcessError()
		{
			// Must run before each new file is converted. Nothing else clears the flag, so after
			// one workflow error every later file output step would be refused.
			ErrorOccur = false;
		}

		/// <summary>
		///		This property holds the instance of the OCR engine object.
		/// </summary>
		internal IProPlus.Engine CaptureEngineObj
		{
			get
			{
				// Read by every method that talks to the engine. It returns null once
				// Dispose(true) has run.
				return m_objEngine;
			}

			set
			{
				// Assigned in InitializeOCREngine when the engine is created, and set to null by
				// Dispose(true).
				m_objEngine	=	value;
			}
		}

		/// <summary>
		///		This variable indicates whether the Dispose method
		///		of this class has previously been called or not.
		/// </summary>
		private Boolean m_blnDisposed		=	true;

		/// <summary>
		///		On instantiation of this class, the OCR engine instance
		///		is created.
		/// </summary>
		private OCREngine()
		{
			// IsDisposed ends up false only when InitializeOCREngine returns true. That method
			// throws on every failure and returns true on every path that does not throw, so
			// construction either leaves IsDisposed false or propagates the exception to
			// GetInstantce.
			IsDisposed	= !InitializeOCREngine();
			ClearProcessError(); // reset the error handler, just in case the previous singleton had an error set when finished
		}

		/// <summary>
		/// Current document object getter and setter
		/// </summary>
		internal IProPlus.Document CurrentDocument
		{
			get
			{
				return m_objDocument;
			}
			set
			{
				m_objDocument = value;
			}
		}

		/// <summary>
		/// Current converter object getter and setter
		/// </summary>
		internal IProPlus.Converter CurrentConverter
		{
			get
			{
				return m_objConverter;
			}
			set
			{
				m_objConverter = value;
			}
		}

		/// <summary>
		///		The destructor calls the Dispose method
		///		with releaseResources set to false, so it
		///		leaves the singleton instance alone.
		/// </summary>
		~OCREngine()
		{
			// With false, the engine, document and converter references and INSTANCE are left as
			// they are; only the forced collection and the wait for finalizers in Dispose(bool)
			// run here.
			Dispose(false);
		}

		/// <summary>
		///		This property indicates whether the Dispose method
		///		of this class has previously been called or not.
		/// </summary>
		internal Boolean IsDisposed
		{
			get
			{
				return m_blnDisposed;
			}
			set
			{
				m_blnDisposed	= value;
			}
		}

		#region Private Member functions
		/// <summary>
		/// This method configures the OCR engines.It gets called automatically on object construction
		/// and should not be explicitly called by the body of the class. The engine is licensed
		/// through the SDK license file in the bin folder of the application.
		/// </summary>
		/// <returns>Returns whether the operation was successful</returns>
		private Boolean InitializeOCREngine()
		{
			// Set to true only after an Init call returns. Both Init branches set it, and every
			// other outcome throws, so a normal return from this method always yields true.
			Boolean retVal = false;

			// Create the OCR engine object
			try
			{
			    // The handlers attached below are static methods, so they reach this object
			    // through INSTANCE rather than through this reference.
			    CaptureEngineObj = new IProPlus.Engine();
				CaptureEngineObj.WorkflowError += OnWorkflowError;
				CaptureEngineObj.ProgressEx += OnProgressEx;
			}
			catch(System.Exception)
			{
				// Any failure while creating the engine or subscribing to its events becomes a
				// GeneralOCRException with the null-engine code. The inner exception is not
				// attached.
				throw new OCRExceptionClasses.GeneralOCRException(OCREnum.OCRError.OCRERR_NULL_SS_ENGINE);
			}
            
            // initialise the engine
			if (DEV_ENV)
			{
				// Development branch: Init is called with an empty license path, and success is
				// assumed once the call returns.
				CaptureEngineObj.Init(COMPANY_NAME, PRODUCT_NAME, String.Empty, 0, 0);
				retVal = true;
			}
			else
			{				
				// The license location is AppPath with "\\bin" appended, then combined with
				// LIC_FILENAME. The same expression supplies the path passed to Init on the next
				// lines.
				if(File.Exists(Path.Combine(OCRUtil.GetInstance.AppPath + "\\bin", LIC_FILENAME)))
				{
					try
					{
						CaptureEngineObj.Init(COMPANY_NAME, PRODUCT_NAME, Path.Combine(OCRUtil.GetInstance.AppPath + "\\bin", LIC_FILENAME), OEMID, OEMPW);
					    retVal = true;
					}
					catch (System.Exception)
					{
						// An Init failure is reported with the null-engine code. This keeps it
						// distinct from the missing-license code thrown when the file is absent.
						throw new OCRExceptionClasses.GeneralOCRException(OCREnum.OCRError.OCRERR_NULL_SS_ENGINE);
					}
				}
				else
				{
					throw new OCRExceptionClasses.GeneralOCRException(OCREnum.OCRError.OCRERR_MISSING_LIC_FILE);
				}
			}

			// set options			
			if (CaptureEngineObj != null)
			{
				// CaptureEngineObj was assigned on the only path that reaches this point, so the
				// default timeout of 180000 ms is applied here.
				CaptureEngineObj.TimeOut = DEFAULT_TIMEOUT;
			}
			
			// A freshly initialised engine starts with no current document and no current
			// converter.
			CurrentDocument = null;
			CurrentConverter = null;

			return retVal;
		}

		/// <summary>
		/// Event handler for the OCR Engine. Flags the current conversion as failed when the
		/// engine reports an error.
		/// </summary>
		/// <param name="document">The current document</param>
		/// <param name="eventId">The ID of the event</param>
		/// <param name="severity">Severity of the event</param>
		/// <param name="step">Current step</param>
		/// <param name="pObj">Object attached with this event</param>
		/// <param name="description">Description of the event encountered</param>
		private static void OnWorkflowError(IProPlus.Document document, Int32 eventId, IProPlus.WFSEVERITY severity, 
			String step, String pObj, String description)
		{
			// Only ERROR severity marks the current file as failed; every other severity is
			// ignored. The flag is never cleared here, so a single error is enough to block that
			// file's output.
			switch (severity)
			{
				case WFSEVERITY.WFSEVERITY_ERROR:
					INSTANCE.ErrorOccur = true;
					break;
				default:
					//do nothing
					break;
			}
		}

		private static void OnProgressEx(IProPlus.Document document, Int32 eventID, Int32 stepCount, Int32 stepIndex, 
			IProPlus.WFSTEP_TYPE stepType, String stepID, Int32 stepProgress, ref Boolean Continue)
		{
			// Continue is handed back to the engine. Only the file output step changes it, setting
			// it to false when an error was flagged, so the earlier steps of a failed file still
			// run but no output file is written.
			switch (stepType)
			{
				case WFSTEP_TYPE.WFST_FILE_OUTPUT:
					Continue = !INSTANCE.DidErrorOccur;
					break;
				case WFSTEP_TYPE.WFST_ADMIN:
				case WFSTEP_TYPE.WFST_IMAGE_PROC:
				case WFSTEP_TYPE.WFST_LAYOUT:
				default:
					// the OCR process is not stopped on error events here, because that causes errors while processing multiple files
					break;
			}
		}
		#endregion

		/// <summary>
		///		Checks whether the given recognition module
		///		is available in the OCR engine
		/// </summary>
		/// <param name="enumValue"></param>
		/// <returns></returns>
		internal OCREnum.RecognitionModuleStatus IsRecognitionModuleAvailable(OCREnum.RecognitionModule enumValue)
		{
			// The result starts as Available, and the module's InitCode then decides it. Every
			// case this method cannot resolve becomes Missing.
			OCREnum.RecognitionModuleStatus retVal = OCREnum.RecognitionModuleStatus.Available;
			IProPlus.IModuleInfo objRecognititionModuleInfo = null;
			// RM_NUMBER_OF_TYPES serves as the "not mapped" marker. A RecognitionModule value with
			// no case below keeps this marker and is reported as Missing without consulting the
			// engine.
			IProPlus.tagRECOGNITIONMODULE objRecognitionModule = IProPlus.tagRECOGNITIONMODULE.RM_NUMBER_OF_TYPES;
			
			try
			{
				switch(enumValue) 
				{
					case OCREnum.RecognitionModule.RM_OMNIFONT_MTX:
						objRecognitionModule = IProPlus.tagRECOGNITIONMODULE.RM_OMNIFONT_MTX;
						break;
					case OCREnum.RecognitionModule.RM_AUTO:
						objRecognitionModule = IProPlus.tagRECOGNITIONMODULE.RM_AUTO;
						break;
					case OCREnum.RecognitionModule.RM_DOT:
						objRecognitionModule = IProPlus.tagRECOGNITIONMODULE.RM_DOT;
						break;
					case OCREnum.RecognitionModule.RM_OMNIFONT_MOR:
						objRecognitionModule = IProPlus.tagRECOGNITIONMODULE.RM_OMNIFONT_MOR;
						break;
					case OCREnum.RecognitionModule.RM_BAR:
						objRecognitionModule = IProPlus.tagRECOGNITIONMODULE.RM_BAR;
						break;
					case OCREnum.RecognitionModule.RM_OMR:
						objRecognitionModule = IProPlus.tagRECOGNITIONMODULE.RM_OMR;
						break;
					case OCREnum.RecognitionModule.RM_HNR:
						objRecognitionModule = IProPlus.tagRECOGNITIONMODULE.RM_HNR;
						break;
					case OCREnum.RecognitionModule.RM_RER:
						objRecognitionModule = IProPlus.tagRECOGNITIONMODULE.RM_RER;
						break;
					case OCREnum.RecognitionModule.RM_BRA:
						objRecognitionModule = IProPlus.tagRECOGNITIONMODULE.RM_BRA;
						break;
					case OCREnum.RecognitionModule.RM_MAT:
						objRecognitionModule = IProPlus.tagRECOGNITIONMODULE.RM_MAT;
						break;
					case OCREnum.RecognitionModule.RM_ASIAN:
						objRecognitionModule = IProPlus.tagRECOGNITIONMODULE.RM_ASIAN;
						break;
					case OCREnum.RecognitionModule.RM_OMNIFONT_PLUS2W:
						objRecognitionModule = IProPlus.tagRECOGNITIONMODULE.RM_OMNIFONT_PLUS2W;
						break;
					case OCREnum.RecognitionModule.RM_BAR_AMPLIB:
						objRecognitionModule = IProPlus.tagRECOGNITIONMODULE.RM_BAR_AMPLIB;
						break;
					case OCREnum.RecognitionModule.RM_OMNIFONT_FRX:
						objRecognitionModule = IProPlus.tagRECOGNITIONMODULE.RM_OMNIFONT_FRX;
						break;
					case OCREnum.RecognitionModule.RM_OMNIFONT_PLUS3W:
						objRecognitionModule = IProPlus.tagRECOGNITIONMODULE.RM_OMNIFONT_PLUS3W;
						break;
										
				}							

				if(objRecognitionModule != tagRECOGNITIONMODULE.RM_NUMBER_OF_TYPES)
				{
					// The integer value of the engine enum indexes ModuleInfos. Any exception
					// raised by this lookup or the status reads is caught below and reported as
					// Missing.
					objRecognititionModuleInfo = CaptureEngineObj.ModuleInfos[(int)objRecognitionModule];
					if (objRecognititionModuleInfo != null)
					{
						// INIT_FAILED maps to InitError, INIT_MODULE_NOT_FOUND maps to Missing,
						// and INIT_OK maps to Available.
						switch (objRecognititionModuleInfo.InitCode)
						{
							case MODULESTATUS.INIT_FAILED:
								retVal = OCREnum.RecognitionModuleStatus.InitError;
								break;
							case MODULESTATUS.INIT_MODULE_NOT_FOUND:
								retVal = OCREnum.RecognitionModuleStatus.Missing;
								break;
							case MODULESTATUS.INIT_OK:
								retVal = OCREnum.RecognitionModuleStatus.Available;
								break;
							default:
								// Any other InitCode keeps the initial Available unless the module
								// reports a version of zero or less. For example, Version 0 gives
								// Missing and Version 3 gives Available.
								if (objRecognititionModuleInfo.Version <= 0)
								{
									retVal = OCREnum.RecognitionModuleStatus.Missing;
								}
								break;
						}
					}
					else
					{
						retVal	=	OCREnum.RecognitionModuleStatus.Missing;
					}
				}
				else
				{
					retVal = OCREnum.RecognitionModuleStatus.Missing;
				}
			}
			catch (System.Exception )
			{
				// Any failure, including a missing engine, is reported as Missing rather than
				// thrown.
				retVal = OCREnum.RecognitionModuleStatus.Missing;
			}

			return retVal;
		}

		/// <summary>
		/// Sets the timeout.
		/// </summary>
		/// <param name="objSettings">The obj settings.</param>
		internal void SetEngineOptions(Settings objSettings)
		{
			// With null settings or null ErrorSettings, the engine keeps its current timeout. The
			// engine must still be live, because the assignment below goes straight to
			// CaptureEngineObj.
			if (objSettings != null && objSettings.ErrorSettings != null)
			{
				// Clamps the timeout from below only; there is no upper limit. For example,
				// TimeOut 100 gives 500, and TimeOut 600000 is passed through unchanged.
				if (objSettings.ErrorSettings.TimeOut < MIN_TIMEOUT)
				{
					CaptureEngineObj.TimeOut = MIN_TIMEOUT;
				}
				else
				{
					CaptureEngineObj.TimeOut = objSettings.ErrorSettings.TimeOut;
				}
			}
		}

		internal String GetOCRErrorMessage(Int32 intErrorCode)
		{
			// GetOCRErrorMessage returns the engine's message text for the error code. It returns
			// an empty string when the object is marked disposed, when there is no engine, or when
			// GetErrorInfo throws. The description filled into strDesc is not returned.
			String retVal	=	String.Empty;
			String strDesc	=	String.Empty;
			
			try 
			{
				if((!IsDisposed) && (CaptureEngineObj != null))
				{
					retVal = CaptureEngineObj.GetErrorInfo(intErrorCode, ref strDesc);
				}		
			}
			catch (System.Exception){}

			return retVal;
		}

		/// <summary>
		///		Releases the document, converter and engine references held
		///		by this object and clears the singleton instance.
		/// </summary>
		public void Dispose()
		{
			// Releases the references and clears INSTANCE. The finalizer is then suppressed, so
			// Dispose(false) does not run again later for this object.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		///		Releases the references held by this object.
		/// </summary>
		/// <param name="releaseResources">Whether the document, converter and engine references are released</param>
		private void Dispose(bool releaseResources)
		{
			try 
			{
				// Only the explicit Dispose path touches the references and the singleton. The
				// finalizer skips this block entirely.
				if(releaseResources)
				{
					// ClearDocuments runs first, while the engine and CurrentDocument references
					// are still set, and only then are the references dropped.
					ClearDocuments();
					if (CurrentDocument != null)
						CurrentDocument	=	null;

					if (CurrentConverter != null)
						CurrentConverter = null;

					// and now the main object
					if (CaptureEngineObj != null)
						CaptureEngineObj = null;

					// With INSTANCE cleared, the next GetInstantce read builds and initialises a
					// new engine. IsDisposed is not changed here; GetConverter and
					// GetOCRErrorMessage still detect the released state through the null engine
					// reference.
					INSTANCE = null;
				}
				
				// Runs on both paths. It forces a collection and waits for pending finalizers
				// before returning. Any exception in this method is swallowed.
				GC.Collect();
				GC.WaitForPendingFinalizers();
			} 
			catch (Exception ) {}
		}

		internal IProPlus.Converter GetConverter(OCREnum.OutputType eOutputType)
		{
			// GetConverter looks up a converter by the description string that OCRUtil gives for
			// the output type. No match throws the not-supported code, and a released or missing
			// engine throws the null-engine code, so a non-null converter is returned whenever no
			// exception is thrown.
			IProPlus.Converter retVal = null;
			Boolean converterFound = false;

			if ((!IsDisposed) && (CaptureEngineObj != null))
			{
				// A linear scan first confirms that a converter whose Name equals the description
				// exists. String.Equals here compares ordinally and case-sensitively.
				foreach (IProPlus.Converter objConv in CaptureEngineObj.Converters)
					if (objConv.Name.Equals(OCRUtil.GetInstance.GetDescription(eOutputType)))
					{
						converterFound = true;
						break;
					}
				if (converterFound == false)
					throw new OCRExceptionClasses.GeneralOCRException(OCREnum.OCRError.OCRERR_SS_CONVERTER_NOT_SUPPORTED);
				
				// The converter is then fetched by the same description through the collection's
				// name indexer.
				retVal	=	CaptureEngineObj.Converters[OCRUtil.GetInstance.GetDescription(eOutputType)];
			}
			else
			{
				throw new OCRExceptionClasses.GeneralOCRException(OCREnum.OCRError.OCRERR_NULL_SS_ENGINE);
			}
			return retVal;
		}

		#region Support Methods for Document

		/// <summary>
		/// Enables the recognition languages of the current document that are enabled in the given collection.
		/// </summary>
		/// <param name="objLanguageCollection">The languages to enable.</param>
		internal void SetDocumentRecognitionLanguages(Languages objLanguageCollection)
		{
			// Works on CurrentDocument, so CurrentDocument must be set first. If the document or
			// the collection is null, nothing changes. An exception part way through is swallowed,
			// leaving the languages enabled up to that point.
			try
			{
				if (CurrentDocument != null && objLanguageCollection != null)
				{
					// Disabling everything first means the result is exactly the enabled, mapped
					// entries of the collection. An empty or all-disabled collection therefore
					// leaves no recognition language enabled.
					CurrentDocument.RecognitionLanguages.DisableAll();
					foreach (Language objLanguage in objLanguageCollection)
					{
						// Entries the caller has disabled are skipped. Enabling the same language
						// twice has no further effect.
						if (!objLanguage.Enabled)
							continue;

						// Stays -1 for a language with no case below, and such an entry is then
						// ignored.
						Int32 intLanguageIndex = -1;
						switch (objLanguage.RecognitionLanguage)
						{
							// Each case gives a position in the engine's language collection, for
							// example English 0, Russian 36 and Zulu 118. The order of the enum
							// values plays no part.
							case OCREnum.RecognitionLanguage.English: intLanguageIndex = 0; break;
							case OCREnum.RecognitionLanguage.German: intLanguageIndex = 1; break;
							case OCREnum.RecognitionLanguage.French: intLanguageIndex = 2; break;
							case OCREnum.RecognitionLanguage.Dutch: intLanguageIndex = 3; break;
							case OCREnum.RecognitionLanguage.Norwegian: intLanguageIndex = 4; break;
							case OCREnum.RecognitionLanguage.Swedish: intLanguageIndex = 5; break;
							case OCREnum.RecognitionLanguage.Finnish: intLanguageIndex = 6; break;
							case OCREnum.RecognitionLanguage.Danish: intLanguageIndex = 7; break;
							case OCREnum.RecognitionLanguage.Icelandic: intLanguageIndex = 8; break;
							case OCREnum.RecognitionLanguage.Portuguese: intLanguageIndex = 9; break;
							case OCREnum.RecognitionLanguage.Spanish: intLanguageIndex = 10; break;
							case OCREnum.RecognitionLanguage.Catalan: intLanguageIndex = 11; break;
							case OCREnum.RecognitionLanguage.Galician: intLanguageIndex = 12; break;
							case OCREnum.RecognitionLanguage.Italian: intLanguageIndex = 13; break;
							case OCREnum.RecognitionLanguage.Maltese: intLanguageIndex = 14; break;
							case OCREnum.RecognitionLanguage.Greek: intLanguageIndex = 15; break;
							case OCREnum.RecognitionLanguage.Polish: intLanguageIndex = 16; break;
							case OCREnum.RecognitionLanguage.Czech: intLanguageIndex = 17; break;
							case OCREnum.RecognitionLanguage.Slovakian: intLanguageIndex = 18; break;
							case OCREnum.RecognitionLanguage.Hungarian: intLanguageIndex = 19; break;
							case OCREnum.RecognitionLanguage.Slovenian: intLanguageIndex = 20; break;
							case OCREnum.RecognitionLanguage.Croation: intLanguageIndex = 21; break;
							case OCREnum.RecognitionLanguage.Romanian: intLanguageIndex = 22; break;
							case OCREnum.RecognitionLanguage.Albanian: intLanguageIndex = 23; break;
							case OCREnum.RecognitionLanguage.Turkish: intLanguageIndex = 24; break;
							case OCREnum.RecognitionLanguage.Estonian: intLanguageIndex = 25; break;
							case OCREnum.RecognitionLanguage.Latvian: intLanguageIndex = 26; break;
							case OCREnum.RecognitionLanguage.Lithuanian: intLanguageIndex = 27; break;
							case OCREnum.RecognitionLanguage.Esperanto: intLanguageIndex = 28; break;
							case OCREnum.RecognitionLanguage.SerbianLatin: intLanguageIndex = 29; break;
							case OCREnum.RecognitionLanguage.SerbianCyrillic: intLanguageIndex = 30; break;
							case OCREnum.RecognitionLanguage.Macedonian: intLanguageIndex = 31; break;
							case OCREnum.RecognitionLanguage.Moldavian: intLanguageIndex = 32; break;
							case OCREnum.RecognitionLanguage.Bulgarian: intLanguageIndex = 33; break;
							case OCREnum.RecognitionLanguage.Byelorussian: intLanguageIndex = 34; break;
							case OCREnum.RecognitionLanguage.Ukrainian: intLanguageIndex = 35; break;
							case OCREnum.RecognitionLanguage.Russian: intLanguageIndex = 36; break;
							case OCREnum.RecognitionLanguage.Chechen: intLanguageIndex = 37; break;
							case OCREnum.RecognitionLanguage.Kabardian: intLanguageIndex = 38; break;
							case OCREnum.RecognitionLanguage.Afrikaans: intLanguageIndex = 39; break;
							case OCREnum.RecognitionLanguage.Aymara: intLanguageIndex = 40; break;
							case OCREnum.RecognitionLanguage.Basque: intLanguageIndex = 41; break;
							case OCREnum.RecognitionLanguage.Bemba: intLanguageIndex = 42; break;
							case OCREnum.RecognitionLanguage.Blackfoot: intLanguageIndex = 43; break;
							case OCREnum.RecognitionLanguage.Breton: intLanguageIndex = 44; break;
							case OCREnum.RecognitionLanguage.Brazilian: intLanguageIndex = 45; break;
							case OCREnum.RecognitionLanguage.Bugotu: intLanguageIndex = 46; break;
							case OCREnum.RecognitionLanguage.Chamorro: intLanguageIndex = 47; break;
							case OCREnum.RecognitionLanguage.Chuana: intLanguageIndex = 48; break;
							case OCREnum.RecognitionLanguage.Corsican: intLanguageIndex = 49; break;
							case OCREnum.RecognitionLanguage.Crow: intLanguageIndex = 50; break;
							case OCREnum.RecognitionLanguage.Eskimo: intLanguageIndex = 51; break;
							case OCREnum.RecognitionLanguage.Faroese: intLanguageIndex = 52; break;
							case OCREnum.RecognitionLanguage.Fijian: intLanguageIndex = 53; break;
							case OCREnum.RecognitionLanguage.Frisian: intLanguageIndex = 54; break;
							case OCREnum.RecognitionLanguage.Friulian: intLanguageIndex = 55; break;
							case OCREnum.RecognitionLanguage.GaelicIrish: intLanguageIndex = 56; break;
							case OCREnum.RecognitionLanguage.GaelicScottish: intLanguageIndex = 57; break;
							case OCREnum.RecognitionLanguage.Ganda: intLanguageIndex = 58; break;
							case OCREnum.RecognitionLanguage.Guarani: intLanguageIndex = 59; break;
							case OCREnum.RecognitionLanguage.Hani: intLanguageIndex = 60; break;
							case OCREnum.RecognitionLanguage.Hawaiian: intLanguageIndex = 61; break;
							case OCREnum.RecognitionLanguage.Ido: intLanguageIndex = 62; break;
							case OCREnum.RecognitionLanguage.Indonesian: intLanguageIndex = 63; break;
							case OCREnum.RecognitionLanguage.Interlingua: intLanguageIndex = 64; break;
							case OCREnum.RecognitionLanguage.Kashubian: intLanguageIndex = 65; break;
							case OCREnum.RecognitionLanguage.Kawa: intLanguageIndex = 66; break;
							case OCREnum.RecognitionLanguage.Kikuyu: intLanguageIndex = 67; break;
							case OCREnum.RecognitionLanguage.Kongo: intLanguageIndex = 68; break;
							case OCREnum.RecognitionLanguage.Kpelle: intLanguageIndex = 69; break;
							case OCREnum.RecognitionLanguage.Kurdish: intLanguageIndex = 70; break;
							case OCREnum.RecognitionLanguage.Latin: intLanguageIndex = 71; break;
							case OCREnum.RecognitionLanguage.Luba: intLanguageIndex = 72; break;
							case OCREnum.RecognitionLanguage.Luxembourgian: intLanguageIndex = 73; break;
							case OCREnum.RecognitionLanguage.Malagasy: intLanguageIndex = 74; break;
							case OCREnum.RecognitionLanguage.Malay: intLanguageIndex = 75; break;
							case OCREnum.RecognitionLanguage.Malinke: intLanguageIndex = 76; break;
							case OCREnum.RecognitionLanguage.Maori: intLanguageIndex = 77; break;
							case OCREnum.RecognitionLanguage.Mayan: intLanguageIndex = 78; break;
							case OCREnum.RecognitionLanguage.Miao: intLanguageIndex = 79; break;
							case OCREnum.RecognitionLanguage.Minankabaw: intLanguageIndex = 80; break;
							case OCREnum.RecognitionLanguage.Mohawk: intLanguageIndex = 81; break;
							case OCREnum.RecognitionLanguage.Nahuatl: intLanguageIndex = 82; break;
							case OCREnum.RecognitionLanguage.Nyanja: intLanguageIndex = 83; break;
							case OCREnum.RecognitionLanguage.Occidental: intLanguageIndex = 84; break;
							case OCREnum.RecognitionLanguage.Ojibway: intLanguageIndex = 85; break;
							case OCREnum.RecognitionLanguage.Papiamento: intLanguageIndex = 86; break;
							case OCREnum.RecognitionLanguage.PidginEnglish: intLanguageIndex = 87; break;
							case OCREnum.RecognitionLanguage.Provencal: intLanguageIndex = 88; break;
							case OCREnum.RecognitionLanguage.Quechua: intLanguageIndex = 89; break;
							case OCREnum.RecognitionLanguage.Rhaetic: intLanguageIndex = 90; break;
							case OCREnum.RecognitionLanguage.Romany: intLanguageIndex = 91; break;
							case OCREnum.RecognitionLanguage.Ruanda: intLanguageIndex = 92; break;
							case OCREnum.RecognitionLanguage.Rundi: intLanguageIndex = 93; break;
							case OCREnum.RecognitionLanguage.Samoan: intLanguageIndex = 94; break;
							case OCREnum.RecognitionLanguage.Sardinian: intLanguageIndex = 95; break;
							case OCREnum.RecognitionLanguage.Shona: intLanguageIndex = 96; break;
							case OCREnum.RecognitionLanguage.Sioux: intLanguageIndex = 97; break;
							case OCREnum.RecognitionLanguage.Sami: intLanguageIndex = 98; break;
							case OCREnum.RecognitionLanguage.SamiLule: intLanguageIndex = 99; break;
							case OCREnum.RecognitionLanguage.SamiNorthern: intLanguageIndex = 100; break;
							case OCREnum.RecognitionLanguage.SamiSouthern: intLanguageIndex = 101; break;
							case OCREnum.RecognitionLanguage.Somali: intLanguageIndex = 102; break;
							case OCREnum.RecognitionLanguage.Sotho: intLanguageIndex = 103; break;
							case OCREnum.RecognitionLanguage.Sundanese: intLanguageIndex = 104; break;
							case OCREnum.RecognitionLanguage.Swahili: intLanguageIndex = 105; break;
							case OCREnum.RecognitionLanguage.Swazi: intLanguageIndex = 106; break;
							case OCREnum.RecognitionLanguage.Tagalog: intLanguageIndex = 107; break;
							case OCREnum.RecognitionLanguage.Tahitian: intLanguageIndex = 108; break;
							case OCREnum.RecognitionLanguage.Tinpo: intLanguageIndex = 109; break;
							case OCREnum.RecognitionLanguage.Tongan: intLanguageIndex = 110; break;
							case OCREnum.RecognitionLanguage.Tun: intLanguageIndex = 111; break;
							case OCREnum.RecognitionLanguage.Visayan: intLanguageIndex = 112; break;
							case OCREnum.RecognitionLanguage.Welsh: intLanguageIndex = 113; break;
							case OCREnum.RecognitionLanguage.Sorbian: intLanguageIndex = 114; break;
							case OCREnum.RecognitionLanguage.Wolof: intLanguageIndex = 115; break;
							case OCREnum.RecognitionLanguage.Xhosa: intLanguageIndex = 116; break;
							case OCREnum.RecognitionLanguage.Zapotec: intLanguageIndex = 117; break;
							case OCREnum.RecognitionLanguage.Zulu: intLanguageIndex = 118; break;
						}

						// Only mapped languages are switched on, through the document's language
						// indexer.
						if (intLanguageIndex >= 0)
							CurrentDocument.RecognitionLanguages[intLanguageIndex].Enabled = true;
					}
				}
			}
			catch (System.Exception ) {}
		}

		/// <summary>
		/// Sets the options of the given converter from the output settings.
		/// </summary>
		/// <param name="objConverter">The converter.</param>
		/// <param name="objSettings">The settings.</param>
		/// <param name="currentProcessingFileType">The type of the file being processed.</param>
		internal void SetConverterOptions(IProPlus.Converter objConverter, Settings objSettings, OCREnum.ProcessingFileType currentProcessingFileType)
		{
			// Missing settings, PDF output settings or converter stop the call with the
			// null-settings error before any property is written.
			if (objSettings == null || objSettings.PdfOutputSettings == null || objConverter == null)
				throw new OCRExceptionClasses.GeneralOCRException(OCREnum.OCRError.OCRERR_NULL_OCR_SETTINGS);

			// -1 stands for "not configured". Only a DWORD value of exactly 1 under the PDF output
			// subkey in HKLM enables thumbnails, and a missing value, a non-Int32 value, 0 or 2
			// all give false. The result overwrites CreatePdfThumbnails in the caller's settings
			// object.
			Int32 intCreateThumbnails = -1;
			Object objRegistryValue = OCRUtil.GetInstance.GetHiveKeyValue("CreateThumbnails", OCRUtil.OCR_PDF_OUTPUT_SETTINGS_SUBKEY,
				OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE, OCRUtil.WindowsRegistryValueType.DWORD, null, false);
			if (objRegistryValue != null && objRegistryValue is Int32)
			{
				intCreateThumbnails = (Int32)objRegistryValue;
			}
			objSettings.PdfOutputSettings.CreatePdfThumbnails = (intCreateThumbnails == 1);

			// The converter is chosen by its exact Name. The four PDF variants share one routine,
			// and every other name keeps the converter's defaults.
			switch (objConverter.Name)
			{
				case "Converters.Text.PDF":
				case "Converters.Text.PDFImageOnText":
				case "Converters.Text.PDFImageSubst":
				case "Converters.Text.PDFEdited":
					// An exception from the PDF routine is swallowed. Properties written before
					// the failure stay set, and the rest are skipped.
					try
					{
						SetPdfConverterOptions(objConverter, objSettings, currentProcessingFileType);
					}
					catch (System.Exception ) {}
					break;
				// The plain-text and Unicode-text branches write the same properties. UText
				// additionally sets IntelUnicodeByteOrder from UseLittleEndian. A null
				// TextOutputSettings leaves the converter untouched.
				case "Converters.Text.Text":
					try
					{
						if (objSettings.TextOutputSettings != null)
						{
							SetConverterProperty(objConverter, "ConvertTabs", objSettings.TextOutputSettings.ConvertTabsToSpaces);
							SetConverterProperty(objConverter, "LineBreak", objSettings.TextOutputSettings.LineBreakCharacters);
							SetConverterProperty(objConverter, "LineBreaks", objSettings.TextOutputSettings.InsertLineBreaks);
							SetConverterProperty(objConverter, "PageBreak", objSettings.TextOutputSettings.PageBreakCharacters);
							SetConverterProperty(objConverter, "PageBreaks", objSettings.TextOutputSettings.InsertPageBreaks);
						}
					}
					catch (System.Exception ) {}
					break;
				case "Converters.Text.UText":
					try
					{
						if (objSettings.TextOutputSettings != null)
						{
							SetConverterProperty(objConverter, "ConvertTabs", objSettings.TextOutputSettings.ConvertTabsToSpaces);
							SetConverterProperty(objConverter, "IntelUnicodeByteOrder", objSettings.TextOutputSettings.UseLittleEndian);
							SetConverterProperty(objConverter, "LineBreak", objSettings.TextOutputSettings.LineBreakCharacters);
							SetConverterProperty(objConverter, "LineBreaks", objSettings.TextOutputSettings.InsertLineBreaks);
							SetConverterProperty(objConverter, "PageBreak", objSettings.TextOutputSettings.PageBreakCharacters);
							SetConverterProperty(objConverter, "PageBreaks", objSettings.TextOutputSettings.InsertPageBreaks);
						}
					}
					catch (System.Exception ) {}
					break;
				default:
					// the remaining converters keep their default options
					break;
			}
		}

		/// <summary>
		/// Sets the options of a PDF converter from the PDF output settings.
		/// </summary>
		private static void SetPdfConverterOptions(IProPlus.Converter objConverter, Settings objSettings, OCREnum.ProcessingFileType currentProcessingFileType)
		{
			// Automatic stays in force when image-only output is off and the file type matches
			// none of the three cases below.
			OCREnum.ConversionColor eColor = OCREnum.ConversionColor.Automatic;

			if (objSettings.PdfOutputSettings == null)
				return;

			// Each line writes one converter property through SetConverterProperty. A property the
			// converter does not have is skipped without stopping the others.
			SetConverterProperty(objConverter, "AdditionalFonts", objSettings.PdfOutputSettings.EmbedExternalFonts);
			SetConverterProperty(objConverter, "Bullets", objSettings.PdfOutputSettings.RetainBullets);
			SetConverterProperty(objConverter, "Crossrefs", objSettings.PdfOutputSettings.RetainCrossReferences);
			SetConverterProperty(objConverter, "DropCaps", objSettings.PdfOutputSettings.RetainDropCaps);
			SetConverterProperty(objConverter, "NeedTaggedInfo", objSettings.PdfOutputSettings.CreateTaggedPdf);
			SetConverterProperty(objConverter, "PDFThumbnail", objSettings.PdfOutputSettings.CreatePdfThumbnails);
			SetConverterProperty(objConverter, "RuleLines", objSettings.PdfOutputSettings.RetainRuleLines);
			// ShowPdfFormLayer drives both the form processing mode and the form visibility
			// property.
			SetConverterProperty(objConverter, "ProccesingMode.PDFForms", objSettings.PdfOutputSettings.ShowPdfFormLayer);
			SetConverterProperty(objConverter, "PDFFormVisuality", objSettings.PdfOutputSettings.ShowPdfFormLayer);
			SetConverterProperty(objConverter, "ProccesingMode.ShowBackgroundImage", objSettings.PdfOutputSettings.ShowImageLayer);
			// ShowText is the inverse of image-only output: when OutputAsImageOnlyPdf is true, the
			// converter writes no text.
			SetConverterProperty(objConverter, "ProccesingMode.ShowText", !objSettings.PdfOutputSettings.OutputAsImageOnlyPdf);
			// Outlines are always turned off, whatever the settings hold.
			SetConverterProperty(objConverter, "OutlineProps.Outline", false);
			SetConverterProperty(objConverter, "OutlineProps.OutlineNumbering", false);
			SetConverterProperty(objConverter, "OutlineProps.OutlinePageName", String.Empty);

			// colour of the output
			if (objSettings.PdfOutputSettings.OutputAsImageOnlyPdf)
			{
				// Image-only output takes its colour from its own setting. Otherwise the colour
				// comes from the processing settings that match the file type.
				eColor = objSettings.PdfOutputSettings.OutputAsImageOnlyPdfColor;
			}
			else
			{
				switch (currentProcessingFileType)
				{
					case OCREnum.ProcessingFileType.DOCUMENT:
						eColor = objSettings.DocumentProcessing.Color;
						break;
					case OCREnum.ProcessingFileType.IMAGE:
						eColor = objSettings.ImageProcessing.Color;
						break;
					case OCREnum.ProcessingFileType.PDF:
						eColor = objSettings.PdfProcessing.Color;
						break;
				}
			}

			switch (objSettings.PdfOutputSettings.OutputQuality)
			{
				// Automatic quality depends on the chosen colour. Colour, grayscale and automatic
				// get the quality codes: QUALITY compatibility, MRC off and high colour quality.
				// Monochrome and any other value get the size codes with MRC on. For example,
				// Automatic with Monochrome calls SetPdfQuality(SIZE, ON, SIZE).
				case OCREnum.PdfQuality.Automatic:
					if (eColor == OCREnum.ConversionColor.Automatic || eColor == OCREnum.ConversionColor.Color || eColor == OCREnum.ConversionColor.GrayScale)
					{
						SetPdfQuality(objConverter, PDF_COMPATIBILITY_QUALITY, MRC_OFF, COLOR_QUALITY_HIGH);
						// These two assignments change the settings object, not the converter.
						// Grayscale ends up with PerformDctCompression true and
						// DctCompressionLevel 40.
						objSettings.PdfOutputSettings.PerformDctCompression = true;
						if (eColor == OCREnum.ConversionColor.GrayScale)
						{
							objSettings.PdfOutputSettings.DctCompressionLevel = 40;
						}
					}
					else
					{
						SetPdfQuality(objConverter, PDF_COMPATIBILITY_SIZE, MRC_ON, COLOR_QUALITY_SIZE);
					}
					break;
				case OCREnum.PdfQuality.OptimizeSize:
					SetPdfQuality(objConverter, PDF_COMPATIBILITY_SIZE, MRC_ON, COLOR_QUALITY_SIZE);
					break;
				case OCREnum.PdfQuality.OptimizeQuality:
					SetPdfQuality(objConverter, PDF_COMPATIBILITY_QUALITY, MRC_OFF, COLOR_QUALITY_HIGH);
					break;
			}

			// Runs after the quality switch and writes Compatibility again. Any listed version
			// therefore replaces the SIZE or QUALITY code that SetPdfQuality wrote, while an
			// unlisted value keeps that code.
			switch (objSettings.PdfOutputSettings.Compatibility)
			{
				case OCREnum.PdfCompatibility.PDF10:
					SetConverterProperty(objConverter, "Compatibility", PDF_COMPATIBILITY_10);
					break;
				case OCREnum.PdfCompatibility.PDF11:
					SetConverterProperty(objConverter, "Compatibility", PDF_COMPATIBILITY_11);
					break;
				case OCREnum.PdfCompatibility.PDF12:
					SetConverterProperty(objConverter, "Compatibility", PDF_COMPATIBILITY_12);
					break;
				case OCREnum.PdfCompatibility.PDF13:
					SetConverterProperty(objConverter, "Compatibility", PDF_COMPATIBILITY_13);
					break;
				case OCREnum.PdfCompatibility.PDF14:
					SetConverterProperty(objConverter, "Compatibility", PDF_COMPATIBILITY_14);
					break;
				case OCREnum.PdfCompatibility.PDF15:
					SetConverterProperty(objConverter, "Compatibility", PDF_COMPATIBILITY_15);
					break;
				case OCREnum.PdfCompatibility.PDFA:
					SetConverterProperty(objConverter, "Compatibility", PDF_COMPATIBILITY_A);
					break;
			}

			// Flate compresses contents and fonts without an image codec. Lossless adds JBIG2 for
			// monochrome and grayscale, and JPEG2000 for colour and any other colour value,
			// including Automatic. None turns all compression off. For example, Lossless with
			// GrayScale calls SetPdfCompression(true, true, false).
			switch (objSettings.PdfOutputSettings.Compression)
			{
				case OCREnum.PdfCompression.Flate:
					SetPdfCompression(objConverter, true, false, false);
					break;
				case OCREnum.PdfCompression.Lossless:
					switch (eColor)
					{
						case OCREnum.ConversionColor.Monochrome:
						case OCREnum.ConversionColor.GrayScale:
							SetPdfCompression(objConverter, true, true, false);
							break;
						case OCREnum.ConversionColor.Color:
						default:
							SetPdfCompression(objConverter, true, false, true);
							break;
					}
					break;
				case OCREnum.PdfCompression.None:
					SetPdfCompression(objConverter, false, false, false);
					break;
			}

			// hyperlinks are not allowed in PDF/A
			Boolean blnHyperlinks = objSettings.PdfOutputSettings.CreateExternalHyperlinks && objSettings.PdfOutputSettings.Compatibility != OCREnum.PdfCompatibility.PDFA;
			// One flag drives all four URL properties. CreateExternalHyperlinks true with PDF14
			// gives true; the same setting with PDFA gives false.
			SetConverterProperty(objConverter, "URLProps.URLBackgroundDef", blnHyperlinks);
			SetConverterProperty(objConverter, "URLProps.URLForegroundDef", blnHyperlinks);
			SetConverterProperty(objConverter, "URLProps.URLHighlight", blnHyperlinks);
			SetConverterProperty(objConverter, "URLProps.URLUnderline", blnHyperlinks);

			// Without a Security object no PDFSecurity property is written, so the converter keeps
			// whatever security type it already had.
			if (objSettings.PdfOutputSettings.Security != null)
			{
				// An encryption mode with no case here leaves PDFSecurity.Type unchanged, but the
				// permissions below are still written because it is not None.
				switch (objSettings.PdfOutputSettings.Security.EncryptionMode)
				{
					case OCREnum.PdfEncryptionMode.None:
						SetConverterProperty(objConverter, "PDFSecurity.Type", PDF_SECURITY_NONE);
						break;
					case OCREnum.PdfEncryptionMode.RC4_128Bit:
						SetConverterProperty(objConverter, "PDFSecurity.Type", PDF_SECURITY_RC4_128);
						break;
					case OCREnum.PdfEncryptionMode.RC4_40Bit:
						SetConverterProperty(objConverter, "PDFSecurity.Type", PDF_SECURITY_RC4_40);
						break;
				}

				// Permissions and passwords are written only when encryption is on. A null
				// password is sent as an empty string, because the null-coalescing operator
				// substitutes String.Empty.
				if (objSettings.PdfOutputSettings.Security.EncryptionMode != OCREnum.PdfEncryptionMode.None)
				{
					SetConverterProperty(objConverter, "PDFSecurity.EnableAdd", objSettings.PdfOutputSettings.Security.AllowChangingAnnotation);
					SetConverterProperty(objConverter, "PDFSecurity.EnableAssemble", objSettings.PdfOutputSettings.Security.AllowDocumentAssembly);
					SetConverterProperty(objConverter, "PDFSecurity.EnableCopy", objSettings.PdfOutputSettings.Security.AllowSelectionCopyingContent);
					SetConverterProperty(objConverter, "PDFSecurity.EnableExtract", objSettings.PdfOutputSettings.Security.AllowContentAccessibility);
					SetConverterProperty(objConverter, "PDFSecurity.EnableForms", objSettings.PdfOutputSettings.Security.AllowFormFieldFillIn);
					SetConverterProperty(objConverter, "PDFSecurity.EnableModify", objSettings.PdfOutputSettings.Security.AllowChangingDocument);
					SetConverterProperty(objConverter, "PDFSecurity.EnablePrint", objSettings.PdfOutputSettings.Security.AllowPrinting);
					SetConverterProperty(objConverter, "PDFSecurity.EnablePrintQ", objSettings.PdfOutputSettings.Security.AllowHighQualityPrinting);
					SetConverterProperty(objConverter, "PDFSecurity.OwnerPassword", objSettings.PdfOutputSettings.Security.SecurityPassword ?? String.Empty);
					SetConverterProperty(objConverter, "PDFSecurity.UserPassword", objSettings.PdfOutputSettings.Security.OpenPassword ?? String.Empty);
				}
			}
		}

		/// <summary>
		/// Sets the compatibility, MRC and colour quality properties of a PDF converter.
		/// </summary>
		private static void SetPdfQuality(IProPlus.Converter objConverter, Int32 intCompatibility, Int32 intUseMRC, Int32 intColorQuality)
		{
			// Writes the three properties in order, each through SetConverterProperty, so a
			// rejected property does not prevent the other two from being written.
			SetConverterProperty(objConverter, "Compatibility", intCompatibility);
			SetConverterProperty(objConverter, "UseMRC", intUseMRC);
			SetConverterProperty(objConverter, "ColorQuality", intColorQuality);
		}

		/// <summary>
		/// Sets the compression properties of a PDF converter.
		/// </summary>
		private static void SetPdfCompression(IProPlus.Converter objConverter, Boolean blnCompress, Boolean blnUseJBIG2, Boolean blnUseJPEG2000)
		{
			// blnCompress switches content compression, TrueType font compression and Flate on or
			// off together. LZW is turned off on every call.
			SetConverterProperty(objConverter, "Compression.CompForContents", blnCompress);
			SetConverterProperty(objConverter, "Compression.CompForTTF", blnCompress);
			SetConverterProperty(objConverter, "Compression.UseFlate", blnCompress);
			SetConverterProperty(objConverter, "Compression.UseJBIG2", blnUseJBIG2);
			SetConverterProperty(objConverter, "Compression.UseJPEG2000", blnUseJPEG2000);
			SetConverterProperty(objConverter, "Compression.UseLZWInsteadOfFlate", false);
		}

		/// <summary>
		/// Sets a single property of a converter. A property the converter lacks keeps its default
		/// and does not stop the options after it.
		/// </summary>
		private static void SetConverterProperty(IProPlus.Converter objConverter, String strPropertyName, Object objValue)
		{
			try
			{
				// The name lookup and the value assignment both sit inside the try, so an unknown
				// property name and a value the converter rejects are both ignored.
				objConverter[strPropertyName].Value = objValue;
			}
			catch (System.Exception ) {}
		}

		/// <summary>
		/// Reads the user dictionary.
		/// </summary>
		/// <param name="strUserDictionaryPath">The STR user dictionary path.</param>
		/// <param name="objUserDictionary">The obj user dictionary.</param>
		/// <returns></returns>
		private OCREnum.OCRError ReadUserDictionary(string strUserDictionaryPath, out OCRUserDictionary objUserDictionary)
		{
			// Returns one of four codes: SUCCESS with a one-section dictionary, UD_NO_WORDS when
			// no line was added, UD_NOT_FOUND when the file does not exist, and UD_LOAD_FAILURE on
			// any exception. objUserDictionary stays null unless the result is SUCCESS.
			TextReader objDictFileReader = null;
			string strSingleLine = null;
			Envision.OCRUserDictionarySection objUD = null;
			objUserDictionary = null;
			try
			{
				if (System.IO.File.Exists(strUserDictionaryPath))
				{
					// The reader detects the encoding from a byte order mark, if the file has one.
					objDictFileReader = new StreamReader(strUserDictionaryPath, true);
					objUD = new OCRUserDictionarySection();
					while ((strSingleLine = objDictFileReader.ReadLine()) != null)
					{
						// Empty lines and lines that checkForDuplicateWords reports are skipped.
						// Each added word is trimmed before it is stored.
						if (strSingleLine.Length > 0 && !objUD.checkForDuplicateWords(strSingleLine))
						{
							objUD.AddSpellingWord(strSingleLine.Trim());
						}
					}
					// A file containing only empty or duplicate lines yields an empty section.
					// That case returns UD_NO_WORDS instead of creating a dictionary.
					if (objUD.Count() > 0)
					{
						objUserDictionary = new OCRUserDictionary();
						objUserDictionary.AddUserDictionarySection(objUD);
						return OCREnum.OCRError.SUCCESS;
					}
					else
					{
						return OCREnum.OCRError.OCRERR_UD_NO_WORDS;
					}

				}
				else
				{
					return OCREnum.OCRError.OCRERR_UD_NOT_FOUND;
				}
			}
			catch (System.Exception )
			{
				return OCREnum.OCRError.OCRERR_UD_LOAD_FAILURE;
			}
			finally
			{
				// The finally block closes the reader on every return, including the early returns
				// inside the try and the return from the catch.
				if (objDictFileReader != null)
					objDictFileReader.Close();
			}
		}

		/// <summary>
		///		Sets standard properties of the document object from the settings
		///		and languages passed in as parameters.
		/// </summary>
		/// <param name="eSourceProcessFileType"></param>
		/// <param name="objDocument"></param>
		/// <param name="objSettings"></param>
		/// <param name="objLanguages"></param>
		public void SetDocumentObject(OCREnum.ProcessingFileType eSourceProcessFileType, IProPlus.Document objDocument, Settings objSettings, Languages objLanguages)
		{
			// Nothing is set when the document, the settings or the languages argument is null.
			if (objDocument != null && objSettings != null && objLanguages != null)
			{
				// Form zoning is turned off, so columns, graphics and tables get the
				// paragraph-analysis zoning values.
				objDocument.AutoZoning_Form = false;
				if (objDocument.AutoZoning_Form == true)
				{
					objDocument.AutoZoning_Column = 1;
					objDocument.AutoZoning_Graphics = (int)tagZONING_GRAPHICS.ZTG_FORM_ANALYZE;
					objDocument.AutoZoning_Table = (int)tagZONING_TABLE.ZTT_FORM_ANALYZE;
				}
                else
				{
					objDocument.AutoZoning_Column = (int)tagZONING_COLUMN.ZTC_PARA_ANALYZE;
					objDocument.AutoZoning_Graphics = (int)tagZONING_GRAPHICS.ZTG_PARA_ANALYZE;
					objDocument.AutoZoning_Table = (int)tagZONING_TABLE.ZTT_PARA_ANALYZE;
				}

				//set the suitable binarization method
				objDocument.Binarization = IProPlus.tagIMG_CONVERSION.ICNV_TO_BW_THRESHOLD;

				//**************set the colour handling*********
				//retrieve image quality setting
				if (objSettings.PdfOutputSettings != null && objSettings.PdfOutputSettings.OutputAsImageOnlyPdf)
				{
					// Automatic and Color both keep the source image format. Monochrome and
					// GrayScale convert with a threshold. Any other value leaves Conversion as it
					// was.
					switch (objSettings.PdfOutputSettings.OutputAsImageOnlyPdfColor)
					{
						case OCREnum.ConversionColor.Automatic:
							objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_SOURCE; // PDF Output images retain original color and format of original bitmap
							break;
						case OCREnum.ConversionColor.Color:
							objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_SOURCE;
							break;
						case OCREnum.ConversionColor.Monochrome:
							objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_TO_BW_THRESHOLD;
							break;
						case OCREnum.ConversionColor.GrayScale:
							objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_TO_GRAY_THRESHOLD;
							break;
						default:
							break;
					}
				}
				else
				{
					// Otherwise the processing settings of the source file type choose the
					// conversion. A missing settings object falls back to keeping the source
					// format, and a file type outside the three cases leaves Conversion unchanged.
					switch (eSourceProcessFileType)
					{
						case OCREnum.ProcessingFileType.DOCUMENT:
							if (objSettings.DocumentProcessing != null)
							{
								switch (objSettings.DocumentProcessing.Color)
								{
									case OCREnum.ConversionColor.Automatic:
										objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_SOURCE;
										break;
									case OCREnum.ConversionColor.Color:
										objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_SOURCE;
										break;
									case OCREnum.ConversionColor.Monochrome:
										objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_TO_BW_THRESHOLD;
										break;
									case OCREnum.ConversionColor.GrayScale:
										objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_TO_GRAY_THRESHOLD;
										break;
									default:
										break;
								}
							}
							else
							{
								objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_SOURCE;
							}
							break;
						case OCREnum.ProcessingFileType.IMAGE:
							if (objSettings.ImageProcessing != null)
							{
								switch (objSettings.ImageProcessing.Color)
								{
									case OCREnum.ConversionColor.Automatic:
										objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_SOURCE;
										break;
									case OCREnum.ConversionColor.Color:
										objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_SOURCE;
										break;
									case OCREnum.ConversionColor.Monochrome:
										objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_TO_BW_THRESHOLD;
										break;
									case OCREnum.ConversionColor.GrayScale:
										objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_TO_GRAY_THRESHOLD;
										break;
									default:
										break;
								}
							}
							else
							{
								objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_SOURCE;
							}
							break;
						case OCREnum.ProcessingFileType.PDF:
							if (objSettings.PdfProcessing != null)
							{
								switch (objSettings.PdfProcessing.Color)
								{
									case OCREnum.ConversionColor.Automatic:
										objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_SOURCE;
										break;
									case OCREnum.ConversionColor.Color:
										objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_SOURCE;
										break;
									case OCREnum.ConversionColor.Monochrome:
										objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_TO_BW_THRESHOLD;
										break;
									case OCREnum.ConversionColor.GrayScale:
										objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_TO_GRAY_THRESHOLD;
										break;
									default:
										break;
								}
							}
							else
							{
								objDocument.Conversion = IProPlus.tagIMG_CONVERSION.ICNV_SOURCE;
							}
							break;
					}
				}

				// toggle the brightness according to colour option
				// set the actual values given back from the conversion stage
				switch (objDocument.Conversion)
				{
					// Reads back the Conversion chosen above. Threshold black-and-white gets
					// brightness 68, and the set-threshold mode gets a threshold of 175. Source
					// and grayscale conversions keep their brightness values.
					case IProPlus.tagIMG_CONVERSION.ICNV_TO_BW_THRESHOLD:
						objDocument.Brightness = 68;
						break;
					case IProPlus.tagIMG_CONVERSION.ICNV_TO_BW_SET_THRESHOLD:
						objDocument.BrightnessThreshold = 175;
						break;
				}

				//**************assigne user dictionary*********
				if (objSettings.PdfOutputSettings != null && objSettings.PdfOutputSettings.OutputAsImageOnlyPdf)
				{
					// Image-only output turns spell checking and correction off, whatever
					// spell-check language the caller chose.
					objDocument.Correction = false;
					objDocument.Check = false;
					objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_NONE;
				}
				else
				{
					switch (objLanguages.SpellCheckLanguage)
					{
						case OCREnum.SpellingCorrectionLanguage.NoSpellCheck: //Default Value
							objDocument.Correction = false;
							objDocument.Check = false;
							objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_NONE;
							break;
						// Falls back to automatic spell language with checking on when the
						// dictionary file is missing, empty or unreadable, and when building the
						// engine dictionary fails.
						case OCREnum.SpellingCorrectionLanguage.UserDictionary:
							OCRUserDictionary objUserDictionary;
							OCREnum.OCRError objOCRError = ReadUserDictionary(objLanguages.UserDictionaryPath, out objUserDictionary);
							if (objOCRError == OCREnum.OCRError.SUCCESS && objUserDictionary != null)
							{
								try
								{
									// The user dictionary is rebuilt from the text file and saved
									// in the engine's format to a temporary file, so the word list
									// stays as it is. That file is then attached to the current
									// document. Every word is added under the section name of the
									// section it came from.
									string strEngineDictionaryPath = Path.Combine(Path.GetTempPath(), OCRUtil.GetInstance.GenerateTempFileName("ud"));
									// Create opens a new dictionary in the engine's manager. Close
									// is called on the success path and in the catch below.
									CaptureEngineObj.UDManager.Create();
									foreach (OCRUserDictionarySection ObjOCRUserDictionarySection in objUserDictionary)
									{
										foreach (string word in ObjOCRUserDictionarySection)
										{
											CaptureEngineObj.UDManager.UDSections.Add(ObjOCRUserDictionarySection.SectionName).UDItems.Add(word, ITEMATTRIBUTE.IATTRIB_NONE);
										}
									}
									// The dictionary is saved and attached through
									// CurrentDocument, while the spelling flags go on objDocument.
									// CurrentDocument must therefore be set before this runs.
									CaptureEngineObj.UDManager.SaveAs(strEngineDictionaryPath, CurrentDocument);
									CaptureEngineObj.UDManager.Close();
									objDocument.Correction = true;
									objDocument.Check = true;
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_NONE;
									CurrentDocument.SetUserDictionary(strEngineDictionaryPath, false, null);
								}
								catch (Exception )
								{
									if (CaptureEngineObj.UDManager != null)
										CaptureEngineObj.UDManager.Close();
									objDocument.Correction = true;
									objDocument.Check = true;
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_AUTO;
								}
							}
							else
							{
								objDocument.Correction = true;
								objDocument.Check = true;
								objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_AUTO;
							}
							break;
						default:
							// Every other choice turns checking and correction on and maps to the
							// engine's language constant. Automatic and any unlisted language get
							// LANG_AUTO.
							objDocument.Correction = true;
							objDocument.Check = true;
							switch (objLanguages.SpellCheckLanguage)
							{
								case OCREnum.SpellingCorrectionLanguage.Automatic:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_AUTO;
									break;
								case OCREnum.SpellingCorrectionLanguage.Catalan:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_CATALAN;
									break;
								case OCREnum.SpellingCorrectionLanguage.Czech:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_CZECH;
									break;
								case OCREnum.SpellingCorrectionLanguage.Danish:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_DANISH;
									break;
								case OCREnum.SpellingCorrectionLanguage.Dutch:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_DUTCH;
									break;
								case OCREnum.SpellingCorrectionLanguage.English:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_ENGLISH;
									break;
								case OCREnum.SpellingCorrectionLanguage.Finnish:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_FINNISH;
									break;
								case OCREnum.SpellingCorrectionLanguage.French:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_FRENCH;
									break;
								case OCREnum.SpellingCorrectionLanguage.German:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_GERMAN;
									break;
								case OCREnum.SpellingCorrectionLanguage.Greek:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_GREEK;
									break;
								case OCREnum.SpellingCorrectionLanguage.Hungarian:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_HUNGARIAN;
									break;
								case OCREnum.SpellingCorrectionLanguage.Italian:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_ITALIAN;
									break;
								case OCREnum.SpellingCorrectionLanguage.Norwegian:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_NORWEGIAN;
									break;
								case OCREnum.SpellingCorrectionLanguage.Polish:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_POLISH;
									break;
								case OCREnum.SpellingCorrectionLanguage.Portuguese:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_PORTUGUESE;
									break;
								case OCREnum.SpellingCorrectionLanguage.Slovenian:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_SLOVENIAN;
									break;
								case OCREnum.SpellingCorrectionLanguage.Spanish:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_SPANISH;
									break;
								case OCREnum.SpellingCorrectionLanguage.Swedish:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_SWEDISH;
									break;
								default:
									objDocument.SpellLanguage = IProPlus.tagLANGUAGES.LANG_AUTO;
									break;
							}
							break;
					}
				}

				//**********Retrieve recognition settings
				if (objSettings.RecognitionSettings != null)
				{
					// Downsampling is turned off. OPI resolution enhancement is used only when a
					// path is set and that file exists; otherwise enhancement is automatic.
					objDocument.DownSample = false;
					if (objSettings.RecognitionSettings.OPIPath != null )
					{
						if ( OCRUtil.GetInstance.FileExists(objSettings.RecognitionSettings.OPIPath) )
							objDocument.ResEnhancement = tagIMG_RESENH.IRES_OPI;
						else
						objDocument.ResEnhancement = tagIMG_RESENH.IRES_AUTOMATIC;
					}
					else 
						objDocument.ResEnhancement = tagIMG_RESENH.IRES_AUTOMATIC;

					// Accuracy sets the decomposition method and the trade-off together. A value
					// with no case leaves both unchanged.
					switch (objSettings.RecognitionSettings.Accuracy)
					{
						case OCREnum.Accuracy.Accurate:
							objDocument.DecompMethod = IProPlus.tagIMG_DECOMP.IMETHOD_BEST;
							objDocument.RMTradeOff = IProPlus.tagRMTRADEOFF.RMTO_ACCURACY_OCR;
							break;
						case OCREnum.Accuracy.Balanced:
							objDocument.DecompMethod = IProPlus.tagIMG_DECOMP.IMETHOD_BALANCED;
							objDocument.RMTradeOff = IProPlus.tagRMTRADEOFF.RMTO_NORMAL;
							break;
						case OCREnum.Accuracy.Fast:
							objDocument.DecompMethod = IProPlus.tagIMG_DECOMP.IMETHOD_AUTO;
							objDocument.RMTradeOff = IProPlus.tagRMTRADEOFF.RMTO_SPEED_OCR;
							break;
					}
					switch (objSettings.RecognitionSettings.Despeckle)
					{
						case OCREnum.Despeckle.Yes:
							objDocument.DespeckleMode = true;
							break;
						case OCREnum.Despeckle.No:
							objDocument.DespeckleMode = false;
							break;
					}
					switch (objSettings.RecognitionSettings.Deskew)
					{
						case OCREnum.Deskew.Yes:
							objDocument.Deskew = IProPlus.tagIMG_DESKEW.IMTD_YES;
							break;
						case OCREnum.Deskew.No:
							objDocument.Deskew = IProPlus.tagIMG_DESKEW.IMTD_NO;
							break;
						// UserDefined is the only deskew case that also writes the slope, taken
						// from DeskewSlope.
						case OCREnum.Deskew.UserDefined:
							objDocument.Deskew = IProPlus.tagIMG_DESKEW.IMTD_DEFINE;
							objDocument.Slope = objSettings.RecognitionSettings.DeskewSlope;
							break;
					}
					switch (objSettings.RecognitionSettings.Rotation)
					{
						case OCREnum.Rotate.Automatic:
							objDocument.Rotation = IProPlus.tagIMG_ROTATE.IRO_90_AUTOMATIC;
							break;
						case OCREnum.Rotate.Down:
							objDocument.Rotation = IProPlus.tagIMG_ROTATE.IRO_180_DOWN;
							break;
						case OCREnum.Rotate.Left:
							objDocument.Rotation = IProPlus.tagIMG_ROTATE.IRO_270_LEFT;
							break;
						case OCREnum.Rotate.No:
							objDocument.Rotation = IProPlus.tagIMG_ROTATE.IRO_000_NO;
							break;
						case OCREnum.Rotate.Right:
							objDocument.Rotation = IProPlus.tagIMG_ROTATE.IRO_90_RIGHT;
							break;
					}
					switch (objSettings.RecognitionSettings.Inversion)
					{
						case OCREnum.Invert.Automatic:
							objDocument.Inversion = IProPlus.tagIMG_INVERT.IMTD_AUTOMATIC;
							break;
						case OCREnum.Invert.No:
							objDocument.Inversion = IProPlus.tagIMG_INVERT.IMTD_NO;
							break;
						case OCREnum.Invert.Yes:
							objDocument.Inversion = IProPlus.tagIMG_INVERT.IMTD_YES;
							break;
					}

					// A ThreadCountHandling value with no case leaves the document's thread count
					// unchanged.
					switch (objSettings.RecognitionSettings.ThreadCountHandling)
					{
						case OCREnum.ThreadCountHandling.Automatic:
							// OCR engine determines the number of OCR threads.
							objDocument.OCRThreadCount = 0;
							break;
						case OCREnum.ThreadCountHandling.Defined:
							// the defined thread count is limited to two threads per processor
							Int32 intMaxThreadCount = OCRUtil.GetInstance.GetProcessorCount() * 2;
							// The cap is twice the processor count. For example, with 4 processors
							// the cap is 8, so a requested 12 becomes 8 and a requested 3 stays 3.
							if (objSettings.RecognitionSettings.ThreadCount > intMaxThreadCount)
								objDocument.OCRThreadCount = intMaxThreadCount;
							else
								objDocument.OCRThreadCount = objSettings.RecognitionSettings.ThreadCount;
							break;
					}
				}

				// boolean that determines whether we want to recognize the header and footer
				objDocument.LookForHeaderFooter = true;

				// Turn on lookForHyperlinks for all types of conversion output
				objDocument.LookForHyperlinks = true;

				// From here on, the values are the same whatever the settings, the file type or
				// the output format.
				objDocument.NongriddedTableDetect = true;

				// See if we need to keepOCR and original images for a pdf output
				objDocument.KeepOCRImage = false;
				objDocument.KeepOriginalImage = false;

				objDocument.RetainColor = tagRETAINCOLOR.RETAIN_INRECOG_ANDOUT;
			}
		}
		#endregion
	}
}
