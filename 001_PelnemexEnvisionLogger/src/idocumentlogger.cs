using System;
using System.Runtime.InteropServices;

namespace Pelnemex.EnvisionLogger
{
	/// <summary>
	/// Interface definition for Document Logger
	/// </summary>
	[GuidAttribute("08213D70-7567-49c8-B3E6-57D4A47DBB54"), ComVisible(true)]
	public interface IDocumentLogger
	{
		/// <summary>
		/// Set this property to true to include milliseconds as part of the timestamp
		/// associated with each message entry of a document log.
		/// </summary>
		bool IncludeMilliseconds
		{
			// This interface is exposed to COM under a fixed GUID. Changing that GUID, or the
			// order or signatures of its members, breaks COM clients that were built against it.
			get;
			set;
		}

		/// <summary>
		/// Enables/Disables the ability to log Document Information to a specified target log file.
		/// </summary>
		bool Enabled
		{
			// Callers set this to turn document logging on or off. The interface only declares the
			// property and does not define what an implementation does while it is false.
			set;
			get;
		}
		

		/// <summary>
		/// Sets/Gets the file name of the target document log file.
		/// </summary>
		string FileName
		{
			// Implementations decide how a null or empty name is handled. The text process logger,
			// for example, keeps the previous value on null.
			set;
			get;
		}

		/// <summary>
		/// The folder where your OCR Document Log file will be placed
		/// </summary>
		string FileFolder
		{
			set;
			get;
		}


		/// <summary>
		/// Enables/Disables the retaining of a document log history.
		/// <para></para>
		/// <para>When user chooses a specific retention mode (either MaxFileSize or MaxRange), 
		///															and sets RetainHistory = true, 
		///															and sets CompressToZip = false:</para>
		/// <para></para>
		/// <para>then, The document logging component will peform an "ARCHIVAL" 
		///			of the target document log(s) at the end
		///			of a specified retention period, and move it to a subfolder named as a date (i.e. "July 2002").</para>
		///			
		/// <para>Typically, Date Naming of the subfolder(s) is based on the period (i.e. number of days, ie "July 1 - 12")
		///		specified as the retention period by the user. This option uses considerable disk space.</para>
		///			
		/// <para>If an archive file already exists for the period, the contents from the 
		///		document log file will be appended to the archive file.</para>
		/// <para></para>
		/// <para>When the Retention Period equals 1, the archive file created will be named something like: "13-Aug-2002-12-00-AM.txt"
		///		and have the same fields as the target process log.</para>
		/// <para></para>
		/// <para>When user sets CompressToZip = true:
		/// In addition to the steps above, the target document log file is compressed into 
		/// a zip file, and moved to a subfolder named as the retention date. 
		/// This option uses half as much disk space as an uncompressed history.</para>
		/// </summary>
		bool RetainHistory
		{
			// Archiving based on this flag happens in RetainLog, which callers invoke separately
			// from AppendToLog.
			set;
			get;
		}

		/// <summary>
		/// Enables/Disables the zip compression on the archived Document log.
		/// <para></para>
		/// <para>NOTE: Requires RetainHistory = true.</para>
		/// </summary>
		bool CompressToZip
		{
			// This setting is meaningful only together with RetainHistory set to true.
			set;
			get;
		}



		/// <summary>
		/// Appends entries to the specified Document Log (after validating that the document log 
		/// has not exceeded its lifetime usage threshold).
		/// </summary>
		/// <param name="currentTime">the current system-level Time object</param>
		/// <param name="message">the user description of the current process record</param>
		/// <param name="page">the page number of that was processed</param>
		/// <param name="zones">the number of zones that were captured from the document</param>
		/// <param name="chars">the number of characters that were captured from the document</param>
		/// <param name="rejChars">the number of rejected characters that were captured from the document</param>
		/// <param name="words">the number of words that were captured from the document</param>
		/// <param name="corrWords">the number of corrected words that were captured from the document</param>
		/// <param name="ocrTime">the amount of time the OCR engine spent on the engine</param>
		/// <param name="recognitionSettings">A composite group of settings that represent the ommission configuration of the OCR ommission component</param>
		/// <param name="currentProcessedDocument">the file name of the current document being processed</param>
		/// <param name="logEvent">the log event type that the component is to record</param>
		void AppendToLog(		DateTime			currentTime,
								String              message, 
								String              page, 
				                String              zones,  
								String              chars, 
								String              rejChars, 
								String              words, 
								String              corrWords, 
								String              ocrTime,
				                String[,]           recognitionSettings,
								String              currentProcessedDocument,
								Enum.LogEventType	logEvent
							);

		/// <summary>
		/// Retains the Document log, if the file meets retention criteria
		/// </summary>
		void RetainLog();
	}
}
