/*
 * Keeps an OCR process log as an indented XML file: a JOBS root holds JOB elements, and each JOB
 * holds EVENTS with timestamped EVENT messages and STATISTICS with DOCUMENT figures and a PAGES
 * list of PAGE figures. AppendToLog is the entry point. It creates the file with CreateLog when
 * the file is absent, then loads it with whitespace preserved and can open a new JOB. It then
 * hands off by event type to helpers that find the last JOB, create any missing container element,
 * and append the new element. Every helper adds its own tab and CRLF whitespace nodes to keep the
 * layout indented, and saves the document to disk after its own change, so one call can save
 * several times. AppendToLog swallows every exception, so a failed write is silent to the caller.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;

namespace Pelnemex.EnvisionLogger
{
	/// <summary>
	/// Construction is private, so the one instance comes from GetInstance; the settings properties
	/// below stay writable on that instance, and each write path reads FileFolder and FileName
	/// afresh.
	/// </summary>
	internal class XmlProcessLogger : IProcessLogger
	{
		#region "Static Member Variables"

		#region Default Properties

		/// <summary>
		/// Bounds and default for MaxFileSize; the setter clamps out-of-range values to these
		/// bounds instead of rejecting them.
		/// </summary>
		private static readonly double MAX_FILE_SIZE = 100.0;
		private static readonly double DEFAULT_FILE_SIZE = 5.0;
		private static readonly double MIN_FILE_SIZE = 1.0;
		private static readonly int DEFAULT_RETENTION_PERIOD = 14;
		/// <summary>
		/// Computed once at type initialisation from LoggerUtils, so the default folder is a "Logs"
		/// subfolder of the application path. CreateLog falls back to it when the configured folder
		/// is empty or can't be created.
		/// </summary>
		private static readonly string DEFAULT_LOG_FOLDER = Path.Combine(LoggerUtils.GetInstance.AppPath, "Logs");
		private static readonly string DEFAULT_LOG_FILENAME = "Pelnemex OCR Process Log.xml";
		/// <summary>
		/// CRLF and TAB serve twice: as the writer's newline and indent settings when the empty log
		/// is first written, and as significant-whitespace nodes inserted by hand so that appended
		/// elements line up with that indented layout.
		/// </summary>
		private static readonly string CRLF = "\r\n";
		private static readonly string TAB = "\t";
		/// <summary>
		/// Written in place of any statistics value passed as null or empty, so every DOCUMENT and
		/// PAGE element always carries all of its attributes.
		/// </summary>
		private static readonly string HYPHEN = "-";

		#endregion

		#region XML Elements/Attributes

		/// <summary>
		/// Resulting tree: JOBS &gt; JOB(Date, Time, Document) &gt; EVENTS &gt; EVENT(Date, Time,
		/// Message), and JOB &gt; STATISTICS &gt; PAGES &gt; PAGE(Number, ...) plus STATISTICS &gt;
		/// DOCUMENT(Pages, ...), both with the same six count and time attributes.
		/// </summary>
		private static readonly string JOBS_ELEMENT = "JOBS";
		private static readonly string JOB_ELEMENT = "JOB";
		private static readonly string EVENTS_ELEMENT = "EVENTS";
		private static readonly string EVENT_ELEMENT = "EVENT";
		private static readonly string STATISTICS_ELEMENT = "STATISTICS";
		private static readonly string PAGES_ELEMENT = "PAGES";
		private static readonly string PAGE_ELEMENT = "PAGE";
		private static readonly string DOCUMENT_ELEMENT = "DOCUMENT";
		private static readonly string DATE_ATTRIBUTE = "Date";
		private static readonly string TIME_ATTRIBUTE = "Time";
		private static readonly string MESSAGE_ATTRIBUTE = "Message";
		private static readonly string DOCUMENT_ATTRIBUTE = "Document";
		private static readonly string NUMBER_ATTRIBUTE = "Number";
		private static readonly string ZONES_ATTRIBUTE = "Zones";
		private static readonly string CHARACTERS_ATTRIBUTE = "Characters";
		private static readonly string REJ_CHARACTERS_ATTRIBUTE = "RejectedChars";
		private static readonly string WORDS_ATTRIBUTE = "Words";
		private static readonly string COR_WORDS_ATTRIBUTE = "CorrectedWords";
		private static readonly string OCR_TIME_ATTRIBUTE = "OCRTime";
		private static readonly string PAGES_ATTRIBUTE = "Pages";

		#endregion

		#region Singleton Variables

		private static readonly object syncRoot = new Object();
		/// <summary>
		/// Read outside the lock in GetInstance, hence volatile; only GetInstance assigns it, apart
		/// from the finalizer.
		/// </summary>
		private static volatile XmlProcessLogger instance = null;

		#endregion

		#endregion

		#region "Member Variables"

		private bool enabled;
		private string fileName;
		private string filefolder;
		private bool retainHistory;
		private bool compressToZip;
		private double maxFileSize;
		private int retentionPeriod;
		private Enum.LogRetentionMode retentionMode;
		private bool includeMilliseconds;

		#endregion

		#region "Constructor/Destructor"

		/// <summary>
		/// Constructor
		/// </summary>
		private XmlProcessLogger() :
			this(true, DEFAULT_LOG_FOLDER, DEFAULT_LOG_FILENAME, Enum.LogRetentionMode.RetentionPeriod, DEFAULT_FILE_SIZE,
				false, true, DEFAULT_RETENTION_PERIOD, false)
		{
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~XmlProcessLogger()
		{
			instance = null;
		}

		/// <summary>
		/// Every argument goes through the property setters, so their null and range checks apply
		/// to initial values too. For example, a file size of 0 becomes MIN_FILE_SIZE, and a null
		/// folder leaves the field null until CreateLog substitutes DEFAULT_LOG_FOLDER.
		/// </summary>
		private XmlProcessLogger(bool enabled, string fileFolder, string fileName, 
			Enum.LogRetentionMode retentionMode, double fileSize, bool retainHistory, 
			bool compressToZip, int retentionPeriod, bool includeMilliseconds)
		{
			Enabled = enabled;
			FileFolder = fileFolder;
			FileName = fileName;
			LogRetentionMode = retentionMode;
			MaxFileSize = fileSize;
			RetainHistory = retainHistory;
			CompressToZip = compressToZip;
			RetentionPeriod = retentionPeriod;
			IncludeMilliseconds = includeMilliseconds;
		}

		#endregion

		#region "Static Members"

		internal static XmlProcessLogger GetInstance
		{
			get
			{
				// Double-checked locking. The field is volatile so that a thread skipping the lock
				// never sees a partly constructed instance. The default instance writes "Pelnemex
				// OCR Process Log.xml" under Logs with a 5 size limit, 14-day retention mode, zip
				// compression on, and history and milliseconds off.
				if (instance == null)
				{
					lock (syncRoot)
					{
						if (instance == null)
						{ 
							instance = new XmlProcessLogger();
						}
					}
				}

				return instance;
			}
		}

		#endregion

		#region "Public Methods"

		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				// A null value is ignored and the previous name is kept. An empty string is
				// accepted, and CreateLog later replaces it with DEFAULT_LOG_FILENAME.
				if (value != null)
				{
					fileName = value;
				}
			}
		}

		public string FileFolder
		{
			get
			{
				return filefolder;
			}
			set
			{
				// A null value is ignored and the previous folder is kept. An empty string is
				// accepted, and CreateLog later replaces it with DEFAULT_LOG_FOLDER.
				if (value != null)
				{
					filefolder = value;
				}
			}
		}

		public bool RetainHistory
		{
			get
			{
				return retainHistory;
			}
			set
			{
				retainHistory = value;
			}
		}

		public bool CompressToZip
		{
			get
			{
				return compressToZip;
			}
			set
			{
				compressToZip = value;
			}
		}

		public Enum.LogRetentionMode LogRetentionMode
		{
			get
			{
				return retentionMode;
			}
			set
			{
				retentionMode = value;
			}
		}

		public double MaxFileSize
		{
			get
			{
				return maxFileSize;
			}
			set
			{
				// Clamps to the range MIN_FILE_SIZE to MAX_FILE_SIZE: 250 is stored as 100, 0.5 as
				// 1, and 42 as it is.
				if (value >= MIN_FILE_SIZE && value <= MAX_FILE_SIZE)
				{
					maxFileSize = value;
				}
				else if (value > MAX_FILE_SIZE)
				{
					maxFileSize = MAX_FILE_SIZE;
				}
				else if (value < MIN_FILE_SIZE)
				{
					maxFileSize = MIN_FILE_SIZE;
				}
				else
				{
					// Only NaN reaches this branch, because it fails every comparison above, so
					// NaN is stored as DEFAULT_FILE_SIZE (5).
					maxFileSize = DEFAULT_FILE_SIZE;
				}
			}
		}

		public int RetentionPeriod
		{
			get
			{
				return retentionPeriod;
			}
			set
			{
				// Values of zero or below, and int.MaxValue itself, are ignored and the previous
				// period is kept, so setting 0 or -3 after construction leaves 14 in place.
				if (0 < value && value < int.MaxValue)
				{
					retentionPeriod = value;
				}
			}
		}

		public bool IncludeMilliseconds
		{
			get
			{
				return includeMilliseconds;
			}
			set
			{
				includeMilliseconds = value;
			}
		}

		/// <summary>
		/// Adds an EVENT with the message to the EVENTS of the last JOB in the document, creating
		/// EVENTS first if that JOB has none. Both the page and document statistics paths also call
		/// it, so their message lands in the event list as well.
		/// </summary>
		private void AppendNormalEvent(DateTime currentTime, string message, XmlDocument xmlDoc)
		{
			XmlNode currentEventsNode = null;

			try
			{
				// A freshly created log has an empty JOBS root, so an event sent before any job is
				// opened writes nothing. If the root holds only whitespace, the job count is 0,
				// Item(-1) returns null, and the resulting exception is swallowed by the catch
				// below.
				if (xmlDoc != null && xmlDoc.DocumentElement.HasChildNodes && xmlDoc.DocumentElement.Name.Equals(JOBS_ELEMENT))
				{
					currentEventsNode = xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Item(
						xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Count - 1).SelectSingleNode(EVENTS_ELEMENT);

					// No EVENTS under the last JOB yet. CreateEventsNode returns nothing, so after
					// building and saving the element this code looks it up again by the same
					// path.
					if (currentEventsNode == null)
					{
						currentEventsNode = xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Item(
							xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Count - 1);

						if (currentEventsNode != null && currentEventsNode.Name.Equals(JOB_ELEMENT))
						{
							CreateEventsNode(xmlDoc, currentEventsNode);

							currentEventsNode = xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Item(
								xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Count - 1).SelectSingleNode(EVENTS_ELEMENT);

							if (currentEventsNode != null && currentEventsNode.Name.Equals(EVENTS_ELEMENT))
							{
								AppendEventNode(currentTime, message, xmlDoc, currentEventsNode);
							}
						}
					}
					else if (currentEventsNode.Name.Equals(EVENTS_ELEMENT))
					{
						AppendEventNode(currentTime, message, xmlDoc, currentEventsNode);
					}
				}
			}
			catch (Exception)
			{
			}
        }

        /// <summary>
        /// Appends TAB, EVENTS, CRLF, TAB to the job. The job already ends in the CRLF+TAB that
        /// CreateJobNode added, so EVENTS sits two tabs deep and the closing JOB tag sits one tab
        /// deep. A later sibling only needs one more TAB.
        /// </summary>
        private void CreateEventsNode(XmlDocument xmlDoc, XmlNode jobNode)
        {
            XmlElement currEventsNode = null;

            try
            {
                // Saving requires the log to exist on disk already; otherwise nothing is changed.
                if (File.Exists(Path.Combine(FileFolder,FileName)) && xmlDoc != null && jobNode != null && jobNode.Name.Equals(JOB_ELEMENT))
                {
                    currEventsNode = xmlDoc.CreateElement(EVENTS_ELEMENT);
                    jobNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                    jobNode.AppendChild(currEventsNode);
                    jobNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                    jobNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));

                    xmlDoc.Save(Path.Combine(FileFolder, FileName));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends CRLF, three TABs, PAGES, CRLF, two TABs to STATISTICS. PAGES is indented three
        /// tabs, and the closing STATISTICS tag ends up two tabs deep.
        /// </summary>
        private void CreatePagesNode(XmlDocument xmlDoc, XmlNode statisticsNode)
        {
            XmlElement currPagesNode = null;

            try
            {
                if (xmlDoc != null && statisticsNode != null && statisticsNode.Name.Equals(STATISTICS_ELEMENT))
                {
                    currPagesNode = xmlDoc.CreateElement(PAGES_ELEMENT);
                    statisticsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                    statisticsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                    statisticsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                    statisticsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                    statisticsNode.AppendChild(currPagesNode);
                    statisticsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                    statisticsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                    statisticsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));

                    xmlDoc.Save(Path.Combine(FileFolder, FileName));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same whitespace pattern as CreateEventsNode: TAB, STATISTICS, CRLF, TAB. STATISTICS is
        /// two tabs deep and can follow EVENTS in either order.
        /// </summary>
        private void CreateStatisticsNode(XmlDocument xmlDoc, XmlNode jobNode)
        {
            XmlElement currStatisticsNode = null;

            try
            {
                if (xmlDoc != null && jobNode != null && jobNode.Name.Equals(JOB_ELEMENT))
                {
                    currStatisticsNode = xmlDoc.CreateElement(STATISTICS_ELEMENT);
                    jobNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                    jobNode.AppendChild(currStatisticsNode);
                    jobNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                    jobNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));

                    xmlDoc.Save(Path.Combine(FileFolder, FileName));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds a DOCUMENT element holding whole-document totals directly under STATISTICS, as a
        /// sibling of PAGES, and saves. Values are written as the given strings with no parsing.
        /// </summary>
        private void AppendDocumentNode(string pages, string zones, string chars, string rejChars, 
            string words, string corrWords, string ocrTime, XmlDocument xmlDoc, XmlNode statsNode)
        {
            XmlElement currDocNode = null;

            try
            {
                if (File.Exists(Path.Combine(FileFolder, FileName)) && xmlDoc != null && 
                    statsNode != null && statsNode.Name.Equals(STATISTICS_ELEMENT))
                {
                    currDocNode = xmlDoc.CreateElement(DOCUMENT_ELEMENT);
                    if (currDocNode != null && currDocNode.Name.Equals(DOCUMENT_ELEMENT))
                    {
                        // Each of the seven values follows this rule: null or "" becomes "-", and
                        // anything else is copied unchanged. For example, pages "" yields
                        // Pages="-", and pages "3" yields Pages="3".
                        if (pages != null && pages.Length>0)
                        {
                            currDocNode.SetAttribute(PAGES_ATTRIBUTE, pages);
                        }
                        else
                        {
                            currDocNode.SetAttribute(PAGES_ATTRIBUTE, HYPHEN);
                        }

                        if (zones != null && zones.Length > 0)
                        {
                            currDocNode.SetAttribute(ZONES_ATTRIBUTE, zones);
                        }
                        else
                        {
                            currDocNode.SetAttribute(ZONES_ATTRIBUTE, HYPHEN);
                        }

                        if (chars != null && chars.Length > 0)
                        {
                            currDocNode.SetAttribute(CHARACTERS_ATTRIBUTE, chars);
                        }
                        else
                        {
                            currDocNode.SetAttribute(CHARACTERS_ATTRIBUTE, HYPHEN);
                        }

                        if (rejChars != null && rejChars.Length > 0)
                        {
                            currDocNode.SetAttribute(REJ_CHARACTERS_ATTRIBUTE, rejChars);
                        }
                        else
                        {
                            currDocNode.SetAttribute(REJ_CHARACTERS_ATTRIBUTE, HYPHEN);
                        }

                        if (words != null && words.Length > 0)
                        {
                            currDocNode.SetAttribute(WORDS_ATTRIBUTE, words);
                        }
                        else
                        {
                            currDocNode.SetAttribute(WORDS_ATTRIBUTE, HYPHEN);
                        }

                        if (corrWords != null && corrWords.Length > 0)
                        {
                            currDocNode.SetAttribute(COR_WORDS_ATTRIBUTE, corrWords);
                        }
                        else
                        {
                            currDocNode.SetAttribute(COR_WORDS_ATTRIBUTE, HYPHEN);
                        }

                        if (ocrTime != null && ocrTime.Length > 0)
                        {
                            currDocNode.SetAttribute(OCR_TIME_ATTRIBUTE, ocrTime);
                        }
                        else
                        {
                            currDocNode.SetAttribute(OCR_TIME_ATTRIBUTE, HYPHEN);
                        }

                        // If STATISTICS already has children, it ends in two TABs from the
                        // previous append, so one more TAB gives three. A first child instead
                        // needs CRLF plus three TABs. Either way the trailing CRLF+TAB+TAB leaves
                        // the closing tag two tabs deep.
                        if (statsNode.HasChildNodes)
                        {
                            statsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        }
                        else
                        {
                            statsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                            statsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                            statsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                            statsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        }
                        statsNode.AppendChild(currDocNode);
                        statsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                        statsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        statsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));

                        xmlDoc.Save(Path.Combine(FileFolder, FileName));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds a PAGE element with per-page figures to an existing PAGES element and saves.
        /// Missing values become "-" exactly as in AppendDocumentNode.
        /// </summary>
        private void AppendPageStatsNode(string page, string zones, string chars, string rejChars, 
            string words, string corrWords, string ocrTime, XmlDocument xmlDoc, XmlNode pagesNode)
        {
            XmlElement currPageNode = null;

            try
            {
                if (File.Exists(Path.Combine(FileFolder, FileName)) && pagesNode != null && xmlDoc != null
                    && pagesNode.Name.Equals(PAGES_ELEMENT))
                {
                    currPageNode = xmlDoc.CreateElement(PAGE_ELEMENT);
                    if (currPageNode != null)
                    {
                        if (page != null && page.Length > 0)
                        {
                            currPageNode.SetAttribute(NUMBER_ATTRIBUTE, page);
                        }
                        else
                        {
                            currPageNode.SetAttribute(NUMBER_ATTRIBUTE, HYPHEN);
                        }

                        if (zones != null && zones.Length > 0)
                        {
                            currPageNode.SetAttribute(ZONES_ATTRIBUTE, zones);
                        }
                        else
                        {
                            currPageNode.SetAttribute(ZONES_ATTRIBUTE, HYPHEN);
                        }

                        if (chars != null && chars.Length > 0)
                        {
                            currPageNode.SetAttribute(CHARACTERS_ATTRIBUTE, chars);
                        }
                        else
                        {
                            currPageNode.SetAttribute(CHARACTERS_ATTRIBUTE, HYPHEN);
                        }

                        if (rejChars != null && rejChars.Length > 0)
                        {
                            currPageNode.SetAttribute(REJ_CHARACTERS_ATTRIBUTE, rejChars);
                        }
                        else
                        {
                            currPageNode.SetAttribute(REJ_CHARACTERS_ATTRIBUTE, HYPHEN);
                        }

                        if (words != null && words.Length > 0)
                        {
                            currPageNode.SetAttribute(WORDS_ATTRIBUTE, words);
                        }
                        else
                        {
                            currPageNode.SetAttribute(WORDS_ATTRIBUTE, HYPHEN);
                        }

                        if (corrWords != null && corrWords.Length > 0)
                        {
                            currPageNode.SetAttribute(COR_WORDS_ATTRIBUTE, corrWords);
                        }
                        else
                        {
                            currPageNode.SetAttribute(COR_WORDS_ATTRIBUTE, HYPHEN);
                        }

                        if (ocrTime != null && ocrTime.Length > 0)
                        {
                            currPageNode.SetAttribute(OCR_TIME_ATTRIBUTE, ocrTime);
                        }
                        else
                        {
                            currPageNode.SetAttribute(OCR_TIME_ATTRIBUTE,HYPHEN);
                        }

                        // The first PAGE gets CRLF plus four TABs. After each PAGE the trailing
                        // CRLF+three TABs put the closing PAGES tag three tabs deep, and the
                        // single TAB added for the next page brings it to four.
                        if (pagesNode.HasChildNodes)
                        {
                            pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        }
                        else
                        {
                            pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                            pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                            pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                            pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                            pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        }
                        pagesNode.AppendChild(currPageNode);
                        pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                        pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));

                        xmlDoc.Save(Path.Combine(FileFolder, FileName));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes one EVENT element with date, time and message into the given EVENTS element and
        /// saves. A null or empty message writes nothing.
        /// </summary>
        private void AppendEventNode(DateTime currentTime, string message, XmlDocument xmlDoc, XmlNode eventsNode)
        {
            XmlElement currEventNode = null;

            try
            {
                if (File.Exists(Path.Combine(FileFolder, FileName)) && eventsNode != null && xmlDoc != null 
                    && message != null && eventsNode.Name.Equals(EVENTS_ELEMENT) && message.Length>0)
                {
                    currEventNode = xmlDoc.CreateElement(EVENT_ELEMENT);

                    // In .NET custom formats "/" is the culture's date separator, so the exact
                    // text depends on the current culture.
                    currEventNode.SetAttribute(DATE_ATTRIBUTE, currentTime.ToString("yyyy/MM/dd"));

                    if (IncludeMilliseconds)
                    {
                        // "hh" is a 12-hour clock with "tt" as the AM/PM mark. For example,
                        // 14:05:09.123 becomes "02:05:09.123 PM" here and "02:05:09 PM" without
                        // milliseconds.
                        currEventNode.SetAttribute(TIME_ATTRIBUTE, currentTime.ToString("hh:mm:ss.fff tt"));
                    }
                    else
                    {
                        currEventNode.SetAttribute(TIME_ATTRIBUTE, currentTime.ToString("hh:mm:ss tt"));
                    }

                    currEventNode.SetAttribute(MESSAGE_ATTRIBUTE, message);

                    // Same indentation scheme as for DOCUMENT: EVENT elements sit three tabs deep
                    // and the closing EVENTS tag two tabs deep.
                    if (eventsNode.HasChildNodes)
                    {
                        eventsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                    }
                    else
                    {
                        eventsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                        eventsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        eventsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        eventsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                    }
                    eventsNode.AppendChild(currEventNode);
                    eventsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                    eventsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                    eventsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));

                    xmlDoc.Save(Path.Combine(FileFolder, FileName));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends a new JOB to the root and saves. The helpers always target the last JOB, so this
        /// one receives all later events and statistics until another job is created.
        /// </summary>
        private void CreateJobNode(DateTime currentTime, string currentDocument, XmlDocument xmlDoc)
        {
            XmlElement jobNode = null;

            try
            {
                if (xmlDoc != null && File.Exists(Path.Combine(FileFolder, FileName)))
                {
                    jobNode = xmlDoc.CreateElement(JOB_ELEMENT);
                    if (jobNode != null)
                    {
                        jobNode.SetAttribute(DATE_ATTRIBUTE, currentTime.ToString("yyyy/MM/dd"));
                        if (IncludeMilliseconds)
                        {
                            jobNode.SetAttribute(TIME_ATTRIBUTE, currentTime.ToString("hh:mm:ss.fff tt"));
                        }
                        else
                        {
                            jobNode.SetAttribute(TIME_ATTRIBUTE, currentTime.ToString("hh:mm:ss tt"));
                        }

                        if (currentDocument != null && currentDocument.Length > 0)
                        {
                            jobNode.SetAttribute(DOCUMENT_ATTRIBUTE, currentDocument);
                        }
                        else
                        {
                            // Used when no document name is supplied.
                            jobNode.SetAttribute(DOCUMENT_ATTRIBUTE, "No document specified");
                        }

                        // The JOB starts with CRLF+TAB, so its first child, which adds one more
                        // TAB, is two tabs deep and on its own line.
                        jobNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                        jobNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));

                        // An empty root (as CreateLog leaves it) needs CRLF+TAB before the first
                        // JOB. Later jobs follow the CRLF already left after the previous one, so
                        // they only need a TAB.
                        if (!xmlDoc.DocumentElement.HasChildNodes)
                        {
                            xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                            xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        }
                        else
                        {
                            xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        }
                        xmlDoc.DocumentElement.AppendChild(jobNode);
                        xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));

                        xmlDoc.Save(Path.Combine(FileFolder, FileName));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes a new log holding only an XML declaration and an empty JOBS root. It settles the
        /// folder and file name along the way, filling in defaults for missing values.
        /// </summary>
        private void CreateLog()
        {
            // Create file settings for log.
            XmlWriterSettings fileSettings = new XmlWriterSettings();
            fileSettings.CheckCharacters = true;
            fileSettings.CloseOutput = false;
            fileSettings.ConformanceLevel = ConformanceLevel.Document;
            // Encoding.Unicode writes the file as UTF-16 little-endian.
            fileSettings.Encoding = System.Text.Encoding.Unicode;
            fileSettings.Indent = true;
            fileSettings.IndentChars = TAB;
            fileSettings.NewLineChars = CRLF;
            fileSettings.NewLineHandling = NewLineHandling.Replace;
            fileSettings.NewLineOnAttributes = false;
            fileSettings.OmitXmlDeclaration = false;

            try
            {
                if (fileSettings != null)
                {
                    // Fills in the default folder only for null or empty. A configured but
                    // unusable folder is handled below.
                    if (FileFolder == null || FileFolder.Length==0)
                    {
                        FileFolder = DEFAULT_LOG_FOLDER;
                    }

                    if (!Directory.Exists(FileFolder))
                    {
                        try
                        {
                            Directory.CreateDirectory(FileFolder);
                        }
                        catch (Exception)
                        {
                            // If the configured folder can't be created, the code switches to the
                            // default folder. FileFolder changes only if creating the default
                            // folder doesn't throw; otherwise the Exists check below fails and no
                            // file is written.
                            try
                            {
                                if (!Directory.Exists(DEFAULT_LOG_FOLDER))
                                {
                                    Directory.CreateDirectory(DEFAULT_LOG_FOLDER);
                                }
                                FileFolder = DEFAULT_LOG_FOLDER;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    if (Directory.Exists(FileFolder))
                    {
                        //using xmlwriter create a log file.
                        if (FileName == null || FileName.Length == 0)
                        {
                            FileName = DEFAULT_LOG_FILENAME;
                        }

                        // Creates the file at the current path, overwriting any file already
                        // there.
                        using (XmlWriter fileWriter = XmlWriter.Create(Path.Combine(FileFolder, FileName), fileSettings))
                        {
                            fileWriter.WriteStartDocument();
                            fileWriter.WriteStartElement(JOBS_ELEMENT);
                            fileWriter.WriteEndElement();
                            fileWriter.Flush();
                        }
                        
                        if (File.Exists(Path.Combine(FileFolder, FileName)))
                        {
                            FileInfo logFile = new FileInfo(Path.Combine(FileFolder, FileName));
                            // Sets the file's creation time to now, so it records when this empty
                            // log was written.
                            logFile.CreationTime = DateTime.Now;
                            logFile = null;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Records a page statistics event in the last JOB. It works down to STATISTICS/PAGES and
        /// creates STATISTICS and then PAGES as needed, re-querying after each creation step. Then
        /// it logs the message as an EVENT and appends the PAGE element.
        /// </summary>
        private void AppendPageStatsEvent(DateTime currentTime, string message, string page, string zones,
            string chars, string rejChars, string words, string corrWords, string ocrTime, XmlDocument xmlDoc)
        {
            XmlNode currentPagesNode = null;

            try
            {
                if (xmlDoc != null && xmlDoc.DocumentElement.HasChildNodes && xmlDoc.DocumentElement.Name.Equals(JOBS_ELEMENT))
                {
                    // The path is relative to the last JOB, so it finds PAGES only inside that
                    // job's STATISTICS.
                    currentPagesNode = xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Item(
                        xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Count - 1).SelectSingleNode(STATISTICS_ELEMENT+"/"+PAGES_ELEMENT);
                    if (currentPagesNode == null)
                    {
                        currentPagesNode = xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Item(
                            xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Count - 1).SelectSingleNode(STATISTICS_ELEMENT);
                        if (currentPagesNode == null)
                        {
                            currentPagesNode = xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Item(
                                xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Count - 1);
                            if (currentPagesNode != null && currentPagesNode.Name.Equals(JOB_ELEMENT))
                            {
                                CreateStatisticsNode(xmlDoc, currentPagesNode);
                                currentPagesNode = xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Item(
                                    xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Count - 1).SelectSingleNode(STATISTICS_ELEMENT);

                                if (currentPagesNode != null && currentPagesNode.Name.Equals(STATISTICS_ELEMENT))
                                {
                                    CreatePagesNode(xmlDoc, currentPagesNode);

                                    currentPagesNode = xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Item(
                                        xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Count - 1).SelectSingleNode(STATISTICS_ELEMENT+"/"+PAGES_ELEMENT);
                                    if (currentPagesNode != null && currentPagesNode.Name.Equals(PAGES_ELEMENT))
                                    {
                                        // Both calls share the loaded document and each saves it.
                                        // The message EVENT is written before the PAGE element,
                                        // and a failure in one does not stop the other.
                                        AppendNormalEvent(currentTime, message, xmlDoc);
                                        AppendPageStatsNode(page, zones, chars, rejChars, words, corrWords, ocrTime, xmlDoc, currentPagesNode);
                                    }
                                }
                            }
                        }
                        else if (currentPagesNode.Name.Equals(STATISTICS_ELEMENT))
                        {
                            // STATISTICS exists but has no PAGES yet, so PAGES is created on this
                            // path.
                            currentPagesNode = xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Item(
                                        xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Count - 1).SelectSingleNode(STATISTICS_ELEMENT + "/" + PAGES_ELEMENT);
                            if (currentPagesNode == null)
                            {
                                currentPagesNode = xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Item(
                                        xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Count - 1).SelectSingleNode(STATISTICS_ELEMENT);

                                if (currentPagesNode != null && currentPagesNode.Name.Equals(STATISTICS_ELEMENT))
                                {
                                    CreatePagesNode(xmlDoc, currentPagesNode);
                                }

                                currentPagesNode = xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Item(
                                        xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Count - 1).SelectSingleNode(STATISTICS_ELEMENT + "/" + PAGES_ELEMENT);
                                if (currentPagesNode != null && currentPagesNode.Name.Equals(PAGES_ELEMENT))
                                {
                                    AppendNormalEvent(currentTime, message, xmlDoc);
                                    AppendPageStatsNode(page, zones, chars, rejChars, words, corrWords, ocrTime, xmlDoc, currentPagesNode);
                                }
                            }
                            else if (currentPagesNode != null && currentPagesNode.Name.Equals(PAGES_ELEMENT))
                            {
                                AppendNormalEvent(currentTime, message, xmlDoc);
                                AppendPageStatsNode(page, zones, chars, rejChars, words, corrWords, ocrTime, xmlDoc, currentPagesNode);
                            }
                        }
                    }
                    else if (currentPagesNode.Name.Equals(PAGES_ELEMENT))
                    {
                        AppendNormalEvent(currentTime, message, xmlDoc);
                        AppendPageStatsNode(page, zones, chars, rejChars, words, corrWords, ocrTime, xmlDoc, currentPagesNode);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Records a document statistics event. It makes sure the last JOB has STATISTICS, then
        /// logs the message as an EVENT and appends a DOCUMENT element. The page argument is
        /// written to the Pages attribute.
        /// </summary>
        private void AppendDocumentStatsEvent(DateTime currentTime, string message, string page, string zones,
            string chars, string rejChars, string words, string corrWords, string ocrTime, XmlDocument xmlDoc)
        {
            XmlNode currentStatsNode = null;

            try
            {
                if (xmlDoc != null && xmlDoc.DocumentElement.HasChildNodes && xmlDoc.DocumentElement.Name.Equals(JOBS_ELEMENT))
                {
                    currentStatsNode = xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Item(
                        xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Count - 1).SelectSingleNode(STATISTICS_ELEMENT);

                    if (currentStatsNode == null)
                    {
                        currentStatsNode = xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Item(
                            xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Count - 1);

                        if (currentStatsNode != null && currentStatsNode.Name.Equals(JOB_ELEMENT))
                        {
                            CreateStatisticsNode(xmlDoc, currentStatsNode);
                            
                            currentStatsNode = xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Item(
                                xmlDoc.DocumentElement.SelectNodes(JOB_ELEMENT).Count - 1).SelectSingleNode(STATISTICS_ELEMENT);

                            if (currentStatsNode != null && currentStatsNode.Name.Equals(STATISTICS_ELEMENT))
                            {
                                AppendNormalEvent(currentTime, message, xmlDoc);
                                AppendDocumentNode(page, zones, chars, rejChars, words, corrWords, ocrTime, xmlDoc, currentStatsNode);
                            }
                        }
                    }
                    else if (currentStatsNode.Name.Equals(STATISTICS_ELEMENT))
                    {
                        AppendNormalEvent(currentTime, message, xmlDoc);
                        AppendDocumentNode(page,zones,chars,rejChars,words,corrWords,ocrTime,xmlDoc,currentStatsNode);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region IProcessLogger Members

        /// <summary>
        /// Hands the current settings to LoggerUtils.RetainProcessLog only when the log file
        /// exists. Unlike AppendToLog, this method has no catch.
        /// </summary>
        public void RetainLog()
        {
            if(File.Exists(Path.Combine(FileFolder, FileName)))
            {
                LoggerUtils.GetInstance.RetainProcessLog(LogRetentionMode, RetainHistory, CompressToZip,
                    MaxFileSize, RetentionPeriod, FileFolder, FileName);
            }
        }

        /// <summary>
        /// The single write entry point. Only the arguments relevant to logEvent are used; for
        /// example, the statistics strings are ignored for a NormalEvent.
        /// </summary>
        public void AppendToLog(DateTime currentTime, string message, string page, string zones, 
            string chars, string rejChars, string words, string corrWords, string ocrTime, 
            string currentProcessedDocument, bool newJob, Enum.LogEventType logEvent)
        {
            XmlDocument xmlDoc = null;

            try
            {
                // The first call, or a call after the file was removed, starts a fresh empty log.
                if (!File.Exists(Path.Combine(FileFolder, FileName)))
                {
                    CreateLog();
                }
                if (File.Exists(Path.Combine(FileFolder, FileName)))
                {
                    xmlDoc = new System.Xml.XmlDocument();
                    // Must stay true. Without it the hand-inserted tab and CRLF nodes would be
                    // dropped when the file is loaded, and the whitespace checks in the helpers
                    // would see different child lists.
                    xmlDoc.PreserveWhitespace = true;
                    xmlDoc.Load(Path.Combine(FileFolder, FileName));
                    // The new JOB is added before the event, because every helper writes into the
                    // last JOB in the document.
                    if (newJob)
                    {
                        CreateJobNode(currentTime, currentProcessedDocument, xmlDoc);
                    }
                    // Any other event type writes nothing beyond the optional new JOB.
                    switch (logEvent)
                    {
                        case Enum.LogEventType.NormalEvent:
                            AppendNormalEvent(currentTime, message, xmlDoc);
                            break;
                        case Enum.LogEventType.PageStatisticsEvent:
                            AppendPageStatsEvent(currentTime, message, page, zones, chars, rejChars, words, corrWords, ocrTime, xmlDoc);
                            break;
                        case Enum.LogEventType.DocumentStatisticsEvent:
                            AppendDocumentStatsEvent(currentTime, message, page, zones, chars, rejChars, words, corrWords, ocrTime, xmlDoc);
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
