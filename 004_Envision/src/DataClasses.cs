/*
 * Holds settings objects for logging, zone output and text conversion, plus an array-backed
 * collection of user dictionary sections. LogSettings first assigns hard-coded defaults. It then
 * overlays values read from the local machine registry under the log settings subkey, and each
 * read falls back to a default when the value is missing, of the wrong type, or the read throws.
 * ZoneDataSettings and TextConverterSettings only assign defaults in Reset and let callers change
 * them through properties. OCRUserDictionary keeps its sections in an array that is replaced by a
 * resized copy on every add or remove, and it offers both the array's own enumerator and a
 * separate cursor of its own.
 */
namespace Envision
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.IO;
    using static Envision.OCREnum;
    using Microsoft.Win32; 
 
#pragma warning disable 1591

	/// <summary>
	/// The three settings classes are COM-visible with fixed GUIDs and AutoDual class interfaces,
	/// which are generated from their public members. Adding, removing or reordering public members
	/// therefore changes the interface that COM clients bind to.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Guid("24027abc-f8b0-11db-8314-0800200c9a66")]
	[ComVisible(true)]
	public class LogSettings
	{
		#region Variables

		/// <summary>
		/// Reset and every registry reader assign through the properties rather than these fields,
		/// so the setter guards apply to registry values too: null strings are ignored and
		/// non-positive numbers are ignored.
		/// </summary>
		private bool m_blnProcessLogEnabled;
		private string m_strProcessLogFileName;
		private string m_strProcessLogFolder;
		private LogFormat m_eProcessLogFormat;
		private bool m_blnProcessLogCompressToZip;
		private bool m_blnProcessLogRetainHistory;
		private ProcessLogRetentionMode m_eProcessLogRetentionMode;
		private double m_dblProcessLogMaxFileSize;
		private int m_intProcessLogRetentionPeriod;
		private bool m_blnDocumentLogEnabled;
		private LogFormat m_eDocumentLogFormat;
		private string m_strDocumentLogFileName;
		private string m_strDocumentLogFolder;
		private bool m_blnDocumentLogCompressToZip;
		private bool m_blnDocumentLogRetainHistory;
		/// <summary>
		/// Reset never assigns this field, so it starts false from the field default, and at
		/// construction only ReadIncludeMilliseconds can change it.
		/// </summary>
		private bool includeMilliseconds;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Reset reads the registry here, so a new instance reflects the registry as it stands at
		/// construction. Later registry changes are picked up only when Reset runs again.
		/// </summary>
		public LogSettings()
		{
			Reset();
		}

		~LogSettings()
		{ }

		#endregion

		#region Public Properties

		public bool ProcessLogEnabled
		{
			get { return m_blnProcessLogEnabled; }
			set { m_blnProcessLogEnabled = value; }
		}

		public LogFormat ProcessLogFormat
		{
			get { return m_eProcessLogFormat; }
			set { m_eProcessLogFormat = value; }
		}

		/// <summary>
		/// Null is ignored and the previous name is kept. An empty string is accepted here, though
		/// the registry readers never pass one.
		/// </summary>
		public string ProcessLogFileName
		{
			get { return m_strProcessLogFileName; }
			set
			{
				if (value != null)
				{
					m_strProcessLogFileName = value;
				}
			}
		}

		public string ProcessLogFolder
		{
			get { return m_strProcessLogFolder; }
			set
			{
				if (value != null)
				{
					m_strProcessLogFolder = value;
				}
			}
		}

		public bool ProcessLogCompressToZip
		{
			get { return m_blnProcessLogCompressToZip; }
			set { m_blnProcessLogCompressToZip = value; }
		}

		public bool ProcessLogRetainHistory
		{
			get { return m_blnProcessLogRetainHistory; }
			set { m_blnProcessLogRetainHistory = value; }
		}

		public ProcessLogRetentionMode ProcessLogRetentionMode
		{
			get { return m_eProcessLogRetentionMode; }
			set { m_eProcessLogRetentionMode = value; }
		}

		/// <summary>
		/// Only positive values are stored; zero or a negative value leaves the previous period
		/// untouched and raises no error.
		/// </summary>
		public int ProcessLogRetentionPeriod
		{
			get { return m_intProcessLogRetentionPeriod; }
			set
			{
				if (0 < value && value <= int.MaxValue)
				{
					m_intProcessLogRetentionPeriod = value;
				}
			}
		}

		/// <summary>
		/// Positive values are stored. Zero, negatives and NaN fail the first comparison, so they
		/// are dropped silently and the old size is kept.
		/// </summary>
		public double ProcessLogMaxFileSize
		{
			get { return m_dblProcessLogMaxFileSize; }
			set
			{
				if (0 < value && value <= double.MaxValue)
				{
					m_dblProcessLogMaxFileSize = value;
				}
			}
		}

		public bool DocumentLogEnabled
		{
			get { return m_blnDocumentLogEnabled; }
			set { m_blnDocumentLogEnabled = value; }
		}

		public LogFormat DocumentLogFormat
		{
			get { return m_eDocumentLogFormat; }
			set { m_eDocumentLogFormat = value; }
		}

		public string DocumentLogFileName
		{
			get { return m_strDocumentLogFileName; }
			set
			{
				if (value != null)
				{
					m_strDocumentLogFileName = value;
				}
			}
		}

		public string DocumentLogFolder
		{
			get { return m_strDocumentLogFolder; }
			set
			{
				if (value != null)
				{
					m_strDocumentLogFolder = value;
				}
			}
		}

		public bool DocumentLogCompressToZip
		{
			get { return m_blnDocumentLogCompressToZip; }
			set { m_blnDocumentLogCompressToZip = value; }
		}

		public bool DocumentLogRetainHistory
		{
			get { return m_blnDocumentLogRetainHistory; }
			set { m_blnDocumentLogRetainHistory = value; }
		}

		public bool IncludeMilliseconds
		{
			get { return includeMilliseconds; }
			set { includeMilliseconds = value; }
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Evaluated once when the type is initialised, from the application path reported by
		/// OCRUtil, so it does not follow any later change of that path. Both log folders fall back
		/// to it.
		/// </summary>
		private static readonly String DEFAULT_LOG_FOLDER =
			Path.Combine(OCRUtil.GetInstance.AppPath, "Logs");

		public static readonly String
			TXT_DOCUMENT_LOG_FILE_NAME = "Vendor OCR Document Log.txt";

		public static readonly String TXT_PROCESS_LOG_FILE_NAME =
			"Vendor OCR Process Log.txt";

		public static readonly String
			XML_DOCUMENT_LOG_FILE_NAME = "Vendor OCR Document Log.xml";

		public static readonly String XML_PROCESS_LOG_FILE_NAME =
			"Vendor OCR Process Log.xml";

		/// <summary>
		/// ReadProcessLogMaxFileSizeValue clamps the registry value into these bounds.
		/// DEFAULT_LOG_FILE_SIZE is what Reset assigns, and it remains when the registry holds
		/// nothing usable.
		/// </summary>
		public static readonly double MAX_LOG_FILE_SIZE = 100.0;
		public static readonly double DEFAULT_LOG_FILE_SIZE = 5.0;
		public static readonly double MIN_LOG_FILE_SIZE = .01;

		/// <summary>
		/// Reset assigns this period, and it is also used when the registry value is missing or
		/// unreadable.
		/// </summary>
		public static readonly int DEFAULT_RETENTION_PERIOD = 14;

		/// <summary>
		/// The DWORD 1 turns milliseconds on, while 0, any other number and a failed read turn them
		/// off. A missing value, or one not read back as Int32, leaves the current setting
		/// unchanged.
		/// </summary>
		private void ReadIncludeMilliseconds()
		{
			Object objIncludeMillisecondsObject = null;

			int intValueRead = -1;
			try
			{
				// Every reader uses the same call shape: the value name, the log settings subkey
				// under HKEY_LOCAL_MACHINE, the expected registry type, and the same trailing null
				// and false arguments.
				objIncludeMillisecondsObject =
					OCRUtil.GetInstance.GetHiveKeyValue("IncludeMilliseconds",
						OCRUtil.OCR_LOG_SETTINGS_SUBKEY,
						OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE,
						OCRUtil.WindowsRegistryValueType.DWORD,
						null, false);

				// The boxed value must be exactly Int32; a registry entry read back as any other
				// type, such as a string, is treated as absent.
				if ((objIncludeMillisecondsObject != null)
					&& ((objIncludeMillisecondsObject.GetType()) ==
						System.Type.GetType("System.Int32")))
				{
					intValueRead = ((int)objIncludeMillisecondsObject);
					switch (intValueRead)
					{
						case (0):
							IncludeMilliseconds = false;
							break;
						case (1):
							IncludeMilliseconds = true;
							break;
						default:
							IncludeMilliseconds = false;
							break;
					}
				}
			}
			catch (Exception)
			{
				IncludeMilliseconds = false;
			}
		}

		/// <summary>
		/// Only 0 disables the document log; 1, any other number and a failed read all enable it. A
		/// missing or non-Int32 value leaves what Reset assigned, which is true.
		/// </summary>
		private void ReadEnableDocumentLogValue()
		{
			Object objDocumentLogEnabledObject = null;

			int intValueRead = -1;
			try
			{
				objDocumentLogEnabledObject = OCRUtil.GetInstance
				.GetHiveKeyValue("EnableDocumentLog",
					OCRUtil.OCR_LOG_SETTINGS_SUBKEY,
					OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE,
					OCRUtil.WindowsRegistryValueType.DWORD,
					null, false);

				if ((objDocumentLogEnabledObject != null)
					&& ((objDocumentLogEnabledObject.GetType()) ==
						System.Type.GetType("System.Int32")))
				{
					intValueRead = ((int)objDocumentLogEnabledObject);
					switch (intValueRead)
					{
						case (0):
							DocumentLogEnabled = false;
							break;
						case (1):
							DocumentLogEnabled = true;
							break;
						default:
							DocumentLogEnabled = true;
							break;
					}
				}
			}
			catch (Exception)
			{
				DocumentLogEnabled = true;
			}
		}

		/// <summary>
		/// Uses the registry name when it is a non-empty string. Otherwise it picks the default
		/// name matching DocumentLogFormat, so the format must already have been read, which
		/// ReadLogSettingsRegistryValues does in the call just before. For example, with
		/// DocumentLogFormat XML and no registry entry, the name becomes
		/// XML_DOCUMENT_LOG_FILE_NAME.
		/// </summary>
		private void ReadDocumentLogFileNameValue()
		{
			Object objDocumentLogFileNameObject = null;
			try
			{
				objDocumentLogFileNameObject = OCRUtil.GetInstance
					.GetHiveKeyValue("DocumentLogFileName",
						OCRUtil.OCR_LOG_SETTINGS_SUBKEY,
						OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE,
						OCRUtil.WindowsRegistryValueType.STRING,
						null, false);

				if ((objDocumentLogFileNameObject != null)
					&& ((objDocumentLogFileNameObject.GetType()) ==
						System.Type.GetType("System.String"))
					&& (((string)objDocumentLogFileNameObject).Length > 0))
				{
					DocumentLogFileName =
						((string)objDocumentLogFileNameObject);
				}
				else
				{
					if (DocumentLogFormat == LogFormat.TXT)
					{
						DocumentLogFileName = TXT_DOCUMENT_LOG_FILE_NAME;
					}
					else
						DocumentLogFileName = XML_DOCUMENT_LOG_FILE_NAME;
				}
			}
			catch (Exception)
			{
				if (DocumentLogFormat == LogFormat.TXT)
				{
					DocumentLogFileName = TXT_DOCUMENT_LOG_FILE_NAME;
				}
				else
					DocumentLogFileName = XML_DOCUMENT_LOG_FILE_NAME;
			}
		}

		/// <summary>
		/// Empty strings count as missing, so the folder always ends up either a non-empty registry
		/// string or DEFAULT_LOG_FOLDER.
		/// </summary>
		private void ReadDocumentLogFolderValue()
		{
			Object objDocumentLogFolderObject = null;
			try
			{
				objDocumentLogFolderObject = OCRUtil.GetInstance
					.GetHiveKeyValue("DocumentLogFolder",
						OCRUtil.OCR_LOG_SETTINGS_SUBKEY,
						OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE,
						OCRUtil.WindowsRegistryValueType.STRING,
						null, false);

				if ((objDocumentLogFolderObject != null)
					&& ((objDocumentLogFolderObject.GetType()) ==
						System.Type.GetType("System.String"))
					&& (((string)objDocumentLogFolderObject).Length > 0))
				{
					DocumentLogFolder = ((string)objDocumentLogFolderObject);
				}
				else
				{
					DocumentLogFolder = DEFAULT_LOG_FOLDER;
				}
			}
			catch (Exception)
			{
				DocumentLogFolder = DEFAULT_LOG_FOLDER;
			}
		}

		/// <summary>
		/// 1 selects XML; 0, any other number, a missing value and a failed read all select TXT.
		/// </summary>
		private void ReadDocumentLogFormatValue()
		{
			Object objDocumentLogFormatObject = null;

			int intValueRead = -1;
			try
			{
				objDocumentLogFormatObject = OCRUtil.GetInstance
				.GetHiveKeyValue("DocumentLogFormat",
					OCRUtil.OCR_LOG_SETTINGS_SUBKEY,
					OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE,
					OCRUtil.WindowsRegistryValueType.DWORD,
					null, false);

				if ((objDocumentLogFormatObject != null)
					&& ((objDocumentLogFormatObject.GetType()) ==
						System.Type.GetType("System.Int32")))
				{
					intValueRead = ((int)objDocumentLogFormatObject);
					switch (intValueRead)
					{
						case (0):
							DocumentLogFormat = LogFormat.TXT;
							break;
						case (1):
							DocumentLogFormat = LogFormat.XML;
							break;
						default:
							DocumentLogFormat = LogFormat.TXT;
							break;
					}
				}
				else
					DocumentLogFormat = LogFormat.TXT;
			}
			catch (Exception)
			{
				DocumentLogFormat = LogFormat.TXT;
			}
		}

		/// <summary>
		/// Only the DWORD 1 retains history; every other outcome, including a missing value, sets
		/// false.
		/// </summary>
		private void ReadRetainDocumentLogValue()
		{
			Object objRetainDocumentLogObject = null;

			int intValueRead = -1;
			try
			{
				objRetainDocumentLogObject = OCRUtil.GetInstance
				.GetHiveKeyValue("RetainDocumentLog",
					OCRUtil.OCR_LOG_SETTINGS_SUBKEY,
					OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE,
					OCRUtil.WindowsRegistryValueType.DWORD,
					null, false);

				if ((objRetainDocumentLogObject != null)
					&& ((objRetainDocumentLogObject.GetType()) ==
						System.Type.GetType("System.Int32")))
				{
					intValueRead = ((int)objRetainDocumentLogObject);
					switch (intValueRead)
					{
						case (0):
							DocumentLogRetainHistory = false;
							break;
						case (1):
							DocumentLogRetainHistory = true;
							break;
						default:
							DocumentLogRetainHistory = false;
							break;
					}
				}
				else
					DocumentLogRetainHistory = false;
			}
			catch (Exception)
			{
				DocumentLogRetainHistory = false;
			}
		}

		/// <summary>
		/// Only 0 disables compression; other numbers and a failed read enable it. A missing or
		/// non-Int32 value keeps the true that Reset assigned.
		/// </summary>
		private void ReadCompressDocumentLogToZipValue()
		{
			Object objCompressDocumentLogToZipObject = null;

			int intValueRead = -1;
			try
			{
				objCompressDocumentLogToZipObject = OCRUtil.GetInstance
				.GetHiveKeyValue("CompressDocumentLogToZip",
					OCRUtil.OCR_LOG_SETTINGS_SUBKEY,
					OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE,
					OCRUtil.WindowsRegistryValueType.DWORD,
					null, false);

				if ((objCompressDocumentLogToZipObject != null)
					&& ((objCompressDocumentLogToZipObject.GetType()) ==
						System.Type.GetType("System.Int32")))
				{
					intValueRead = ((int)objCompressDocumentLogToZipObject);
					switch (intValueRead)
					{
						case (0):
							DocumentLogCompressToZip = false;
							break;
						case (1):
							DocumentLogCompressToZip = true;
							break;
						default:
							DocumentLogCompressToZip = true;
							break;
					}
				}
			}
			catch (Exception)
			{
				DocumentLogCompressToZip = true;
			}
		}

		/// <summary>
		/// Only the DWORD 0 disables the process log; 1, any other number, a missing value and a
		/// failed read all enable it.
		/// </summary>
		private void ReadEnableProcessLogValue()
		{
			Object objProcessLogEnabledObject = null;

			int intValueRead = -1;
			try
			{
				objProcessLogEnabledObject = OCRUtil.GetInstance
				.GetHiveKeyValue("EnableProcessLog",
					OCRUtil.OCR_LOG_SETTINGS_SUBKEY,
					OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE,
					OCRUtil.WindowsRegistryValueType.DWORD,
					null, false);

				intValueRead = -1;
				if ((objProcessLogEnabledObject != null)
					&& ((objProcessLogEnabledObject.GetType()) ==
						System.Type.GetType("System.Int32")))
				{
					intValueRead = ((int)objProcessLogEnabledObject);
					switch (intValueRead)
					{
						case (0):
							ProcessLogEnabled = false;
							break;
						case (1):
							ProcessLogEnabled = true;
							break;
						default:
							ProcessLogEnabled = true;
							break;
					}
				}
				else
					ProcessLogEnabled = true;
			}
			catch (Exception)
			{
				ProcessLogEnabled = true;
			}
		}

		/// <summary>
		/// A non-empty registry string wins. Otherwise the default name for ProcessLogFormat is
		/// used, which relies on ReadLogSettingsRegistryValues having read the format two calls
		/// earlier.
		/// </summary>
		private void ReadProcessLogFileNameValue()
		{
			Object objProcessLogFileNameObject = null;
			try
			{
				objProcessLogFileNameObject = OCRUtil.GetInstance
					.GetHiveKeyValue("ProcessLogFileName",
						OCRUtil.OCR_LOG_SETTINGS_SUBKEY,
						OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE,
						OCRUtil.WindowsRegistryValueType.STRING,
						null, false);

				if ((objProcessLogFileNameObject != null)
					&& ((objProcessLogFileNameObject.GetType()) ==
						System.Type.GetType("System.String"))
					&& (((string)objProcessLogFileNameObject).Length > 0))
				{
					ProcessLogFileName = ((string)objProcessLogFileNameObject);
				}
				else
				{
					switch (ProcessLogFormat)
					{
						case (LogFormat.TXT):
							ProcessLogFileName = TXT_PROCESS_LOG_FILE_NAME;
							break;
						case (LogFormat.XML):
							ProcessLogFileName = XML_PROCESS_LOG_FILE_NAME;
							break;
					}
				}
			}
			catch (Exception)
			{
				switch (ProcessLogFormat)
				{
					case (LogFormat.TXT):
						ProcessLogFileName = TXT_PROCESS_LOG_FILE_NAME;
						break;
					case (LogFormat.XML):
						ProcessLogFileName = XML_PROCESS_LOG_FILE_NAME;
						break;
				}
			}
		}

		/// <summary>
		/// Follows the same rule as the document folder: the result is a non-empty registry string
		/// or DEFAULT_LOG_FOLDER.
		/// </summary>
		private void ReadProcessLogFolder()
		{
			Object objProcessLogFolderObject = null;

			try
			{
				objProcessLogFolderObject = OCRUtil.GetInstance
					.GetHiveKeyValue("ProcessLogFolder",
						OCRUtil.OCR_LOG_SETTINGS_SUBKEY,
						OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE,
						OCRUtil.WindowsRegistryValueType.STRING,
						null, false);

				if ((objProcessLogFolderObject != null)
					&& ((objProcessLogFolderObject.GetType()) ==
						System.Type.GetType("System.String"))
					&& (((string)objProcessLogFolderObject).Length > 0))
				{
					ProcessLogFolder = ((string)objProcessLogFolderObject);
				}
				else
				{
					ProcessLogFolder = DEFAULT_LOG_FOLDER;
				}
			}
			catch (Exception)
			{
				ProcessLogFolder = DEFAULT_LOG_FOLDER;
			}
		}

		/// <summary>
		/// 1 selects XML; every other outcome selects TXT.
		/// </summary>
		private void ReadProcessLogFormatValue()
		{
			Object objProcessLogFormatObject = null;

			int intValueRead = -1;
			try
			{
				objProcessLogFormatObject = OCRUtil.GetInstance
				.GetHiveKeyValue("ProcessLogFormat",
					OCRUtil.OCR_LOG_SETTINGS_SUBKEY,
					OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE,
					OCRUtil.WindowsRegistryValueType.DWORD,
					null, false);
					
				if ((objProcessLogFormatObject != null)
					&& ((objProcessLogFormatObject.GetType()) ==
						System.Type.GetType("System.Int32")))
				{
					intValueRead = ((int)objProcessLogFormatObject);
					switch (intValueRead)
					{
						case (0):
							ProcessLogFormat = LogFormat.TXT;
							break;
						case (1):
							ProcessLogFormat = LogFormat.XML;
							break;
						default:
							ProcessLogFormat = LogFormat.TXT;
							break;
					}
				}
				else
					ProcessLogFormat = LogFormat.TXT;
			}
			catch (Exception)
			{
				ProcessLogFormat = LogFormat.TXT;
			}
		}

		/// <summary>
		/// Reads a whole-number DWORD and clamps it between MIN_LOG_FILE_SIZE and
		/// MAX_LOG_FILE_SIZE: 250 becomes 100.0, 0 or -3 become 0.01, and 37 stays 37.0. A missing
		/// value or a failed read leaves the current size, which after Reset is 5.0. Because the
		/// registry holds an integer, 0.01 is the only fractional size this read can yield.
		/// </summary>
		private void ReadProcessLogMaxFileSizeValue()
		{
			Object objProcessLogMaxFileSizeObject = null;
			int intValueRead = -1;
			try
			{
				objProcessLogMaxFileSizeObject = OCRUtil.GetInstance
					.GetHiveKeyValue("ProcessLogMaxFileSize",
						OCRUtil.OCR_LOG_SETTINGS_SUBKEY,
						OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE,
						OCRUtil.WindowsRegistryValueType.DWORD,
						null, false);

				if ((objProcessLogMaxFileSizeObject != null)
					&& ((objProcessLogMaxFileSizeObject.GetType()) ==
						System.Type.GetType("System.Int32")))
				{
					intValueRead = ((int)objProcessLogMaxFileSizeObject);
					// The int is widened to double for these comparisons, which is exact for every
					// DWORD value.
					if (intValueRead > MAX_LOG_FILE_SIZE)
					{
						ProcessLogMaxFileSize = MAX_LOG_FILE_SIZE;
					}
					else if (intValueRead < MIN_LOG_FILE_SIZE)
					{
						ProcessLogMaxFileSize = MIN_LOG_FILE_SIZE;
					}
					else
					{
						ProcessLogMaxFileSize = intValueRead;
					}
				}
			}
			catch (Exception)
			{ }
		}

		/// <summary>
		/// Only the DWORD 1 retains process log history; every other outcome sets false.
		/// </summary>
		private void ReadRetainProcessLogValue()
		{
			Object objRetainProcessLogObject = null;

			int intValueRead = -1;
			try
			{
				objRetainProcessLogObject = OCRUtil.GetInstance
				.GetHiveKeyValue("RetainProcessLog",
					OCRUtil.OCR_LOG_SETTINGS_SUBKEY,
					OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE,
					OCRUtil.WindowsRegistryValueType.DWORD,
					null, false);

				if ((objRetainProcessLogObject != null)
					&& ((objRetainProcessLogObject.GetType()) ==
						System.Type.GetType("System.Int32")))
				{
					intValueRead = ((int)objRetainProcessLogObject);
					switch (intValueRead)
					{
						case (0):
							ProcessLogRetainHistory = false;
							break;
						case (1):
							ProcessLogRetainHistory = true;
							break;
						default:
							ProcessLogRetainHistory = false;
							break;
					}
				}
				else
					ProcessLogRetainHistory = false;
			}
			catch (Exception)
			{
				ProcessLogRetainHistory = false;
			}
		}

		/// <summary>
		/// Only the DWORD 0 disables compression; every other outcome enables it.
		/// </summary>
		private void ReadCompressProcessLogToZipValue()
		{
			Object objCompressProcessLogToZipObject = null;

			int intValueRead = -1;
			try
			{
				objCompressProcessLogToZipObject = OCRUtil.GetInstance
				.GetHiveKeyValue("CompressProcessLogToZip",
					OCRUtil.OCR_LOG_SETTINGS_SUBKEY,
					OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE,
					OCRUtil.WindowsRegistryValueType.DWORD,
					null, false);

				if ((objCompressProcessLogToZipObject != null)
					&& ((objCompressProcessLogToZipObject.GetType()) ==
						System.Type.GetType("System.Int32")))
				{
					intValueRead = ((int)objCompressProcessLogToZipObject);
					switch (intValueRead)
					{
						case (0):
							ProcessLogCompressToZip = false;
							break;
						case (1):
							ProcessLogCompressToZip = true;
							break;
						default:
							ProcessLogCompressToZip = true;
							break;
					}
				}
				else
					ProcessLogCompressToZip = true;
			}
			catch (Exception)
			{
				ProcessLogCompressToZip = true;
			}
		}

		/// <summary>
		/// The DWORD 1 selects MaxFileSize retention. 0, any other number, a missing value and a
		/// failed read select RetentionPeriod.
		/// </summary>
		private void ReadProcessLogMaintenanceTypeValue()
		{
			Object objProcessLogMaintenanceTypeObject = null;

			int intValueRead = -1;
			try
			{
				objProcessLogMaintenanceTypeObject = OCRUtil.GetInstance
				.GetHiveKeyValue("ProcessLogMaintenanceType",
					OCRUtil.OCR_LOG_SETTINGS_SUBKEY,
					OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE,
					OCRUtil.WindowsRegistryValueType.DWORD,
					null, false);

				if ((objProcessLogMaintenanceTypeObject != null)
					&& ((objProcessLogMaintenanceTypeObject.GetType()) ==
						System.Type.GetType("System.Int32")))
				{
					intValueRead = ((int)objProcessLogMaintenanceTypeObject);
					switch (intValueRead)
					{
						case (0):
							ProcessLogRetentionMode =
								ProcessLogRetentionMode.RetentionPeriod;
							break;
						case (1):
							ProcessLogRetentionMode =
								ProcessLogRetentionMode.MaxFileSize;
							break;
						default:
							ProcessLogRetentionMode =
								ProcessLogRetentionMode.RetentionPeriod;
							break;
					}
				}
				else
					ProcessLogRetentionMode =
						ProcessLogRetentionMode.RetentionPeriod;
			}
			catch (Exception)
			{
				ProcessLogRetentionMode =
					ProcessLogRetentionMode.RetentionPeriod;
			}
		}

		/// <summary>
		/// Passes the DWORD straight to the setter, so 0 or a negative number is dropped there and
		/// the period stays at the 14 that Reset assigned. A missing or unreadable value sets 14
		/// explicitly.
		/// </summary>
		private void ReadProcessLogRetentionValue()
		{
			Object objProcessLogRetentionObject = null;

			int intValueRead = -1;
			try
			{
				objProcessLogRetentionObject = OCRUtil.GetInstance
				.GetHiveKeyValue("ProcessLogRetention",
					OCRUtil.OCR_LOG_SETTINGS_SUBKEY,
					OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE,
					OCRUtil.WindowsRegistryValueType.DWORD,
					null, false);

				if ((objProcessLogRetentionObject != null)
					&& ((objProcessLogRetentionObject.GetType()) ==
						System.Type.GetType("System.Int32")))
				{
					intValueRead = ((int)objProcessLogRetentionObject);
					ProcessLogRetentionPeriod = intValueRead;
				}
				else
				{
					ProcessLogRetentionPeriod = DEFAULT_RETENTION_PERIOD;
				}
			}
			catch (Exception)
			{
				ProcessLogRetentionPeriod = DEFAULT_RETENTION_PERIOD;
			}
		}

		/// <summary>
		/// In each group the format read must come before the file name read, because the name
		/// fallbacks depend on the format. The other reads do not depend on each other.
		/// </summary>
		private void ReadLogSettingsRegistryValues()
		{
			ReadEnableProcessLogValue();
			ReadProcessLogFormatValue();
			ReadProcessLogFolder();
			ReadProcessLogFileNameValue();
			ReadCompressProcessLogToZipValue();
			ReadProcessLogMaintenanceTypeValue();
			ReadProcessLogMaxFileSizeValue();
			ReadProcessLogRetentionValue();
			ReadRetainProcessLogValue();

			ReadEnableDocumentLogValue();
			ReadRetainDocumentLogValue();
			ReadCompressDocumentLogToZipValue();
			ReadDocumentLogFormatValue();
			ReadDocumentLogFileNameValue();
			ReadDocumentLogFolderValue();

			ReadIncludeMilliseconds();
		}

		/// <summary>
		/// Assigns every default first and then overlays registry values, so any value a reader
		/// leaves untouched keeps the default set here. IncludeMilliseconds is not assigned here,
		/// so a caller's value survives a later Reset when its registry entry is absent.
		/// </summary>
		internal void Reset()
		{
			DocumentLogEnabled = true;
			DocumentLogFileName = TXT_DOCUMENT_LOG_FILE_NAME;
			DocumentLogFolder = DEFAULT_LOG_FOLDER;
			DocumentLogFormat = LogFormat.TXT;
			DocumentLogRetainHistory = false;
			DocumentLogCompressToZip = true;

			ProcessLogEnabled = true;
			ProcessLogFileName = TXT_PROCESS_LOG_FILE_NAME;
			ProcessLogFolder = DEFAULT_LOG_FOLDER;
			ProcessLogFormat = LogFormat.TXT;
			ProcessLogMaxFileSize = DEFAULT_LOG_FILE_SIZE;
			ProcessLogRetainHistory = false;
			ProcessLogCompressToZip = true;
			ProcessLogRetentionMode =
				ProcessLogRetentionMode.RetentionPeriod;
			ProcessLogRetentionPeriod = DEFAULT_RETENTION_PERIOD;

			ReadLogSettingsRegistryValues();
		}

		#endregion
	}

	/// <summary>
	/// Holds output settings for zone data: file encoding, CSV separator, header flag, output
	/// format and a path. The constructor runs Reset, which restores UTF-8, a comma separator, no
	/// header, XML output and an empty path.
	/// </summary>
	[ComVisible(true)]
	[Guid("4d655ea6-f8e5-11db-8314-0800200c9a66")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class ZoneDataSettings
	{
		#region Variables

		// File encoding
		private TextFileEncoding encoding;

		// Character Separator
		private String characterSeparator;
		/// <summary>
		/// This is a public instance field, not a constant. Reset copies whatever it holds at call
		/// time, so changing it on an instance changes what Reset restores.
		/// </summary>
		public String DEFAULT_CHAR_SEP = ",";

		private String m_strPath;
		private ZoneOutputFormat m_eOCRZoneOutputFormat;
		private bool m_blnAddCSVHeader;

		#endregion

		#region Constructors and Destructors

		public ZoneDataSettings()
		{
			Reset();
		}

		~ZoneDataSettings()
		{ }

		#endregion

		#region Public Properties

		/// <summary>
		/// Null is ignored and the old path is kept. Reset stores an empty string, so after
		/// construction this property never returns null.
		/// </summary>
		public String Path
		{
			get { return m_strPath; }
			set
			{
				if (value != null)
				{
					m_strPath = value;
				}
			}
		}

		// Character separator
		public String CsvCharacterSeparator
		{
			// Unlike Path, this accepts null and empty strings and stores them unchanged.
			get { return characterSeparator; }
			set { characterSeparator = value; }
		}

		public TextFileEncoding FileEncoding
		{
			get { return this.encoding; }
			set { this.encoding = value; }
		}

		public ZoneOutputFormat OutputFormat
		{
			get { return m_eOCRZoneOutputFormat; }
			set { m_eOCRZoneOutputFormat = value; }
		}

		public bool CsvHeader
		{
			get { return m_blnAddCSVHeader; }
			set { m_blnAddCSVHeader = value; }
		}

		#endregion

		#region Public Methods

		// Reset the settings to their defaults.
		public void Reset()
		{
			FileEncoding = TextFileEncoding.UTF8;
			CsvCharacterSeparator = DEFAULT_CHAR_SEP;
			CsvHeader = false;
			OutputFormat = ZoneOutputFormat.XML;

			// Assigned through the setter, and an empty string passes its null guard.
			Path = String.Empty;
		}

		#endregion
	}

	/// <summary>
	/// Text output options for tab conversion, byte order, and line and page break insertion. The
	/// constructor runs Reset, and the break strings go through setters that substitute defaults
	/// for null or empty input.
	/// </summary>
	[Guid("5687cf8a-f8e4-11db-8314-0800200c9a66")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ComVisible(true)]
	public class TextConverterSettings
	{
		public TextConverterSettings()
		{
			Reset();
		}

		#region Public properties

		public bool ConvertTabsToSpaces
		{
			get { return convertHorizontalTabs; }
			set { convertHorizontalTabs = value; }
		}

		public bool UseLittleEndian
		{
			get { return edianness; }
			set { edianness = value; }
		}

		/// <summary>
		/// Null or empty input is replaced by DEFAULT_LINE_BREAK rather than ignored, so after
		/// construction this property never returns null or empty.
		/// </summary>
		public string LineBreakCharacters
		{
			get { return lineBreakChars; }
			set
			{
				if (value != null && !(value.Equals(String.Empty)))
				{
					lineBreakChars = value;
				}
				else
				{
					lineBreakChars = DEFAULT_LINE_BREAK;
				}
			}
		}

		public bool InsertLineBreaks
		{
			get { return insertLineBreaks; }
			set { insertLineBreaks = value; }
		}

		/// <summary>
		/// Follows the same rule: null or empty input becomes DEFAULT_PAGE_BREAK.
		/// </summary>
		public string PageBreakCharacters
		{
			get { return pageBreakChars; }
			set
			{
				if (value != null && !(value.Equals(String.Empty)))
				{
					pageBreakChars = value;
				}
				else
				{
					pageBreakChars = DEFAULT_PAGE_BREAK;
				}
			}
		}

		public bool InsertPageBreaks
		{
			get { return insertPageBreaks; }
			set { insertPageBreaks = value; }
		}

		#endregion

		#region Member variables

		/// <summary>
		/// Carriage return followed by line feed.
		/// </summary>
		private static readonly String DEFAULT_LINE_BREAK = "\r\n";

		/// <summary>
		/// Form feed, then carriage return and line feed.
		/// </summary>
		private static readonly String DEFAULT_PAGE_BREAK = "\f\r\n";

		// Convert horizontal tabs to spaces
		private bool convertHorizontalTabs;

		// Writes text using little-endian byte order
		private bool edianness;

		// Line Breaks
		private string lineBreakChars;

		// Indicates whether or not line breaks should be included in the text
		// output
		private bool insertLineBreaks;

		// Page breaks
		private string pageBreakChars;

		// Indicates whether or not page breaks should be included in the text
		// output
		private bool insertPageBreaks;
		#endregion

		#region Public methods
		/// <summary>
		/// Restores the conversion defaults: tabs are kept, both kinds of break are inserted with
		/// their default strings, and output is little-endian.
		/// </summary>
		public void Reset()
		{
			ConvertTabsToSpaces = false;
			InsertLineBreaks = true;
			InsertPageBreaks = true;
			LineBreakCharacters = DEFAULT_LINE_BREAK;
			PageBreakCharacters = DEFAULT_PAGE_BREAK;
			UseLittleEndian = true;
		}

		#endregion
	}

	#region .Net Collection Wrapper class: OCRUserDictionary

	/// <summary>
	/// Collection of user dictionary sections. It also supports the
	/// foreach construct of .Net.
	///
	/// Call 'AddUserDictionarySection' method to add a new user dictionary
	/// section to the collection.
	///
	/// Call 'RemoveUserDictionarySection' method to remove a user dictionary
	/// section from the collection.
	///
	/// </summary>
	internal class OCRUserDictionary :
		IEnumerable, IEnumerator
	{
		#region Member Variables

		/// <summary>
		/// This array is the only storage and is never resized in place. Every add or remove builds
		/// a new array and swaps it in, so an enumerator from GetEnumerator keeps walking the array
		/// it was created on.
		/// </summary>
		private OCRUserDictionarySection[] m_objUserDictionarySectionVector;

		#endregion

		#region Constructors  --------

		/// <summary>
		/// Starts with an empty array, so every member that reads Length works on a new instance.
		/// </summary>
		public OCRUserDictionary()
			:
			this(new OCRUserDictionarySection[0])
		{ }

		/// <summary>
		/// Stores the caller's array itself, not a copy. Because adds and removes replace the
		/// array, that caller's array stops reflecting the collection after the first change. The
		/// argument must not be null, or every member that reads Length throws.
		/// </summary>
		public OCRUserDictionary(OCRUserDictionarySection[]
			objUserDictionarySectionVector)
		{
			UserDictionarySections = objUserDictionarySectionVector;

			// Places the IEnumerator cursor before the first element.
			ItemIndexer = -1;
		}

		~OCRUserDictionary()
		{
			UserDictionarySections = null;
		}

		#endregion

		#region Private Member

		/// <summary>
		/// Cursor for the class's own IEnumerator implementation; it is unrelated to the
		/// enumerators that GetEnumerator returns.
		/// </summary>
		private int m_indexer;

		private int ItemIndexer
		{
			get
			{
				return m_indexer;
			}
			set
			{
				m_indexer = value;
			}
		}

		private OCRUserDictionarySection[] UserDictionarySections
		{
			get
			{
				return m_objUserDictionarySectionVector;
			}
			set
			{
				m_objUserDictionarySectionVector = value;
			}
		}

		#endregion

		/// <summary>
		/// Grows the array by one: it creates an array of the same element type with the old length
		/// plus one, copies the old items, stores the new section in the last slot and returns that
		/// index. With two sections, the new array has length 3, items 0 and 1 are copied, the
		/// section lands at 2, and 2 is returned. A null section returns -1 and changes nothing.
		/// Duplicates are not checked, and exceptions are caught without being rethrown.
		/// </summary>
		public int AddUserDictionarySection(OCRUserDictionarySection
										 objUserDictionarySection)
		{
			int intToReturn = -1;

			int intOldSize;
			int intNewWidth;

			intOldSize = this.UserDictionarySections.Length;

			intNewWidth = intOldSize + 1;
			if (null != objUserDictionarySection)
			{
				try
				{
					Type temp = this.UserDictionarySections.GetType().
						GetElementType();
					Array temp2 = Array.CreateInstance(temp, intNewWidth);
					int i;

					// The minimum of the old and new sizes is always the old size, so this only
					// separates the empty collection, where there is nothing to copy. Both
					// branches then store the section the same way.
					i = Math.Min(intOldSize, intNewWidth);
					if (i > 0)
					{
						Array.Copy((Array)this.UserDictionarySections,
							temp2, i);

						this.UserDictionarySections =
							(OCRUserDictionarySection[])temp2;

						intToReturn =
							this.UserDictionarySections.GetUpperBound(0);

						this.UserDictionarySections[intToReturn] =
							objUserDictionarySection;
					}
					else
					{
						this.UserDictionarySections =
							(OCRUserDictionarySection[])temp2;

						intToReturn =
							this.UserDictionarySections.GetUpperBound(0);

						this.UserDictionarySections[intToReturn] =
							objUserDictionarySection;
					}
				}
				catch (Exception)
				{ };
			};

			return intToReturn;
		}

		/// <summary>
		/// Finds the section by getObjectID and removes it by index. A section that is not present
		/// gives index -1, which Remove rejects, so false is returned.
		/// </summary>
		public bool RemoveUserDictionarySection(OCRUserDictionarySection
											 objUserDictionarySection)
		{
			bool blnHasBeenDone = false;

			try
			{
				blnHasBeenDone =
					Remove(getUserDictionarySectionIndex
							  (objUserDictionarySection));
			}
			catch (Exception)
			{ };

			return blnHasBeenDone;
		}

		/// <summary>
		/// Runs a linear search comparing getObjectID values with Equals and returns the first
		/// match or -1. A null argument gives -1. A null element throws inside the loop, the
		/// exception is caught, and -1 is returned even if a later element would have matched.
		/// </summary>
		private int getUserDictionarySectionIndex(OCRUserDictionarySection
											   objUserDictionarySection)
		{
			int intIndex = -1;
			try
			{
				if (null != objUserDictionarySection)
					for (int i = 0; i < this.UserDictionarySections.Length;
						i++)
						if (this.UserDictionarySections[i].getObjectID
							 .Equals(objUserDictionarySection.getObjectID))
						{
							intIndex = i;
							break;
						}
			}
			catch (Exception)
			{ };

			return intIndex;
		}

		/// <summary>
		/// Returns true only when the index lies within 0 to Length-1 and the item was taken out.
		/// Removing the last remaining item goes through Clear instead of building a copy.
		/// </summary>
		public bool Remove(int intIndex)
		{
			bool blnHasBeenDone = false;

			try
			{
				if ((this.UserDictionarySections.Length > 0)
					&& (intIndex >= 0)
					&& (intIndex <= this.UserDictionarySections.Length - 1))
				{
					int intWidth = this.UserDictionarySections.Length - 1;
					// When the last remaining section is removed, Clear empties the array.
					if (intWidth > 0)
					{
						Type temp = this.UserDictionarySections.GetType().
							GetElementType();
						Array temp2 = Array.CreateInstance(temp, intWidth);

						// Copies the items before intIndex, then the loop shifts each later item
						// one slot down. With four items and intIndex 1, item 0 is copied, then
						// items 2 and 3 move to slots 1 and 2.
						Array.Copy(this.UserDictionarySections, 0, temp2, 0,
							intIndex);

						if (intIndex < this.UserDictionarySections.Length - 1)
						{
							for (int i = intIndex + 1;
								i < this.UserDictionarySections.Length; i++)
							{
								Array.Copy(this.UserDictionarySections, i,
									temp2, i - 1, 1);
							}
						}
						this.UserDictionarySections =
							(OCRUserDictionarySection[])temp2;

						blnHasBeenDone = true;
						temp = null;
					}
					else
					{
						this.Clear();
						blnHasBeenDone = true;
					}
				}
			}
			catch (Exception)
			{ };

			return blnHasBeenDone;
		}

		/// <summary>
		/// Count is a method rather than a property, and it reads the length of the current array.
		/// </summary>
		public int Count()
		{
			return this.UserDictionarySections.Length;
		}

		/// <summary>
		/// Replaces the array with an empty one; the IEnumerator cursor is not reset.
		/// </summary>
		public void Clear()
		{
			this.UserDictionarySections = new OCRUserDictionarySection[0];
		}

		/// <summary>
		/// Returns a new array holding the same section references. Changing the returned array
		/// does not change the collection, but changing a section object does.
		/// </summary>
		[ComVisible(false)]
		public OCRUserDictionarySection[] ToUserDictionarySectionVector()
		{
			Type temp = this.UserDictionarySections.GetType().
				GetElementType();

			Array temp2 = Array.CreateInstance(temp,
				this.UserDictionarySections.Length);

			Array.Copy(this.UserDictionarySections, temp2,
				this.UserDictionarySections.Length);

			return (OCRUserDictionarySection[])temp2;
		}

		/// <summary>
		/// Returns the reference to the user dictionary section at the specified
		/// by the given index
		/// </summary>
		/// <param name="index">Index at which the user dictionary section is</param>
		/// <returns></returns>
		public OCRUserDictionarySection getUserDictionarySectionAt(int index)
		{
			// Out-of-range indexes, including the -1 from a failed lookup, return null instead of
			// throwing.
			if (index >= this.UserDictionarySections.GetLowerBound(0)
				&& index <= this.UserDictionarySections.GetUpperBound(0))
			{
				return this.UserDictionarySections[index];
			}
			return null;
		}

		#region IEnumerable Members

		/// <summary>
		/// Returns a fresh enumerator over the array, so every foreach keeps its own position.
		/// </summary>
		[ComVisible(false)]
		public IEnumerator GetEnumerator()
		{
			// The array's own enumerator walks the array that is current at this call. Sections
			// added or removed later go into a new array and are not seen by it.
			return this.UserDictionarySections.GetEnumerator();
		}

		#endregion

		#region IEnumerator Members

		/// <summary>
		/// Resets only the cursor; it does not empty the collection, which is what Clear does.
		/// </summary>
		[ComVisible(false)]
		public void Reset()
		{
			ItemIndexer = -1;
		}

		/// <summary>
		/// Advances the cursor while it is below Length-1. On reaching the end it calls Reset and
		/// returns false, so the next MoveNext starts again at index 0. With two sections: -1 to 0
		/// returns true, 0 to 1 returns true, then false with the cursor back at -1.
		/// </summary>
		[ComVisible(false)]
		public bool MoveNext()
		{
			if (ItemIndexer < this.UserDictionarySections.Length - 1)
			{
				ItemIndexer = ItemIndexer + 1;
				return true;
			}
			else
			{
				Reset();
				return false;
			}
		}

		/// <summary>
		/// Reads the array at the cursor. Before the first MoveNext, or after MoveNext has returned
		/// false, the cursor is -1 and this access throws IndexOutOfRangeException.
		/// </summary>
		[ComVisible(false)]
		public object Current
		{
			get
			{
				return (object)UserDictionarySections[ItemIndexer];
			}
		}

		#endregion
	}
	#endregion

#pragma warning restore 1591
}
