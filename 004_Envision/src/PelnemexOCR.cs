using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace Envision
{
	/// <summary>
	/// Class is used to create of Pelnemex OCR Engine.
	/// </summary>
	[Guid("6e8d80a4-f7e8-11db-8314-0800200c9a66")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ComVisible(true)]
	public partial class PelnemexOCR : IDisposable
	{
		#region Private Members
		// This member is used to make sure dispose has been called
		private bool	m_blnIsDisposed					= true;
		private bool	m_blnIsRegisteredUser;
		private OCREngine m_objEngine;
		private Settings m_objSettings;
		private Languages m_objLangCollection;
		private Info m_objInfo;
		private StatisticsCollection  m_objDocumentStatistics;
		private DocInputs m_objImageOutputDocInputs;
		private DocOutputs m_objImageOutputDocOuputs;
		private DocInputs m_objDocInputs;
		private DocOutputs m_objDocOutputs;
		private DocInputs m_objSplitDocInputs;
		private DocOutputs m_objSplitDocOutputs;
		private Zones zones;
		#endregion

		#region Private Properties

		/// <summary>
		/// Gets and Sets if the user is registered or not
		/// </summary>
		private bool IsRegisteredUser
		{
			get { return m_blnIsRegisteredUser; }
			set {m_blnIsRegisteredUser = value;}
		}

		/// <summary>
		/// Gets and sets if this object has been disposed.
		/// </summary>
		private bool IsDisposed
		{
			get { return m_blnIsDisposed; }
			set { m_blnIsDisposed = value; }
		}

		/// <summary>
		///  Gets and set a collection of zones.
		/// </summary>
		private Zones Zones
		{
			get { return zones; }
			set { zones = value; }
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets a value indicating that the object is still alive, meaning dispose has NOT been called.
		/// </summary>
		public bool IsPelnemexOCRAlive
		{
			get { return !m_blnIsDisposed; }
		}

		/// <summary>
		/// Gets and sets DocImageInput for the IOCR object
		/// </summary>
		private DocInputs ImageOutputDocInputs
		{
			get { return m_objImageOutputDocInputs;}
			set {m_objImageOutputDocInputs = value;}
		}

		/// <summary>
		/// Gets and sets the collection of doc outputs for the IOCR object.
		/// </summary>
		private DocOutputs ImageOutputDocOutputs
		{
			get { return m_objImageOutputDocOuputs;}
			set {m_objImageOutputDocOuputs = value;}
		}


		/// <summary>
		/// Gets and sets DocImageInput for the IOCR object
		/// </summary>
		private DocInputs SplitDocInputs
		{
			get { return m_objSplitDocInputs;}
			set {m_objSplitDocInputs = value;}
		}

		/// <summary>
		/// Gets and sets the collection of doc outputs for the IOCR object.
		/// </summary>
		private DocOutputs SplitDocOutputs
		{
			get { return m_objSplitDocOutputs;}
			set {m_objSplitDocOutputs = value;}
		}
	
		/// <summary>
		/// Gets and sets the collection of doc inputs for the IOCR object.
		/// </summary>
		public DocInputs DocInputs
		{
			get { return m_objDocInputs;}
			set {m_objDocInputs = value;}
		}

		/// <summary>
		/// Gets and sets the collection of doc outputs for the IOCR object.
		/// </summary>
		public DocOutputs DocOutputs
		{
			get { return m_objDocOutputs;}
			set {m_objDocOutputs = value;}
		}
		
		/// <summary>
		/// Gets and sets the document statistics object for the ocr engine.
		/// </summary>
		internal StatisticsCollection DocumentStatistics 
		{
			get { return m_objDocumentStatistics; }
			set { m_objDocumentStatistics = value; }
		}
		
		/// <summary>
		/// Gets and sets the private instance of Info
		/// </summary>
		private Info OCRInfo
		{
			get { return m_objInfo; }
			set { m_objInfo = value; }
		}
		
		/// <summary>
		/// Public property for OCRInfo
		/// </summary>
		public Info Info
		{
			get { return m_objInfo ; }
		}

		/// <summary>
		/// Gets and sets the a collection of languages
		/// </summary>
		public  Languages Languages
		{
			get { return m_objLangCollection ; }
			set { m_objLangCollection = value; }
		}

		/// <summary>
		/// Gets and sets the indidivual settings object.
		/// </summary>
		public Settings Settings 
		{
			get { return m_objSettings; }
			set { m_objSettings = value; }
		}

		/// <summary>
		/// Holds the shared engine returned by OCREngine.GetInstantce. Disposing this wrapper
		/// disposes that shared instance.
		/// </summary>
		private OCREngine ScansoftEngine
		{
			get { return m_objEngine; }
			set { m_objEngine = value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// If there are references to this object, then this command may not work, since it will
		/// cause all componets that reference this object to become released and throw exception
		/// if they try to access a component of the IOCR object after it has been destroyed.
		/// If you are using vb then, call the method in side a module and set all references to this
		/// object to nothing. Once Nothing has be assigned to the reference, then run the command
		/// to release this object.
		/// </summary>
		[ComVisible(true)]
		public void Dispose()
		{
			DisposeObject(true);
		}

		/// <summary>
		/// Release all components of the IOCR object.
		/// </summary>
		/// <param name="blnDisposeObject">Disposed object if set true</param>
		[ComVisible(false)]
		protected virtual void DisposeObject(bool blnDisposeObject) 
		{
			// Releases the engine first, then drops every collection reference. IsDisposed is set
			// before the forced collection, so the finalizer does not repeat this work.
			if (blnDisposeObject) 
			{
				// Release Scansoft Engine
				if (ScansoftEngine != null) 
				{
					ScansoftEngine.Dispose();
				}
				
				// Free Scansoft Engine
				ScansoftEngine = null;

				// Free SettingsMain
				this.Settings = null;

				// Free DocumentStatistics
				DocumentStatistics = null;

				// Free all DocInputs
				this.DocInputs = null;

				// Free all DocOutputs
				this.DocOutputs = null;
				
				// Free all SplitDocInputs
				SplitDocInputs = null;

				// Free all SplitDocOutputs
				SplitDocOutputs = null;

				// Free all ImageOutputDocOutputs
				ImageOutputDocInputs = null;

				// Free all ImageOutputDocOutputs
				ImageOutputDocOutputs = null;

				// Free Zone collection
				this.Zones = null;

				// Free OCRInfo
				OCRInfo = null;

				// Free Languages
				this.Languages = null;

				// Set boolean indicator
				IsDisposed = true;

				// Clean up any remaining members provided the user call Dispose
				GC.Collect();
				// Collect plus WaitForPendingFinalizers blocks the caller until pending finalizers
				// have run, so Dispose can be slow.
				GC.WaitForPendingFinalizers();
			}
		}

		/// <summary>
		/// Constructer for PelnemexOCR.
		/// </summary>
		public PelnemexOCR()
		{
			// Initialize
			InitializeObject();
		}

		/// <summary>
		/// Method to initialize the Envision object. Method must be called after the constructure.
		/// </summary>
		/// <returns>true if Envision was initialize.</returns>
		public bool Init(string strCompanyName, string strSerialKey)
		{
			string strUserList	= string.Empty;
			string strSerialList = string.Empty;

			// Get a list of users and serial keys.
			try
			{
				// Check if strings have any content. Will throw exception if string doesn't exist.
				if (!strCompanyName.Equals(string.Empty) && !strSerialKey.Equals(string.Empty)) 
				{
					// Run through collection of users.
					for (OCREnum.LegalUsers user = OCRUtil.GetInstance.LegalUsersMinValue; user <= OCRUtil.GetInstance.LegalUsersMaxValue; user++) 
					{
						switch (user) 
						{
							case (OCREnum.LegalUsers.PelnemexSoftware) :
								strUserList = user.ToString();
								strSerialList = OCRUtil.GetInstance.GetDescription(user);
								if (strUserList.Equals(strCompanyName) && strSerialList.Equals(strSerialKey)) 
								{
									// The flag is only ever set to true here. A failed call after
									// an earlier success still returns true.
									IsRegisteredUser = true;
								}
								break;
						}
					}
				}
			}
			catch(Exception) {}

			// Return is user is registred
			return IsRegisteredUser;
		}

		/// <summary>
		/// Method to start destructor, we'll call dispose.
		/// </summary>
		~PelnemexOCR()
		{
			// Doesn't make sure the user did dispose
			if (!IsDisposed)
			{
				// Don't trust the user, so we want to call Dispose to free and empty resources.
				DisposeObject(true);
			}
		}
		#endregion

		#region Private Method

		/// <summary>
		/// Initialize private data to their default values.
		/// </summary>
		private void InitializeObject() 
		{
			try 
			{
				IsRegisteredUser = false;

				// Allocate memory to our settings and members.
				this.Settings = new Settings(); 
			
				// Process log
				WriteToProcessLog(DateTime.Now, "Initialize Envision OCR - Start", 
					string.Empty, 
					string.Empty, 
					string.Empty, 
					string.Empty,
					string.Empty, 
					string.Empty, 
					string.Empty, 
					string.Empty,
					true, 
					true, 
					false,
					Pelnemex.EnvisionLogger.Enum.LogEventType.NormalEvent);

				// Allocate DocumentStatistics
				DocumentStatistics  = new StatisticsCollection();

				// Allocate DocInputs
				this.DocInputs = new DocInputs();

				// Allocate DocOutputs
				this.DocOutputs = new DocOutputs();

				// Allocate SplitDocInputs
				SplitDocInputs = new DocInputs();

				// Allocate SplitDocOutputs
				SplitDocOutputs = new DocOutputs();

				// Allocate ImageOutputDocInputs
				ImageOutputDocInputs = new DocInputs();

				// Allocate ImageOutputDocOutputs
				ImageOutputDocOutputs = new DocOutputs();

				// Allocate memory to ScansoftOCREngine.
				OCRInfo = new Info();

				// Allocate memory to our members.
				this.Languages = new Languages();

				// Allocate memeory to our Zones collection
				this.Zones = new Zones();

				// Create our engine object.
				ScansoftEngine = OCREngine.GetInstantce;

				// Set boolean indicator
				IsDisposed = false;

				// Process log
				WriteToProcessLog(DateTime.Now, "Initialize Envision OCR - Exit", 
					string.Empty, 
					string.Empty, 
					string.Empty, 
					string.Empty, 
					string.Empty, 
					string.Empty, 
					string.Empty, 
					string.Empty,
					true, 
					false, 
					false,
					Pelnemex.EnvisionLogger.Enum.LogEventType.NormalEvent);
			}
			catch(Exception objException)
			{
				// Each exception type is logged through its own message field, and every path then
				// disposes the object. A failed constructor therefore leaves IsPelnemexOCRAlive
				// false.
				if (objException is Envision.OCRExceptionClasses.GeneralOCRException) 
				{ 
					Envision.OCRExceptionClasses.GeneralOCRException objGeneral = (Envision.OCRExceptionClasses.GeneralOCRException) objException;
		
					// Process log
					WriteToProcessLog(DateTime.Now, "Error: " + objGeneral.CustomErrorMessage, 
						string.Empty, 
						string.Empty, 
						string.Empty, 
						string.Empty, 
						string.Empty, 
						string.Empty, 
						string.Empty, 
						string.Empty,
						false, 
						false, false,
						Pelnemex.EnvisionLogger.Enum.LogEventType.NormalEvent);
				}
				else if (objException is System.Runtime.InteropServices.COMException)
				{
					System.Runtime.InteropServices.COMException objCom = (System.Runtime.InteropServices.COMException) objException;
		
					// Process log
					WriteToProcessLog(DateTime.Now, "Error: " + objCom.Message, 
						string.Empty, 
						string.Empty, 
						string.Empty, 
						string.Empty, 
						string.Empty, 
						string.Empty, 
						string.Empty, 
						string.Empty,
						false, 
						false, 
						false,
						Pelnemex.EnvisionLogger.Enum.LogEventType.NormalEvent);
				}
				else 
				{
					// Process log
					WriteToProcessLog(DateTime.Now, "Error: " + objException.Message, 
						string.Empty, 
						string.Empty, 
						string.Empty, 
						string.Empty, 
						string.Empty, 
						string.Empty, 
						string.Empty, 
						string.Empty,
						false, 
						false, 
						false,
						Pelnemex.EnvisionLogger.Enum.LogEventType.NormalEvent);
				}

				// Process log
				WriteToProcessLog(DateTime.Now, "Fatal Error: Disposing Pelnemex OCR", 
					string.Empty, 
					string.Empty, 
					string.Empty, 
					string.Empty, 
					string.Empty, 
					string.Empty, 
					string.Empty, 
					string.Empty,
					false, 
					false, 
					false,
					Pelnemex.EnvisionLogger.Enum.LogEventType.NormalEvent);

				// Fatal error call dispose method to free and empty resource.
				Dispose();
			}
		}

		/// <summary>
		/// Method to create from the recognition setting an array. Used for exporting as xml
		/// or other formats.
		/// </summary>
		/// <returns>An array lsting the features of the recognition settings class.</returns>
		private string[,] CreateRecognitionSettingsMatrix()
		{
			// Declare variables
			string[,] strRecognitionSetting = new string[10,2];

			try 
			{
				// If we have a valid collection of settings, proceed.
				if(Settings != null && Settings.RecognitionSettings != null) 
				{
					strRecognitionSetting[0,0] = "Accuracy";
					strRecognitionSetting[0,1] = OCRUtil.GetInstance.GetDescription(this.Settings.RecognitionSettings.Accuracy);

					strRecognitionSetting[1,0] = "Despeckle";
					strRecognitionSetting[1,1] = OCRUtil.GetInstance.GetDescription(this.Settings.RecognitionSettings.Despeckle);

					strRecognitionSetting[2,0] = "Deskew";
					strRecognitionSetting[2,1] = OCRUtil.GetInstance.GetDescription(this.Settings.RecognitionSettings.Deskew);

					strRecognitionSetting[3,0] = "Rotation";
					strRecognitionSetting[3,1] = OCRUtil.GetInstance.GetDescription(this.Settings.RecognitionSettings.Rotation);

					strRecognitionSetting[4,0] = "Inversion";
					strRecognitionSetting[4,1] = OCRUtil.GetInstance.GetDescription(this.Settings.RecognitionSettings.Inversion);

					strRecognitionSetting[5,0] = "OPI FileName";
					if (Settings.RecognitionSettings.OPIPath != null && Settings.RecognitionSettings.OPIPath.Length > 0) 
					{
						strRecognitionSetting[5,1] = Settings.RecognitionSettings.OPIPath;
					}
					else 
					{
						strRecognitionSetting[5,1] = "No OPI specified";
					}

					strRecognitionSetting[6,0] = "Remove Blank Pages";
					if (Settings.RecognitionSettings.RemoveBlankPages) 
					{
						strRecognitionSetting[6,1] = "Yes"; 
					}
					else 
					{
						strRecognitionSetting[6,1] = "No";
					}

					strRecognitionSetting[7,0] = "Engine Timeout";
					// These two reads have their own try blocks, so an error there records "Error
					// reading value" and the remaining rows are still filled.
					try 
					{						
						strRecognitionSetting[7,1] = Convert.ToString(Settings.ErrorSettings.TimeOut);
					}
					catch(Exception) 
					{
						strRecognitionSetting[7,1] = "Error reading value";
					}

					strRecognitionSetting[8,0] = "Error Threshold";
					try 
					{					
						strRecognitionSetting[8,1] = Convert.ToString(Settings.ErrorSettings.Threshold);
					}
					catch(Exception) 
					{
						strRecognitionSetting[8,1] = "Error reading value";
					}

					strRecognitionSetting[9,0] = "Output As Image Only Pdf";
					// PdfOutputSettings is not null-checked. If it is null, the outer catch leaves
					// row 9 unset and returns the rows already filled.
					if (Settings.PdfOutputSettings.OutputAsImageOnlyPdf) 
					{
						strRecognitionSetting[9,1] = "Yes";
					}
					else 
					{
						strRecognitionSetting[9,1] = "No";
					}
				}
			} 
			catch(Exception) {}

			return strRecognitionSetting;
		}

		/// <summary>
		/// Function to  log to the process log.
		/// </summary>
		/// <param name="strMessage">Message</param>
		private void WriteToProcessLog(DateTime currentTime,
			string strMessage,
			string currentPage,
			string noOfzones,
			string chars,
			string rejChars,
			string words,
			string corrWords,
			string ocrTime,
			string currentProcessedDocument,
			bool isDebugEvent,
			bool newJob,
			bool retainLog,
			Pelnemex.EnvisionLogger.Enum.LogEventType logEvent)
		{
			// Variables
			Pelnemex.EnvisionLogger.IProcessLogger processLogger = null;
			// In TXT format the message is cut to at most 65 characters through SafeSubString; XML
			// gets the full text.
			int MaxErrorLength                                =  65;

			try 
			{
				// Is log enabled
				if (this.Settings != null && this.Settings.LogSettings != null && this.Settings.LogSettings.ProcessLogEnabled) 
				{
					// Determine what our type of object we are going to allocate
					switch (this.Settings.LogSettings.ProcessLogFormat) 
					{
						case OCREnum.LogFormat.TXT :

							// Any other LogFormat value leaves processLogger null, and the next
							// property assignment throws; the empty catch then drops that message
							// silently.
							processLogger = Pelnemex.EnvisionLogger.ProcessLoggerFactory.CreateLogger(Pelnemex.EnvisionLogger.Enum.LogFormat.Text);
							break;
						case OCREnum.LogFormat.XML :
							processLogger = Pelnemex.EnvisionLogger.ProcessLoggerFactory.CreateLogger(Pelnemex.EnvisionLogger.Enum.LogFormat.Xml);
							break;
					}

					// Format the process logger name
					processLogger.CompressToZip = this.Settings.LogSettings.ProcessLogCompressToZip;
					processLogger.FileFolder = this.Settings.LogSettings.ProcessLogFolder;
					processLogger.FileName = this.Settings.LogSettings.ProcessLogFileName;

					switch (this.Settings.LogSettings.ProcessLogRetentionMode) 
					{
						case OCREnum.ProcessLogRetentionMode.MaxFileSize :
							processLogger.LogRetentionMode = Pelnemex.EnvisionLogger.Enum.LogRetentionMode.MaxFileSize;
							break;
						case OCREnum.ProcessLogRetentionMode.RetentionPeriod :
							processLogger.LogRetentionMode = Pelnemex.EnvisionLogger.Enum.LogRetentionMode.RetentionPeriod;
							break;
					}
					

					processLogger.MaxFileSize = this.Settings.LogSettings.ProcessLogMaxFileSize;
					processLogger.RetainHistory = this.Settings.LogSettings.ProcessLogRetainHistory;
					processLogger.RetentionPeriod = this.Settings.LogSettings.ProcessLogRetentionPeriod;
					processLogger.IncludeMilliseconds = this.Settings.LogSettings.IncludeMilliseconds;

					// Log events based on settings
					if (retainLog) 
					{
						processLogger.RetainLog();
					}
					else 
					{
						// Debug events
						if (this.Settings.DebugMode) 
						{
							// Check settings and trim or not trim accordingly
							if (this.Settings.LogSettings.ProcessLogFormat == OCREnum.LogFormat.TXT) 
							{
								processLogger.AppendToLog(currentTime,
									 OCRUtil.GetInstance.SafeSubString(strMessage, 0, MaxErrorLength),
									currentPage,
									noOfzones,
									chars,
									rejChars,
									words,
									corrWords,
									ocrTime,
									currentProcessedDocument,
									newJob,
									logEvent);
							} 
							else 
							{
								processLogger.AppendToLog(currentTime,
									strMessage,
									currentPage,
									noOfzones,
									chars,
									rejChars,
									words,
									corrWords,
									ocrTime,
									currentProcessedDocument,
									newJob,
									logEvent);
							}
						} 
						else 
						{
							if(!isDebugEvent) 
							{
								// Check settings and trim or not trim accordingly
								if (this.Settings.LogSettings.ProcessLogFormat == OCREnum.LogFormat.TXT) 
								{
									processLogger.AppendToLog(currentTime,
										OCRUtil.GetInstance.SafeSubString(strMessage, 0, MaxErrorLength),
										currentPage,
										noOfzones,
										chars,
										rejChars,
										words,
										corrWords,
										ocrTime,
										currentProcessedDocument,
										newJob,
										logEvent);
								} 
								else 
								{
									processLogger.AppendToLog(currentTime,
										strMessage,
										currentPage,
										noOfzones,
										chars,
										rejChars,
										words,
										corrWords,
										ocrTime,
										currentProcessedDocument,
										newJob,
										logEvent);
								}
							}
						}
					}
				}
			}
			catch(Exception) {}
		}

		/// <summary>
		/// Function to log to the document log. 
		/// </summary>
		/// <param name="strMessage">Message.</param>
		/// <param name="currentPage">Current Page.</param>
		private void WriteToDocumentLog(DateTime currentTime,
			string strMessage,
			string currentPage,
			string noOfzones,
			string chars,
			string rejChars,
			string words,
			string corrWords,
			string ocrTime,
			string currentProcessedDocument,
			bool isDebugEvent,
			bool retainLog,
			Pelnemex.EnvisionLogger.Enum.LogEventType logEvent)
		{
			Pelnemex.EnvisionLogger.IDocumentLogger documentLogger = null;
			string[,] strRecognitionSettings = new string[0,0];
			int MaxErrorLength  =  65;
			try 
			{
				// Is log enabled
				if (this.Settings != null && this.Settings.LogSettings != null && this.Settings.RecognitionSettings != null && this.Settings.LogSettings.DocumentLogEnabled) 
				{
					// Determine what our type of object we are going to allocate
					switch (this.Settings.LogSettings.DocumentLogFormat) 
					{
						case OCREnum.LogFormat.TXT :
							documentLogger = Pelnemex.EnvisionLogger.DocumentLoggerFactory.CreateLogger(Pelnemex.EnvisionLogger.Enum.LogFormat.Text);
							break;
						case OCREnum.LogFormat.XML :
							documentLogger = Pelnemex.EnvisionLogger.DocumentLoggerFactory.CreateLogger(Pelnemex.EnvisionLogger.Enum.LogFormat.Xml);
							break;
					}

					// Format the document logger name
					documentLogger.FileFolder = this.Settings.LogSettings.DocumentLogFolder;
					documentLogger.FileName = this.Settings.LogSettings.DocumentLogFileName;
					documentLogger.RetainHistory = this.Settings.LogSettings.DocumentLogRetainHistory;
					documentLogger.CompressToZip = this.Settings.LogSettings.DocumentLogCompressToZip;
					documentLogger.IncludeMilliseconds = this.Settings.LogSettings.IncludeMilliseconds;

					// The matrix is rebuilt on every call, so each entry shows the settings in
					// force at that moment.
					strRecognitionSettings = CreateRecognitionSettingsMatrix();

					// Log events based on settings
					if(retainLog) 
					{
						documentLogger.RetainLog();
					}
					else 
					{
						// Debug events
						if (this.Settings.DebugMode) 
						{
							if (this.Settings.LogSettings.DocumentLogFormat == OCREnum.LogFormat.TXT) 
							{
								documentLogger.AppendToLog(currentTime,
									OCRUtil.GetInstance.SafeSubString(strMessage, 0, MaxErrorLength),
									currentPage,
									noOfzones,
									chars,
									rejChars,
									words,
									corrWords,
									ocrTime,
									strRecognitionSettings,
									currentProcessedDocument,
									logEvent);
							} 
							else 
							{
								documentLogger.AppendToLog(currentTime,
									strMessage,
									currentPage,
									noOfzones,
									chars,
									rejChars,
									words,
									corrWords,
									ocrTime,
									strRecognitionSettings,
									currentProcessedDocument,
									logEvent);
							}
						}
						else 
						{
							if(!isDebugEvent) 
							{
								if (this.Settings.LogSettings.DocumentLogFormat == OCREnum.LogFormat.TXT) 
								{
									documentLogger.AppendToLog(currentTime,
										OCRUtil.GetInstance.SafeSubString(strMessage, 0, MaxErrorLength),
										currentPage,
										noOfzones,
										chars,
										rejChars,
										words,
										corrWords,
										ocrTime,
										strRecognitionSettings,
										currentProcessedDocument,
										logEvent);
								} 
								else 
								{
									documentLogger.AppendToLog(currentTime,
										strMessage,
										currentPage,
										noOfzones,
										chars,
										rejChars,
										words,
										corrWords,
										ocrTime,
										strRecognitionSettings,
										currentProcessedDocument,
										logEvent);
								}
							}
						}
					}
				}
			}
			catch(Exception) {}
		}

		/// <summary>
		/// Method to determine if we can open or process the current file.
		/// </summary>
		/// <param name="strFilePath">Accept the full path with filename.</param>
		/// <returns>True if process the full path with filename.</returns>
		public bool IsOCRFile(string strFilePath)
		{
			// Variables
			bool blnIsOCRFile					= false;

			// Any failure, such as an invalid path or a detection error, yields false rather than
			// an exception.
			try 
			{
				// Get file
				System.IO.FileInfo fileFileInfo = new System.IO.FileInfo(strFilePath);

				// Make sure that the file exist
				if(fileFileInfo.Exists) 
				{
					// Detect document type
					OCREnum.RecognizableFileTypes enumDocumentType = DocumentDetector.getInstance.DetectDocumentType(fileFileInfo.DirectoryName, fileFileInfo.Name);
					
					// IS OCR file
					switch (enumDocumentType) 
					{
						case OCREnum.RecognizableFileTypes.BMP :
						case OCREnum.RecognizableFileTypes.PCX :
						case OCREnum.RecognizableFileTypes.DCX:
						case OCREnum.RecognizableFileTypes.GIF :
						case OCREnum.RecognizableFileTypes.JP2 :
						case OCREnum.RecognizableFileTypes.JPEG :
						case OCREnum.RecognizableFileTypes.MAX :
						case OCREnum.RecognizableFileTypes.PDF :
						case OCREnum.RecognizableFileTypes.PNG :
						case OCREnum.RecognizableFileTypes.TIFF_BE :
						case OCREnum.RecognizableFileTypes.TIFF_LE :
							blnIsOCRFile = true;
							break;
					}
				}
			}
			catch(Exception) {}
		
			return blnIsOCRFile;
		}

		/// <summary>
		/// Method to call the performance monitor.
		/// </summary>
		/// <param name="enumValue">The function to call.</param>
		/// <param name="intPID">The process id.</param>
		private void CallPerformanceMonitor(PelnemexPerformanceMonitor.PelnemexPerfomanceMonitorFunction enumValue, int intPID)
		{
			try 
			{
				// Does nothing when the performance monitor is not present, and any failure inside
				// is ignored.
				if (PelnemexPerformanceMonitor.doesPelnemexPerfMonExist()) 
				{
					switch(enumValue) 
					{
						case PelnemexPerformanceMonitor.PelnemexPerfomanceMonitorFunction.INITIALIZE:						
							PelnemexPerformanceMonitor.Initialize();
							break;
						case PelnemexPerformanceMonitor.PelnemexPerfomanceMonitorFunction.STATUS_UPDATE:						
							PelnemexPerformanceMonitor.SetCounterInt(string.Empty, PelnemexPerformanceMonitor.CTR_STATUS, PelnemexPerformanceMonitor.STATUS_PROCESSING);
							break;
						case PelnemexPerformanceMonitor.PelnemexPerfomanceMonitorFunction.MONITOR_PROCESS:						
							PelnemexPerformanceMonitor.SetCounterInt(string.Empty, PelnemexPerformanceMonitor.CTR_NATIVEAPPPID, intPID);
							break;
					}		
				}
			}
			catch(Exception) {}
		}

		/// <summary>
		/// Method for returning the output file type extensions.
		/// </summary>
		/// <param name="enumValue">A value of the OutputType enumeration.</param>
		/// <returns>The OutputType extension.</returns>
		public string GetOutputTypeExtension(OCREnum.OutputType enumValue)
		{
			return OCRUtil.GetInstance.GetExtension(enumValue);
		}

		/// <summary>
		/// Method to compare the page count of an image and pdf with the corrosponding page count from nuance pdf write error.
		/// If the numbers match the method would return same else it will return different. (Beta Method)
		/// </summary>
		/// <param name="pdfFilePath">The pdf file path to compare with the nuance error count.</param>
		/// <param name="ownerPassword">The security password to open the pdf.</param>
		/// <param name="nuancePageCount">The page count of the image or pdf obtained from the OCR engine.</param>
		/// <returns>PageCountState Same if both page counts match and Different vice versa.</returns>
		private OCREnum.PageCountState IsValidPageCount(string pdfFilePath, string ownerPassword, int nuancePageCount)
		{		
			// Variables
			System.IO.FileInfo fileInfo					= null;
			Envision.Wrappers.TNGWrapper objWrapper		= null;
			OCREnum.PageCountState enumState			= OCREnum.PageCountState.Unknown;
			int intPageCount							= 0;
			
			try 
			{
				// Make sure the user specified a pdf file, select the file and make sure it is a pdf file.
				if (pdfFilePath != null && ownerPassword != null && File.Exists(pdfFilePath)) 
				{
					// Get file information for the pdf file.
					fileInfo = new System.IO.FileInfo(pdfFilePath);

					// Make sure this file is a real PDF file
					if (DocumentDetector.getInstance.VerifyDocumentType(fileInfo.DirectoryName, fileInfo.Name, OCREnum.RecognizableFileTypes.PDF)) 
					{
						// Create a wrapper object for reading the pdf.
						objWrapper = new Envision.Wrappers.TNGWrapper();

						// Get the page count from the pdf
						intPageCount = objWrapper.NumberOfPdfPages(pdfFilePath, ownerPassword);
						
						// Make sure the page count was not equal to -1, and return the enum as state unknown.
						if (intPageCount != -1) 
						{
							// Determine if the page count match or not.
							if (intPageCount == nuancePageCount) 
							{
								enumState = OCREnum.PageCountState.Same;
							}
							else 
							{
								enumState = OCREnum.PageCountState.Different;
							}
						}
					}
				}
			}
			catch(Exception) {}
			finally 
			{
				// Clean up
				if (objWrapper != null) 
				{
					objWrapper = null;
				}

				if (fileInfo != null)
				{
					fileInfo = null;
				}
			}

			// Return state
			return enumState;
		}

		/// <summary>
		/// Method to get the message for an error code.
		/// </summary>
		/// <param name="errorCode">A standard error code of response from the OCR Engine.</param>
		/// <returns>An string that has the error message.</returns>
		public string GetErrorString(int errorCode)
		{
			// Error string to be returned
			StringBuilder strErrorString = new  StringBuilder();
			string errorString = string.Empty;

			// When the engine is null or disposed, nothing is appended and the method returns an
			// empty string, not "Unknown Error".
			try 
			{
				// Check if the engine has been disposed of
				if(ScansoftEngine != null && !ScansoftEngine.IsDisposed) 
				{
					// errorString was set to empty just above, so this check always passes. The
					// lookup order is: built-in enum descriptions, then the PDF-to-image
					// converter, then the engine itself.
					if (errorString.Equals(string.Empty)) 
					{
						// Zero is described straight away without scanning the enum range, so it
						// never reaches the converter or the engine.
						if (errorCode == 0) 
						{
							errorString = OCRUtil.GetInstance.GetDescription((OCREnum.OCRError)errorCode);
						}
						else 
						{
							// Loop used to find if the errorCode is an Envision error message.
							for( OCREnum.OCRError error = OCRUtil.GetInstance.OCRErrorMinValue; error <= OCRUtil.GetInstance.OCRErrorMaxValue; error++ ) 
							{
								// Compare error code value with enum value
								if ((int) error == errorCode) 
								{
									errorString = OCRUtil.GetInstance.GetDescription(error);
									break; // break out of loop
								}
							}
						}
					}


					// Only check for Pdf Write error in case the error string is still empty
					if (errorString.Equals(string.Empty)) 
					{
						// Each lookup has its own try block, so a failing converter or engine
						// leaves an empty string and the next step still runs instead of the whole
						// message being lost.
						try 
						{
							// Check for PelnemexImage Utility error.
							ObneTor.PDFToImageConverter objConverter = new ObneTor.PDFToImageConverter();
							errorString = objConverter.GetErrorDetail(errorCode);
							objConverter = null;
						}
						catch(Exception) 
						{
							errorString = string.Empty;
						}
					}

					
					// Check for OCR error
					try 
					{
						// Determine if engine should be asked.
						if (errorString.Equals(string.Empty)) 
						{
							errorString = ScansoftEngine.GetOCRErrorMessage(errorCode);
						}
					}
					catch(Exception) 
					{
						errorString = string.Empty;
					}
			
					// determien if there are any valid returned value, and if none return unknown error
					if (errorString.Length <= 1 || errorString.Equals("?")) 
					{
						errorString = "Unknown Error";
					}

					// Append to error
					strErrorString.Append(errorString);
				}
			}
			catch(Exception) {}

			// Return string
			return strErrorString.ToString();
		}
		#endregion
	}
}
