using System;
using System.Collections;
using System.Reflection;
using System.IO;
using System.Text;
using System.ComponentModel;
namespace Pelnemex.EnvisionLogger
{
	#region TextProcessLogger class
	/// <summary>
	/// Collects information about each process that is executed on the OCR
	/// machine and logs it to a specified file location.
	/// 
	/// Content such as message, date, time, path and count are collected.
	/// Configuration options such as:
	///     - enabling and disabling, 
	///     - file and folder naming, 
	///     - log retention, 
	///     - compression and 
	///     - symantics for including milliseconds in timestamp
	/// are provided.
	/// </summary>
	internal class TextProcessLogger : IProcessLogger
	{
		// Public Def's for process log section boundaries
		private static readonly double  MAX_FILE_SIZE                   = 100.00;
		private static readonly double  DEFAULT_FILE_SIZE               = 5.00;
		private static readonly double  MIN_FILE_SIZE                   = 1.00;
		private static readonly int     DEFAULT_RETENTION_PERIOD        = 14;
		private static readonly string  DEFAULT_LOG_FOLDER              = Path.Combine( LoggerUtils.GetInstance.AppPath, "Logs" );
		private static readonly string  DEFAULT_LOG_FILENAME            = "Pelnemex OCR Process Log.txt";
		private static readonly string  PROCESS_LOG_HEADER              = "*****        Envision OCR Process Log        *****";

		// Public Def's for process log column names
		private static readonly string  DATE                            = "Date";
		private static readonly string  TIME                            = "Time";
		private static readonly string  MESSAGE                         = "Message";
		private static readonly string  PAGE                            = "Page";
		private static readonly string  ZONES                           = "#Zones";
		private static readonly string  CHARS                           = "#Chars";
		private static readonly string  REJ_CHARS                       = "RejChars";
		private static readonly string  WORDS                           = "#Words";
		private static readonly string  COR_WORDS                       = "CorWords";
		private static readonly string  OCR_TIME                        = "OCR Time";
		private static readonly string  FILENAME                        = "File Name";
		
		// Public Def's for process log default string constants
		private static readonly char    SPACE                           = ' ';
		private static readonly string  HYPHEN                          = "-";
		private static readonly string  NO_MESSAGE                      = "No Message";
		private static readonly string  PROCESS_LOG_UNDERLINE           = new string('=', 180);
		private static readonly string  CRLF                            = "\r\n";

        // the object we will be using to lock our code
        private static readonly object  syncRoot                        = new Object();

        // the static instance
        private static volatile TextProcessLogger     instance          = null;

		// Process log specific configuration options
		private bool                    enabled;
		private string                  fileName;
		private string                  filefolder;
		private bool                    retainHistory;
		private bool                    compressToZip;
		private double                  maxFileSize;
		private int                     retentionPeriod;
		private Enum.LogRetentionMode   retentionMode;
		private bool                    includeMilliseconds;


		/// <summary>
		/// Instantiates a new process logger component with default, enabled characteristics.
		/// <para>Property Defaults: </para>
		/// <para>       Logger Enabled = True                                               </para>
		/// <para>      Retention Mode = MaxFileSize                                         </para>
		/// <para>      Max File Size  = 5MB                                                 </para>
		/// <para>      Retain History = False                                               </para>
		/// <para>      Zip to Archive = True                                                </para>
		/// <para> Retention Period = 14 days (only applicable if retention mode = maxRange) </para>
		/// <para>      Include mSecs. = False                                               </para>
		/// </summary>
		private TextProcessLogger()
			: this( true, DEFAULT_LOG_FOLDER, DEFAULT_LOG_FILENAME, Enum.LogRetentionMode.MaxFileSize, DEFAULT_FILE_SIZE, false, true, DEFAULT_RETENTION_PERIOD, false )
		{
		}


		/// <summary>
		/// Destructs the process logger component instance.
		/// </summary>
        ~TextProcessLogger()
        {
            // After finalization the static reference is cleared, so the next GetInstance builds a
            // new logger with default settings.
            instance = null;
        }


