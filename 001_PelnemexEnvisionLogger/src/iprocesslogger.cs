using System;
using System.Runtime.InteropServices;

namespace Pelnemex.EnvisionLogger
{
	/// <summary>
	/// Interface definition for Process Logger
	/// </summary>
	[GuidAttribute("45EF9CE3-1349-4f0e-952C-4A5D693D9A98"), ComVisible(true)]
	public interface IProcessLogger
	{
		/// <summary>
		/// Set this property to true to include milliseconds as part of the timestamp
		/// associated with each message entry of the process log file.
		/// </summary>
		bool IncludeMilliseconds
		{
			// This is a fixed COM interface, identified by the GUID in its attribute. Keep the
			// member set and order stable, because COM clients bind to the interface layout.
			get;
			set;
		}

		/// <summary>
		/// Enables/Disables the ability to log OCR Process Information
		/// </summary>
		bool Enabled
		{
			// In the text implementation, AppendToLog does not read this flag, so callers gate
			// logging on it themselves.
			set;
			get;
		}
		

		/// <summary>
		/// The file name of the OCR process log
		/// Default file name of the text logger: "Pelnemex OCR Process Log.txt"
		/// </summary>
		string FileName
		{
			// For the text implementation, a null value is ignored and an empty one is replaced
			// with the default name when the log is created.
			set;
			get;
		}

		/// <summary>
		/// The folder where your OCR process log file will be placed
		/// Default file location: the "Logs" folder under the application path
		/// </summary>
		string FileFolder
		{
			// For the text implementation, a folder that cannot be created falls back to the
			// "Logs" folder under the application path.
			set;
			get;
		}


		/// <summary>
		/// Enables/Disables the retaining of a process log history.
		/// <para></para>
		/// <para>When user chooses a specific retention mode (either MaxFileSize or MaxRange), 
		///															and sets RetainHistory = true, 
		///															and sets CompressToZip = false:</para>
		/// <para></para>
		/// <para>then, The process logging component will peform an "ARCHIVAL" 
		///			of the process log(s) at the end
		///			of a specified retention period, and move it to a subfolder named as a date (i.e. "July 28, 2002").</para>
		/// <para></para>		
		/// <para>Typically Date Naming of the subfolder(s) is based on the period (i.e. number of days, ie "July 28 - Aug 3")
		///		specified as the retention period by the user.
		///		This option uses considerable disk space.</para>
		///			
		/// <para>If an archive file already exists for the period, the contents from the 
		///		process log file will be appended to the archive file. </para>
		/// <para></para>		
		/// <para>When the Retention Period equals 1, the archive file created will be named something like: 
		///			"13-Aug-2002-12-00-AM.txt"
		///		and have the same fields as the process log.</para>
		/// <para></para>		
		/// <para>When user sets CompressToZip = true:</para>
		/// <para></para>		
		/// <para>In addition to the steps above, the process log file is compressed into a zip file, and moved to a subfolder 
		///		named as the retention date. This option uses half as much disk space as an uncompressed history.</para>
		/// </summary>
		bool RetainHistory
		{
			set;
			get;
		}


		/// <summary>
		/// Enables/Disables the zip compression on the archived OCR process log.
		/// 
		///	NOTE: Requires RetainHistory = true.
		/// </summary>
		bool CompressToZip
		{
			set;
			get;
		}

		/// <summary>
		/// Represents the OCR Process Log retention mode being employed,
		/// (i.e. MaxFileSize or MaxRange)
		/// </summary>
		Enum.LogRetentionMode LogRetentionMode
		{
			// This selects which limit RetainLog applies: MaxFileSize for size, or the retention
			// period for age.
			set;
			get;
		}

		/// <summary>
		/// Represents the OCR Process Log File Size (in megabytes) 
		/// when using MaxFileSize retention mode
		/// </summary>
		double MaxFileSize
		{
			// The text implementation clamps this value to the range 1 to 100 megabytes.
			set;
			get;
		}

		/// <summary>
		/// Represents the OCR Process Log File retention period (in days) 
		/// when using MaxRange retention mode.
		/// </summary>
		int RetentionPeriod
		{
			// The text implementation ignores values that are not positive, and it also ignores
			// Int32.MaxValue.
			set;
			get;
		}

		/// <summary>
		/// Retains the OCR Process Log, if file meets retention criteria
		/// </summary>
		void RetainLog();


		/// <summary>
		/// Appends entries to the specified OCR Process Log (after validating that the process log 
		/// has not exceeded its max file size).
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
		/// <param name="currentProcessedDocument">the file name of the current document being processed</param>
		/// <param name="newJob">a boolean value indicating if a new job entry is warranted</param>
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
								String              currentProcessedDocument,
				                bool				newJob,
								Enum.LogEventType	logEvent
							);
	}
}