		/// <summary>
		/// Instantiates a new process logger component with all of the specified characteristics.
		/// </summary>
		/// <param name="enabled">Indicates whether or not the logging component has been enabled</param>
		/// <param name="fileFolder">The folder in which to create the process log file</param>
		/// <param name="fileName">The name of the process log file</param>
		/// <param name="retentionMode">The retention mode to use for the process logging component</param>
		/// <param name="fileSize">The size of the process log, in megabytes, before marking it for archive</param>
		/// <param name="retainHistory">A boolean value indicating whether or not the process logging component should retain a history of process log files</param>
		/// <param name="compressToZip">A boolean value indicating whether or not to compress a process log before archiving</param>
		/// <param name="retentionPeriod">The number of days to retain each process log in an archival period</param>
		/// <param name="includeMilliseconds">A boolean value indicating whether or not to include milliseconds as part of the timestamp associated with each message entry of a process log</param>
		private TextProcessLogger( bool enabled, string fileFolder, string fileName, Enum.LogRetentionMode retentionMode, double fileSize, bool retainHistory, bool compressToZip, int retentionPeriod, bool includeMilliseconds )
		{
			// Assigning through the properties applies their validation. For example, a file size
			// of 250 becomes 100 and a retention period of 0 is ignored.
			this.Enabled              = enabled;
			this.FileFolder           = fileFolder;
  			this.FileName             = fileName;
			this.LogRetentionMode     = retentionMode;
			this.MaxFileSize          = fileSize;
			this.RetainHistory        = retainHistory;
			this.CompressToZip        = compressToZip;
			this.RetentionPeriod      = retentionPeriod;
			this.IncludeMilliseconds  = includeMilliseconds;
		}
        

        #region public members
		/// <summary>
		/// Returns the shared process logging component instance
		/// </summary>
        internal static TextProcessLogger GetInstance
        {
            get
            {
				// If the instance has been destroyed,
				// or it has never been created,
				// create it now.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new TextProcessLogger();
                        }
                    }
                }
                return instance;
            }
        }


		/// <summary>
		/// Enables/Disables the ability to log OCR Process Information
		/// </summary>
		public bool Enabled
		{
			set { this.enabled = value;  }
			get { return this.enabled;   }
		}


		/// <summary>
		/// The file name of the OCR process log
		/// Default file name: "Pelnemex OCR Process Log.txt"
		/// </summary>
		public string FileName
		{
			set 
			{ 
				// Null is ignored and the previous name is kept. An empty string is accepted here
				// and replaced later in CreateLog.
				if ( value != null )
				{
					this.fileName = value;
				}
			}

			get { return fileName; }
		}


		/// <summary>
		/// The folder where your OCR process log file will be placed
		/// Default file location: the "Logs" folder under the application path
		/// </summary>
		public string FileFolder
		{
			set 
			{
				if ( value != null )
				{
					this.filefolder = value;
				}
			}

			get { return filefolder; }
		}


		/// <summary>
		/// Enables/Disables the retaining of a process log history.
		/// 
		/// When user chooses a specific retention mode (either MaxFileSize or MaxRange), 
		///															and sets RetainHistory = true, 
		///															and sets CompressToZip = false:
		/// 
		/// then, The process logging component with peform an "ARCHIVAL" of the process log(s) at the end
		///			of a specified retention period, and move it to a subfolder named as a date (i.e. "July 28, 2002").
		///			
		///		Typically Date Naming of the subfolder(s) is based on the period (i.e. number of days, ie "July 28 - Aug 3")
		///		specified as the retention period by the user.This option uses considerable disk space.
		///			
		///		If an archive file already exists for the period, the contents from the 
		///		process log file will be appended to the archive file. 
		/// 
		///		When the Retention Period equals 1, the archive file created will be named something like: "13-Aug-2002-12-00-AM.txt"
		///		and have the same fields as the process log.
		/// 
		/// When user sets CompressToZip = true:
		/// 
		///		In addition to the steps above, the process log file is compressed into a zip file, and moved to a subfolder 
		///		named as the retention date. This option uses half as much disk space as an uncompressed history.
		/// </summary>
		public bool RetainHistory
		{
			set { this.retainHistory = value;  }
			get { return this.retainHistory;   }
		}


		/// <summary>
		/// Enables/Disables the zip compression on the archived OCR process log.
		/// 
		///	NOTE: Requires RetainHistory = true.
		/// </summary>
		public bool CompressToZip
		{
			set { this.compressToZip = value;  }
			get { return this.compressToZip;   }
		}


		/// <summary>
		/// Represents the OCR Process Log retention mode being employed,
		/// (i.e. MaxFileSize or MaxRange)
		/// </summary>
		public Enum.LogRetentionMode LogRetentionMode
		{
			set { this.retentionMode = value; }
			get { return this.retentionMode;  }
		}


		/// <summary>
		/// Represents the OCR Process Log File Size (in megabytes) 
		/// when using MaxFileSize retention mode
		/// </summary>
		public double MaxFileSize
		{
			set 
			{ 
				// Values above 100 are clamped to 100 and values below 1 are clamped to 1.
				if ( value >= MIN_FILE_SIZE && value <= MAX_FILE_SIZE )
				{
					this.maxFileSize = value;
				} 
				else if ( value > MAX_FILE_SIZE )
				{
					this.maxFileSize = MAX_FILE_SIZE;
				}
				else if ( value < MIN_FILE_SIZE )
				{
					this.maxFileSize = MIN_FILE_SIZE;
				}
				else
				{
					this.maxFileSize = DEFAULT_FILE_SIZE;
				}
			}
			
			get { return maxFileSize; }
		}

		/// <summary>
		/// Represents the OCR Process Log File retention period (in days) 
		/// when using MaxRange retention mode.
		/// </summary>
		public int RetentionPeriod
		{
			set 
			{ 
				// Zero, negative values and Int32.MaxValue are ignored, and the previous period is
				// kept. The constructor's default of 14 is therefore the value until a valid one
				// is set.
				if ( value > 0 && value < Int32.MaxValue )
				{
					this.retentionPeriod = value;
				} 
			}
			
			get { return retentionPeriod; }
		}


		/// <summary>
		/// Set this property to true to include milliseconds as part of the timestamp
		/// associated with each message entry of the process log file.
		/// </summary>
		public bool IncludeMilliseconds
		{
			set { this.includeMilliseconds = value; }
			get { return this.includeMilliseconds;  }
		}


		/// <summary>
		/// Initializes a new Process Log Text File with header.
		/// </summary>
		private void CreateLog()
		{
			TextWriter       writer = null;
			StringBuilder    header = new StringBuilder();
			FileInfo         logFile;

			lock( syncRoot )
			{
				try
				{
					// Fix up the set values
					if ( this.FileFolder == null || this.FileFolder.Length == 0 )
					{
						this.FileFolder = DEFAULT_LOG_FOLDER;
					}
	

					// If the specified folder does not exist, make it
					if ( !Directory.Exists(this.FileFolder) )
					{
						try
						{
							Directory.CreateDirectory( this.FileFolder );
						}
						catch ( Exception )
						{
							// If the configured folder cannot be created, the default folder is
							// used instead. If that also fails, the folder stays missing and the
							// existence check below skips writing.
							try
							{
								if ( !Directory.Exists(DEFAULT_LOG_FOLDER) )
								{
									Directory.CreateDirectory( DEFAULT_LOG_FOLDER );
								}
								this.FileFolder = DEFAULT_LOG_FOLDER;
							}
							catch ( Exception )
							{}
						}
					}
					

					// If the new folder exists, write out the header
					if ( Directory.Exists(this.FileFolder) )
					{
						// The FileName setter accepts an empty string, so the empty case is
						// replaced with the default name here.
						if ( this.FileName == null || this.FileName.Length == 0 )
						{
							this.FileName = DEFAULT_LOG_FILENAME;
						}

						// Create header
						header.Append( PROCESS_LOG_HEADER + CRLF );
						header.Append( CRLF );

						// The column widths add up to 14+18+65+6*9+17+12 = 180, the length of
						// PROCESS_LOG_UNDERLINE. The record widths in AppendToLog must stay equal
						// to these widths for the columns to line up.
						header.Append( DATE.PadRight(14, SPACE) );
						header.Append( TIME.PadRight(18, SPACE) );
						header.Append( MESSAGE.PadRight(65, SPACE) );
						header.Append( PAGE.PadLeft(9, SPACE) );
						header.Append( ZONES.PadLeft(9, SPACE) );
						header.Append( CHARS.PadLeft(9, SPACE) );
						header.Append( REJ_CHARS.PadLeft(9, SPACE) );
						header.Append( WORDS.PadLeft(9, SPACE) );
						header.Append( COR_WORDS.PadLeft(9, SPACE) );
						header.Append( OCR_TIME.PadLeft(17, SPACE) );
						// "File Name" is 9 characters, so PadLeft(12) puts 3 spaces before it.
						// AppendToLog writes the same 3 spaces before the document name, so the
						// name starts under the label.
						header.Append( FILENAME.PadLeft(12, SPACE) );
						header.Append( CRLF );

						header.Append( PROCESS_LOG_UNDERLINE + CRLF );
						
						// Primary: Write record out
						writer = new StreamWriter( Path.Combine( this.FileFolder, this.FileName ), false, Encoding.Unicode );
						writer.Write( header.ToString() );
						writer.Flush();
						writer.Close();
						writer = null;


						// Capture the current system time
						if ( File.Exists( Path.Combine(this.FileFolder, this.FileName) ) )
						{
							logFile                 = new FileInfo( Path.Combine(this.FileFolder, this.FileName) );
							// The creation time is reset to now, so the file's age starts when its
							// header was written, even if an older file of the same name existed.
							logFile.CreationTime    = DateTime.Now;

							logFile = null;
						}
					}
				}
				catch( Exception )
				{ }
				finally
				{
					// make sure we close the streamwriter
					if ( writer != null )
					{
						writer.Close();
						writer = null;
					}
				}
			}
		}

		
		/// <summary>
		/// Retains the OCR Process Log, if file meets retention criteria
		/// </summary>
		public void RetainLog()
		{
			// If the log exists, retain it it needs retained
			if ( File.Exists( Path.Combine(this.FileFolder, this.FileName) ) )
			{
				LoggerUtils.GetInstance.RetainProcessLog( this.LogRetentionMode,
														  this.RetainHistory,
														  this.CompressToZip,
														  this.MaxFileSize,
														  this.RetentionPeriod,
														  this.FileFolder,
														  this.FileName );
			}
		}


        /// <summary>
		/// Appends entries to the specified OCR Process Log
		/// </summary>
		public void AppendToLog(DateTime            currentTime,
								string              message, 
								string              page, 
				                string              zones,  
								string              chars, 
								string              rejChars, 
								string              words, 
								string              corrWords, 
								string              ocrTime, 
								string              currentProcessedDocument,
				                bool                newJob,
								Enum.LogEventType   logEvent  )
		{

			TextWriter		 writer    = null;
			StringBuilder    record    = null;

			try
			{
				// If the save crashed,  or the log doesn't exist, create a new file
				lock( syncRoot )
				{
					if ( !File.Exists( Path.Combine(this.FileFolder, this.FileName) ) )
					{
						CreateLog();
					}
				}


				// Existence is checked again because CreateLog swallows every failure. If the file
				// could not be made, nothing is written and no exception reaches the caller.
				if ( File.Exists( Path.Combine(this.FileFolder, this.FileName) ) )
				{
					// This is the same static syncRoot that CreateLog and GetInstance use, so
					// creating the file and appending to it never overlap within this process.
					lock( syncRoot )
					{
						// Append a new record
						record = new StringBuilder();

						// "yyyy/MM/dd" is 10 characters, padded to the 14-character Date column.
						record.Append( currentTime.ToString( "yyyy/MM/dd" ).PadRight(14, SPACE) );
						if( this.IncludeMilliseconds )
						{
							// "hh:mm:ss.fff tt" gives 15 characters, such as "03:04:05.123 PM",
							// padded to 18. The shorter format without milliseconds gets the same
							// width, so both settings keep the columns aligned.
							record.Append( currentTime.ToString( "hh:mm:ss.fff tt" ).PadRight(18, SPACE) );
						}
						else
						{
							record.Append( currentTime.ToString( "hh:mm:ss tt" ).PadRight(18, SPACE) );
						}
            
						if ( message != null && message.Length > 0 )
						{
							// PadRight never truncates, so a message longer than 65 characters
							// widens the line and pushes every later column to the right.
							record.Append( message.PadRight(65, SPACE) );
						}
						else
						{
							record.Append( NO_MESSAGE.PadRight(65, SPACE) );
						}

						if ( page != null && page.Length > 0 )
						{
							// An empty or null count is shown as a right-aligned hyphen, so the
							// column is still filled.
							record.Append( page.PadLeft(9, SPACE) );
						}
						else
						{
							record.Append( HYPHEN.PadLeft(9, SPACE) );
						}

						if ( zones != null && zones.Length > 0 )
						{
							record.Append( zones.PadLeft(9, SPACE) );
						}
						else
						{
							record.Append( HYPHEN.PadLeft(9, SPACE) );
						}

						if ( chars != null && chars.Length > 0 )
						{
							record.Append( chars.PadLeft(9, SPACE) );
						}
						else
						{
							record.Append( HYPHEN.PadLeft(9, SPACE) );
						}

						if ( rejChars != null && rejChars.Length > 0 )
						{
							record.Append( rejChars.PadLeft(9, SPACE) );
						}
						else
						{
							record.Append( HYPHEN.PadLeft(9, SPACE) );
						}

						if ( words != null && words.Length > 0 )
						{
							record.Append( words.PadLeft(9, SPACE) );
						}
						else
						{
							record.Append( HYPHEN.PadLeft(9, SPACE) );
						}

						if ( corrWords != null && corrWords.Length > 0 )
						{
							record.Append( corrWords.PadLeft(9, SPACE) );
						}
						else
						{
							record.Append( HYPHEN.PadLeft(9, SPACE) );
						}

						if ( ocrTime != null && ocrTime.Length > 0 )
						{
							record.Append( ocrTime.PadLeft(17, SPACE) );
						}
						else
						{
							record.Append( HYPHEN.PadLeft(17, SPACE) );
						}

						if ( currentProcessedDocument != null && currentProcessedDocument.Length > 0 )
						{
							// 12 - FILENAME.Length = 3 spaces, which places the name under the
							// "File Name" header. The name is not padded, so it may run to any
							// length at the end of the line.
							record.Append(new string(SPACE, 12-FILENAME.Length) + currentProcessedDocument );
						}
						else
						{
							record.Append(new string(SPACE, 12-FILENAME.Length) + "No file specified" );
						}

						record.Append( CRLF );


						// The append encoding must match the encoding the file was created with,
						// or the line is written in mixed encodings. A log from CreateLog begins
						// with the UTF-16 little-endian header, so it is detected as UTF16_LE and
						// appended with Encoding.Unicode.
						switch ( DocumentDetector.GetInstance.DetectDocumentType( this.FileFolder, this.FileName ) )
						{
							case DocumentDetector.RecognizableFileTypes.UTF32_LE:
								writer = new StreamWriter( Path.Combine( this.FileFolder, this.FileName ), true, Encoding.UTF32);
								break;
							
							case DocumentDetector.RecognizableFileTypes.UTF16_LE:
								writer = new StreamWriter( Path.Combine( this.FileFolder, this.FileName ), true, Encoding.Unicode);
								break;

							case DocumentDetector.RecognizableFileTypes.UTF8_LE:
								writer = new StreamWriter( Path.Combine( this.FileFolder, this.FileName ), true, Encoding.UTF8);
								break;

							case DocumentDetector.RecognizableFileTypes.UTF7:
								writer = new StreamWriter( Path.Combine( this.FileFolder, this.FileName ), true, Encoding.UTF7);
								break;

							case DocumentDetector.RecognizableFileTypes.UTF16_BE:
								writer = new StreamWriter( Path.Combine( this.FileFolder, this.FileName ), true, Encoding.BigEndianUnicode);
								break;

							default:
								writer = new StreamWriter( Path.Combine( this.FileFolder, this.FileName ), true, Encoding.ASCII);
								break;
						}

						// Perform the actual write
						if ( writer != null )
						{
							writer.Write( record.ToString() );
							writer.Flush();
							writer.Close();
							writer = null;
						}

		
					}
				}
			}
			catch ( Exception )
			{ }
			finally
			{
				// make sure we close the streamwriter
				if ( writer != null )
				{
					writer.Close();
					writer = null;
				}
			}
		}
        #endregion
	}
	#endregion

	public class ProcessLoggerFactory
	{
		public static IProcessLogger CreateLogger( Enum.LogFormat logFormat )
		{
			IProcessLogger       processLogger = null;

			try
			{
				// Any value other than Xml, including an undefined one, gives the text logger. If
				// creating the logger throws, the exception is swallowed and null is returned, so
				// callers must check for null.
				switch ( logFormat )
				{
					case Enum.LogFormat.Text:
						processLogger = TextProcessLogger.GetInstance;
						break;

					case Enum.LogFormat.Xml:
						processLogger = XmlProcessLogger.GetInstance;
						break;
			
					default:
						processLogger = TextProcessLogger.GetInstance;
						break;
				}
			}
			catch( Exception )
			{ }

			return processLogger;
		}
	}

	#region DocumentLoggerFactory class
	/// <summary>
	/// A simple Factory that facilitates the creation of a Document Process Logger
	/// according to a specified <see cref="Enum.LogFormat"/>
	/// </summary>
	public class DocumentLoggerFactory
	{
		/// <summary>
		/// Avoids accidental Creation via New Keyword.
		/// </summary>
		private DocumentLoggerFactory()
		{}


        /// <summary>
        /// Creates a Document Process Logger as either a Text-Based our Xml logger.
        /// </summary>
        /// <returns>A <see cref="IDocumentLogger"/> object whose instantiation is defined according to <see cref="Enum.LogFormat"/></returns>
		public static IDocumentLogger CreateLogger( Enum.LogFormat logFormat )
		{
			IDocumentLogger      documentLogger = null;

			try
			{
				// Any value other than Xml yields the text document logger. If the instance throws
				// during creation, this returns null.
				switch ( logFormat )
				{
					case Enum.LogFormat.Text:
						documentLogger = TextDocumentLogger.GetInstance;
						break;

					case Enum.LogFormat.Xml:
						documentLogger = XmlDocumentLogger.GetInstance;
						break;
			
					default:
						documentLogger = TextDocumentLogger.GetInstance;
						break;
				}
			}
			catch( Exception )
			{ }

			return documentLogger;
		}
	}

	#endregion

	#region DocumentDetector class
	/// <summary>
	/// Confirms or detects the nature (encoding type) of a log file.
	/// </summary>
	internal class DocumentDetector
	{	
		/// <summary>
		/// Encapsulates a list of file types that can be recognized.
		/// </summary>
		internal enum RecognizableFileTypes
		{
			/// <summary>
			/// Recognized as UTF-32 Little Endian 
			/// </summary>
			[ Description("UTF32-LE"    ) ]
			UTF32_LE       = 0,

			/// <summary>
			/// Recognized as UTF-16 Little Endian
			/// </summary>
			[ Description("UTF16-LE"    ) ]
			UTF16_LE       = 1,

			/// <summary>
			/// Recognozed as UTF-8 Little Endian
			/// </summary>
			[ Description("UTF8-LE"     ) ]
			UTF8_LE        = 2,
			
			/// <summary>
			/// Recognized as UTF-7
			/// </summary>
			[ Description("UTF7"        ) ]
			UTF7           = 3,

			/// <summary>
			/// Recognized as UTF-16 Big Endian
			/// </summary>
			[ Description("UTF16-BE"    ) ]
			UTF16_BE       = 4,

			/// <summary>
			/// Indicates that the type of file is currently unknown
			/// </summary>
			[ Description("UNKNOWN"     ) ]
			UNKNOWN        = 5

		}

		#region internal members
		/// <summary>
		/// A backing variable that maintains the name of the file to be examined or detected
		/// </summary>
		internal string FileName
		{
			set 
			{
				// Null and empty values are ignored, so the private constructor's empty defaults
				// leave the field unset.
				if ( value != null && !value.Equals( String.Empty ) )
				{
					this.fileName = value;
				}
			}
			get { return this.fileName; }
		}

		/// <summary>
		/// A backing variable that maintains the path of the file to be examined or detected
		/// </summary>
		internal string FileFolder
		{
			set 
			{ 
				if ( value != null && !value.Equals( String.Empty ) )
				{
					this.fileFolder = value;
				}
			}
			get { return this.fileFolder;}
		}


		/// <summary>
		/// A backing variable that maintains the type of the the file to be confirmed.
		/// </summary>
		internal RecognizableFileTypes SuspectedFileType
		{
			set { this.targetFileType = value; }
			get { return this.targetFileType;  }
		}

		/// <summary>
		/// A backing variable that maintains the file headers of each specific type
		/// of file that can be recognized.
		/// </summary>
		private Hashtable FileHeaders
		{
			set { this.fileHeadersHashTable = value; }
			get { return this.fileHeadersHashTable;  }
		}
		#endregion

		private static readonly object  syncRoot            = new Object();

		// the static instance
		private static volatile DocumentDetector      instance              = null;

		#region private members
		/// <summary>
		/// The name of the process log file
		/// </summary>
		private string fileName;

		/// <summary>
		/// The name of the folder where the process log file is residing
		/// </summary>
		private string fileFolder;
		
		/// <summary>
		/// The suspected document type for the file to be analyzed
		/// </summary>
		private RecognizableFileTypes targetFileType;

		/// <summary>
		/// A hashtable backing field that stores file headers (in byte[] form) according
		/// to a (string) description of a specific file type.
		/// </summary>
		private Hashtable fileHeadersHashTable;
		#endregion


		/// <summary>
		/// Instantiates a new document detector with default characteristics.
		/// <para>Property Defaults:                                               </para>
		/// <para> File Folder = empty                                             </para>
		/// <para> File Name = empty                                               </para>
		/// <para> Suspected File Type = UNKNOWN                                   </para>
		/// </summary>
		private DocumentDetector()
			: this( string.Empty, string.Empty, RecognizableFileTypes.UNKNOWN)
		{}


		/// <summary>
		/// Destructs the <C>DocumentDetector</C> instance
		/// </summary>
		~DocumentDetector()
		{}


		/// <summary>
		/// Instantiates a new process document detector with all of the specified characteristics.
		/// </summary>
		/// <param name="fileFolder">
		/// The path of the file to be analyzed
		/// </param>
		/// <param name="fileName">
		/// The name of the file to be analyzed
		/// </param>
		/// <param name="suspectedFileType">
		/// The suspected type of the file to be analyzed
		/// </param>
		private DocumentDetector( string fileFolder, string fileName, RecognizableFileTypes suspectedFileType )
		{
			this.FileFolder      = fileFolder;
			this.FileName        = fileName;
			this.SuspectedFileType  = suspectedFileType;

			this.FileHeaders        = new Hashtable();

			// Initialize list of Known File Headers
			this.FileHeaders.Add( GetDescription( RecognizableFileTypes.UTF32_LE ),  new Byte[]{ 255, 254, 0, 0 } );
			this.FileHeaders.Add( GetDescription( RecognizableFileTypes.UTF16_LE ),  new Byte[]{ 255, 254 }       );
			this.FileHeaders.Add( GetDescription( RecognizableFileTypes.UTF8_LE  ),  new Byte[]{ 239, 187, 191}   );
			this.FileHeaders.Add( GetDescription( RecognizableFileTypes.UTF7     ),  new Byte[]{ 43, 47, 118}      );
			this.FileHeaders.Add( GetDescription( RecognizableFileTypes.UTF16_BE ),  new Byte[]{ 254, 255}         );
		}


        /// <summary>
        /// Given a type of recognizable file, it returns its description.
        /// </summary>
		internal string GetDescription(System.Enum value)
		{
			// This reads the DescriptionAttribute through reflection. An enum value without the
			// attribute maps to an empty string.
			FieldInfo       fi   =  value.GetType().GetField( value.ToString() );
			DescriptionAttribute[]  attr =  (DescriptionAttribute[])fi.GetCustomAttributes( typeof(DescriptionAttribute), false );
         
			// If attr is empty, the enumerated type doesn't have a Description attribute
			if ( attr.Length > 0 )
			{
				return attr[0].Description;
			}
			else 
			{
				return string.Empty;
			}
		}


        /// <summary>
        /// Returns the shared instance of our DocumentDetector.
        /// </summary>
        internal static DocumentDetector GetInstance
        {
            get
            {
				// If the instance has been destroyed,
				// or it has never been created,
				// create it now.
                if (instance == null)
                {
                    // This is the same double-checked locking as TextProcessLogger.GetInstance,
                    // with its own lock object. A single detector instance is shared by every
                    // caller.
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new DocumentDetector();
                        }
                    }
                }
                return instance;
            }
        }


		private bool ReadAndCompareFileHeaders(string fileFolder, string fileName, RecognizableFileTypes enumValue)
		{
			bool result      = false;

			try
			{
				// Reads the specific length of data of the header
				Byte[]       fileHeader    = (Byte[])this.FileHeaders[ GetDescription( enumValue ) ];

				// Only the first fileHeader.Length bytes are read. A missing file yields an empty
				// array, whose length differs from the header length, so the comparison fails.
				Byte[]       values        = ReadLength( fileFolder, 
														 fileName, 
														 0, 
				                                         fileHeader.Length );

				// Compares the values with our hashtable's
				result           = CompareArrays( values, fileHeader );
			}
			catch ( Exception )
			{}

			return result;
		}


		private Byte[] ReadLength(string fileFolder, string fileName, int startIndex, int numOfBytes)
		{
			Byte[] result     = new Byte[]{};
			FileStream stream = null;

			try
			{
				if ( File.Exists( Path.Combine( fileFolder, fileName ) ) )
				{
					// START READ
					stream = new FileStream( Path.Combine( fileFolder, fileName ), FileMode.Open, FileAccess.Read );
	
					if ( stream.CanRead )
					{
						result = new Byte[ numOfBytes ];

						// startIndex is the offset into the buffer, not into the file. Reading
						// always begins at the file's start.
						int success = stream.Read( result, startIndex, result.Length );

						// A short file fills only part of the buffer. The unread bytes stay zero,
						// and the comparison then decides the result.
						if ( success <= 0 )
						{
							result = new Byte[]{};
						}
					}

					stream.Close();
					stream.Dispose();
					stream = null;
					// END READ
				}
			}
			catch ( Exception )
			{}
			finally
			{
				if ( stream != null )
				{
					stream.Close();
					stream.Dispose();
					stream = null;
				}
			}

			return result;
		}


        /// <summary>
        /// Compares two arrays that represent the file headers.
        /// </summary>
        /// <param name="array1"></param>
        /// <param name="array2"></param>
        /// <returns>True, if both arrays are equal (same type, length and content), otherwise false.</returns>
		private bool CompareArrays(Array array1, Array array2)
		{
			bool areEqual = true; // optimism

			// are we comparing arrays?
			if ( array1 != null && array2 != null && array1.Length == array2.Length )
			{
				IEnumerator enumerator1 = array1.GetEnumerator();
				IEnumerator enumerator2 = array2.GetEnumerator();
				while ( enumerator1.MoveNext() && enumerator2.MoveNext() )
				{
					// no sense in comparing the arrays any more, they are the same if we get here and previous iteration was TRUE
					areEqual = areEqual && ( (Byte)enumerator1.Current == (Byte)enumerator2.Current);
				}
			}
			else
			{
				areEqual = false;
			}
			
			return areEqual;
		}


		/// <summary>
		/// Examines a log file 
		/// if its type is the same as the one specified.
		/// </summary>
		internal bool VerifyDocumentType( string fileFolder, string fileName, RecognizableFileTypes suspectedFileType )
		{
			bool         result = false;

			try
			{
				if ( File.Exists( Path.Combine( fileFolder, fileName ) ) )
				{
					// UNKNOWN has no case, so verifying it always returns false.
					switch( suspectedFileType )
					{
						case RecognizableFileTypes.UTF32_LE:
							result   = ReadAndCompareFileHeaders( fileFolder, fileName, RecognizableFileTypes.UTF32_LE );
							break;
						
						case RecognizableFileTypes.UTF16_LE:
							result   = ReadAndCompareFileHeaders( fileFolder, fileName, RecognizableFileTypes.UTF16_LE );
							break;

						case RecognizableFileTypes.UTF8_LE:
							result   = ReadAndCompareFileHeaders( fileFolder, fileName, RecognizableFileTypes.UTF8_LE );
							break;
						
						case RecognizableFileTypes.UTF7:
							result   = ReadAndCompareFileHeaders( fileFolder, fileName, RecognizableFileTypes.UTF7 );
							break;

						case RecognizableFileTypes.UTF16_BE:
							result   = ReadAndCompareFileHeaders( fileFolder, fileName, RecognizableFileTypes.UTF16_BE );
							break;
					}
				}
			}
			catch ( Exception )
			{
				return false;
			}

			return result;
		}


		/// <summary>
		/// Detects the document type based on the contents of the specified file.
		/// </summary>
		/// <param name="fileFolder">the folder of the file to examine</param>
		/// <param name="fileName">the name of the file to examine</param>
		/// <returns>A <see cref="RecognizableFileTypes"/>, depending on the content of the file that's examined.</returns>
		internal RecognizableFileTypes DetectDocumentType( string fileFolder, string fileName )
		{
			bool             result     = false;
			RecognizableFileTypes     document_type   = RecognizableFileTypes.UNKNOWN;	

			// UTF32_LE is tried before UTF16_LE on purpose. Its four-byte header begins with the
			// same two bytes as the UTF-16 little-endian header, so reversing the order would
			// report a UTF-32 file as UTF-16. The loop walks the enum values 0 through 4 and stops
			// before UNKNOWN, so a new type must get a value below UNKNOWN and a header in
			// FileHeaders.
			for ( RecognizableFileTypes fileTypesEnum  = RecognizableFileTypes.UTF32_LE;
										fileTypesEnum <  RecognizableFileTypes.UNKNOWN;
										fileTypesEnum += 1 )
			{
				switch ( fileTypesEnum )
				{
					case RecognizableFileTypes.UTF32_LE :
						result = ReadAndCompareFileHeaders( fileFolder, fileName, RecognizableFileTypes.UTF32_LE );
						break;

					case RecognizableFileTypes.UTF16_LE :
						result = ReadAndCompareFileHeaders( fileFolder, fileName, RecognizableFileTypes.UTF16_LE );
						break;

					case RecognizableFileTypes.UTF8_LE :
						result = ReadAndCompareFileHeaders( fileFolder, fileName, RecognizableFileTypes.UTF8_LE );
						break;

					case RecognizableFileTypes.UTF7 :
						result = ReadAndCompareFileHeaders( fileFolder, fileName, RecognizableFileTypes.UTF7 );
						break;

					case RecognizableFileTypes.UTF16_BE :
						result = ReadAndCompareFileHeaders( fileFolder, fileName, RecognizableFileTypes.UTF16_BE );
						break;
				}

				// The first matching header wins. When none matches, the result stays UNKNOWN, and
				// AppendToLog then falls back to ASCII.
				if ( result )
				{
					document_type = fileTypesEnum;
					break;
				}
			}

			return document_type;
		}
	}
	#endregion
}
