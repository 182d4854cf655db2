using System;
using System.IO;
using System.Xml;
using System.Text;

using static Pelnemex.EnvisionLogger.Enum;

namespace Pelnemex.EnvisionLogger
{
    /// <summary>
    /// This class represents the internal <see cref="XmlDocumentLogger"/> Class that is used to log 
    /// OCR result data from the Pelnemex OCR engine to an XML-format document.  The implementation 
    /// for this class is based upon the <see cref="IDocumentLogger"/> Interface that is needed to 
    /// cretae OCR Result document loggers.
    /// </summary>
    internal class XmlDocumentLogger : IDocumentLogger
    {
        #region CONSTANTS

        private static readonly string DEFAULT_LOG_FOLDER
                                                = Path.Combine(LoggerUtils.GetInstance.AppPath,
                                                               "Logs");
        private static readonly string DEFAULT_LOG_FILENAME
                                                = "Pelnemex OCR Document Log.xml";

        private static readonly string CRLF                 = "\r\n";
        private static readonly string TAB                  = "\t";
        private static readonly string HYPHEN               = "-";
        private static readonly string JOBINFO_ELEMENT      = "JOBINFO";
        private static readonly string APPINFO_ELEMENT      = "APPINFO";
        private static readonly string ENVISION_ELEMENT     = "ENVISIONOCR";
        private static readonly string OCRSETTINGS_ELEMENT  = "OCRSETTINGS";
        private static readonly string EVENTS_ELEMENT       = "EVENTS";
        private static readonly string EVENT_ELEMENT        = "EVENT";
        private static readonly string STATISTICS_ELEMENT   = "STATISTICS";
        private static readonly string PAGES_ELEMENT        = "PAGES";
        private static readonly string PAGE_ELEMENT         = "PAGE";
        private static readonly string DOCUMENT_ELEMENT     = "DOCUMENT";
        private static readonly string START_DATE_ATTRIBUTE = "StartDate";
        private static readonly string START_TIME_ATTRIBUTE = "StartTime";
        private static readonly string VERSION_ATTRIBUTE    = "Version";
        private static readonly string DATE_ATTRIBUTE       = "Date";
        private static readonly string TIME_ATTRIBUTE       = "Time";
        private static readonly string MESSAGE_ATTRIBUTE    = "Message";
        private static readonly string DOCUMENT_ATTRIBUTE   = "Document";
        private static readonly string NUMBER_ATTRIBUTE     = "Number";
        private static readonly string ZONES_ATTRIBUTE      = "Zones";
        private static readonly string CHARACTERS_ATTRIBUTE = "Characters";
        private static readonly string REJ_CHARACTERS_ATTRIBUTE
                                                            = "RejectedChars";
        private static readonly string WORDS_ATTRIBUTE      = "Words";
        private static readonly string COR_WORDS_ATTRIBUTE  = "CorrectedWords";
        private static readonly string OCR_TIME_ATTRIBUTE   = "OCRTime";
        private static readonly string PAGES_ATTRIBUTE      = "Pages";

        #endregion

        #region STATIC METHODS/VARS

        private static readonly Object syncRoot = new Object();
        private static volatile XmlDocumentLogger instance = null;

        #endregion

        #region INSTANCE VARIABLES

        private bool enabled;
        private string fileName;
        private string filefolder;
        private bool retainHistory;
        private bool compressToZip;
        private bool includeMilliseconds;

        #endregion

        #region CONSTRUCTORS - DESTRUCTOR

        /// <summary>
        /// The Default Constructor for the <see cref="XmlDocumentLogger"/> Class is private
        /// in order to ensure that this class is a Singleton.  Therefore, the Default
        /// Constructor will only be called from <see cref="GetInstance"/> Method, when 
        /// <see cref="XmlDocumentLogger.instance"/> is null.
        /// </summary>
        private XmlDocumentLogger() : this(true,
                                           DEFAULT_LOG_FILENAME,
                                           DEFAULT_LOG_FOLDER,
                                           false,
                                           true,
                                           false)
        { }

        /// <summary>
        /// The Regular Constructor for the <see cref="XmlDocumentLogger"/> Class is private
        /// in order to ensure that this class is a Singleton.
        /// </summary>
        /// <param name="enabled">The Logger is enabled if true, disabled if false.</param>
        /// <param name="fileName">The Name for the Log file.</param>
        /// <param name="fileFolder">The Full Path to where the Log file is saved.</param>
        /// <param name="retainHistory">Retain Historical logs?</param>
        /// <param name="compressToZip">Compress Historical logs to .zip?</param>
        private XmlDocumentLogger(bool enabled,
                                  string fileName,
                                  string fileFolder,
                                  bool retainHistory,
                                  bool compressToZip,
                                  bool includeMilliseconds)
        {
            this.Enabled = enabled;
            this.FileName = fileName;
            this.FileFolder = fileFolder;
            this.RetainHistory = retainHistory;
            this.CompressToZip = compressToZip;
            this.IncludeMilliseconds = includeMilliseconds;
        }

        /// <summary>
        /// Destructor for the Singleton <see cref="XmlDocumentLogger"/> Class.
        /// </summary>
        ~XmlDocumentLogger()
        {
            instance = null;
        }

        internal static XmlDocumentLogger GetInstance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new XmlDocumentLogger();
                    }
                }
                return instance;
            }
        }

        #endregion

        #region PROPERTIES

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
                if (value != null)
                    fileName = value;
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
                if (value != null)
                    filefolder = value;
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

        #endregion

        #region INSTANCE METHODS

        private void AppendDocumentNode(string  pages,
                                        string  zones,
                                        string  chars,
                                        string  rejChars,
                                        string  words,
                                        string  corrWords,
                                        string  ocrTime,
                                        XmlDocument xmlDoc,
                                        XmlNode statsNode)
        {
            XmlElement documentNode = null;

            try
            {
                // Make sure there's a doc to work with..
                if(File.Exists(Path.Combine(this.FileFolder,
                                            this.FileName)))
                {
                    if (xmlDoc != null &&
                        statsNode != null && statsNode.Name.Equals(STATISTICS_ELEMENT))
                    {
                        documentNode = xmlDoc.CreateElement(DOCUMENT_ELEMENT);
                        if (documentNode != null && documentNode.Name.Equals(DOCUMENT_ELEMENT))
                        {
                            if (pages != null && pages.Length > 0)
                                documentNode.SetAttribute(PAGES_ATTRIBUTE, pages);
                            else documentNode.SetAttribute(PAGES_ATTRIBUTE, HYPHEN);
                            if (zones != null && zones.Length > 0)
                                documentNode.SetAttribute(ZONES_ATTRIBUTE, zones);
                            else documentNode.SetAttribute(ZONES_ATTRIBUTE, HYPHEN);
                            if (chars != null && chars.Length > 0)
                                documentNode.SetAttribute(CHARACTERS_ATTRIBUTE, chars);
                            else documentNode.SetAttribute(CHARACTERS_ATTRIBUTE, HYPHEN);
                            if (rejChars != null && rejChars.Length > 0)
                                documentNode.SetAttribute(REJ_CHARACTERS_ATTRIBUTE, rejChars);
                            else documentNode.SetAttribute(REJ_CHARACTERS_ATTRIBUTE, HYPHEN);
                            if (words != null && words.Length > 0)
                                documentNode.SetAttribute(WORDS_ATTRIBUTE, words);
                            else documentNode.SetAttribute(WORDS_ATTRIBUTE, HYPHEN);
                            if (corrWords != null && corrWords.Length > 0)
                                documentNode.SetAttribute(COR_WORDS_ATTRIBUTE, corrWords);
                            else documentNode.SetAttribute(COR_WORDS_ATTRIBUTE, HYPHEN);
                            if (ocrTime != null && ocrTime.Length > 0)
                                documentNode.SetAttribute(OCR_TIME_ATTRIBUTE, ocrTime);
                            else documentNode.SetAttribute(OCR_TIME_ATTRIBUTE, HYPHEN);
                            if (statsNode.HasChildNodes)
                                // append <tab> to maintain spacing before appending <document> node.
                                statsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                            else
                            {
                                statsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                                statsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                                statsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                            }
                            // append <document> node.
                            statsNode.AppendChild(documentNode);
                            // append <crlf> so that </statistics> is on a single line
                            statsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                            // append <tab> so that </statistics> is justified to <document> nodes.
                            statsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                            xmlDoc.Save(Path.Combine(this.FileFolder,
                                                     this.FileName));
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        private void AppendDocumentStatsEvent(DateTime  currentTime,
                                              string    message,
                                              string    page,
                                              string    zones,
                                              string    chars,
                                              string    rejChars,
                                              string    words,
                                              string    corrWords,
                                              string    ocrTime,
                                              XmlDocument xmlDoc)
        {
            XmlNode statisticsNode = null;

            try
            {
                if (xmlDoc != null &&
                    xmlDoc.DocumentElement.HasChildNodes &&
                    xmlDoc.DocumentElement.Name.Equals(JOBINFO_ELEMENT))
                {
                    statisticsNode = xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                           .Item(xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                                       .Count - 1);
                    // If the <statistics> node doesn't exist yet, it must be creates, when
                    // thre is a <jobinfo> node to db the creation of the <statistics> node.
                    if (statisticsNode == null)
                    {
                        statisticsNode = xmlDoc.SelectNodes(JOBINFO_ELEMENT)
                                               .Item(xmlDoc.SelectNodes(JOBINFO_ELEMENT)
                                                           .Count - 1);
                        if (statisticsNode != null && statisticsNode.Name.Equals(JOBINFO_ELEMENT))
                        {
                            this.CreateStatisticsNode(xmlDoc, statisticsNode);
                            statisticsNode = xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                   .Item(xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                                               .Count - 1);
                            if (statisticsNode != null && statisticsNode.Name.Equals(STATISTICS_ELEMENT))
                            {
                                this.AppendNormalEvent(currentTime,
                                                       message,
                                                       xmlDoc);
                                this.AppendDocumentNode(page,
                                                        zones,
                                                        chars,
                                                        rejChars,
                                                        words,
                                                        corrWords,
                                                        ocrTime,
                                                        xmlDoc,
                                                        statisticsNode);
                            }
                        }
                    }
                    else if(statisticsNode.Name.Equals(STATISTICS_ELEMENT))
                    {
                        this.AppendNormalEvent(currentTime,
                                               message,
                                               xmlDoc);
                        this.AppendDocumentNode(page,
                                                zones,
                                                chars,
                                                rejChars,
                                                words,
                                                corrWords,
                                                ocrTime,
                                                xmlDoc,
                                                statisticsNode);
                    }
                }
            }
            catch (Exception)
            { }
        }

        private void AppendPageStatsNode(string  page,
                                         string  zones,
                                         string  chars,
                                         string  rejChars,
                                         string  words,
                                         string  corrWords,
                                         string  ocrTime,
                                         XmlDocument xmlDoc,
                                         XmlNode pagesNode)
        {
            XmlElement pageNode = null;

            try
            {
                // Make sure there's a doc to work with..
                if (File.Exists(Path.Combine(this.FileFolder,
                                             this.FileName)))
                {
                    if (pagesNode != null && xmlDoc != null &&
                        pagesNode.Name.Equals(PAGES_ELEMENT))
                    {
                        pageNode = xmlDoc.CreateElement(PAGE_ELEMENT);
                        if (pageNode != null)
                        {
                            if (page != null && page.Length > 0)
                                pageNode.SetAttribute(NUMBER_ATTRIBUTE, page);
                            else pageNode.SetAttribute(NUMBER_ATTRIBUTE, HYPHEN);
                            if (zones != null && zones.Length > 0)
                                pageNode.SetAttribute(ZONES_ATTRIBUTE, zones);
                            else pageNode.SetAttribute(ZONES_ATTRIBUTE, HYPHEN);
                            if (chars != null && chars.Length > 0)
                                pageNode.SetAttribute(CHARACTERS_ATTRIBUTE, chars);
                            else pageNode.SetAttribute(CHARACTERS_ATTRIBUTE, HYPHEN);
                            if (rejChars != null && rejChars.Length > 0)
                                pageNode.SetAttribute(REJ_CHARACTERS_ATTRIBUTE, rejChars);
                            else pageNode.SetAttribute(REJ_CHARACTERS_ATTRIBUTE, HYPHEN);
                            if (words != null && words.Length > 0)
                                pageNode.SetAttribute(WORDS_ATTRIBUTE, words);
                            else pageNode.SetAttribute(WORDS_ATTRIBUTE, HYPHEN);
                            if (corrWords != null && corrWords.Length > 0)
                                pageNode.SetAttribute(COR_WORDS_ATTRIBUTE, corrWords);
                            else pageNode.SetAttribute(COR_WORDS_ATTRIBUTE, HYPHEN);
                            if (ocrTime != null && ocrTime.Length > 0)
                                pageNode.SetAttribute(OCR_TIME_ATTRIBUTE, ocrTime);
                            else pageNode.SetAttribute(OCR_TIME_ATTRIBUTE, HYPHEN);
                            if (pagesNode.HasChildNodes)
                                // append <tab> to maintain spacing before appending <page> Node.
                                pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                            else
                            {
                                pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                                pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                                pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                                pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                            }
                            // append <page> node.
                            pagesNode.AppendChild(pageNode);
                            // append <crlf> so that </pages> is on a single line
                            pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                            pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                            // append <tab> so that </pages> is justified to <page> node.
                            pagesNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                            xmlDoc.Save(Path.Combine(this.FileFolder,
                                                     this.FileName));
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        private void CreateStatisticsNode(XmlDocument xmlDoc,
                                          XmlNode jobInfoElement)
        {
            XmlElement statisticsNode = null;

            try
            {
                // Make sure there's a doc to work with..
                if (File.Exists(Path.Combine(this.FileFolder,
                                             this.FileName)))
                {
                    if (xmlDoc != null && jobInfoElement != null &&
                        jobInfoElement.Name.Equals(JOBINFO_ELEMENT))
                    {
                        statisticsNode = xmlDoc.CreateElement(STATISTICS_ELEMENT);
                        // append <tab> to maintain identation from <events> to <statistics>
                        jobInfoElement.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        // append <statistics> node.
                        jobInfoElement.AppendChild(statisticsNode);
                        // append <crlf> and <tab> so that </jobinfo> is on a single line
                        // & properly justified...
                        jobInfoElement.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                        jobInfoElement.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        xmlDoc.Save(Path.Combine(this.FileFolder,
                                                 this.FileName));
                    }
                }
            }
            catch (Exception)
            { }
        }

        private void CreatePagesNode(XmlDocument xmlDoc,
                                     XmlNode statisticsNode)
        {
            XmlElement pagesNode = null;

            try
            {
                if (xmlDoc != null && statisticsNode != null &&
                    statisticsNode.Name.Equals(STATISTICS_ELEMENT))
                {
                    pagesNode = xmlDoc.CreateElement(PAGES_ELEMENT);
                    // append <crlf> and <tab> to maintain identation from <document> to <pages>
                    statisticsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                    statisticsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                    statisticsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                    // append <pages> node.
                    statisticsNode.AppendChild(pagesNode);
                    // append <crlf> and <tab> so that </statistics> is on a single line
                    // & properly justified...
                    statisticsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                    statisticsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                    xmlDoc.Save(Path.Combine(this.FileFolder,
                                             this.FileName));
                }
            }
            catch (Exception)
            { }
        }

        private void AppendPageStatsEvent(DateTime  currentTime,
                                          string    message,
                                          string    page,
                                          string    zones,
                                          string    chars,
                                          string    rejChars,
                                          string    words,
                                          string    corrWords,
                                          string    ocrTime,
                                          XmlDocument xmlDoc)
        {
            XmlNode pagesNode = null;

            try
            {
                if (xmlDoc != null && xmlDoc.DocumentElement.Name.Equals(JOBINFO_ELEMENT))
                {
                    pagesNode = xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                      .Item(xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                  .Count - 1)
                                      .SelectNodes(PAGES_ELEMENT)
                                      .Item(xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                  .Item(xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                                              .Count - 1)
                                                                  .SelectNodes(PAGES_ELEMENT)
                                                                  .Count - 1);
                    // If the <pages> node doesn't exist yet, it must be creates, when
                    // thre is a <document> node to db the creation of the <pages> node.
                    if (pagesNode == null)
                    {
                        pagesNode = xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                          .Item(xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                                      .Count - 1);
                        if (pagesNode == null)
                        {
                            pagesNode = xmlDoc.SelectNodes(JOBINFO_ELEMENT)
                                              .Item(xmlDoc.SelectNodes(JOBINFO_ELEMENT)
                                                          .Count - 1);
                            if (pagesNode != null && pagesNode.Name.Equals(JOBINFO_ELEMENT))
                            {
                                this.CreateStatisticsNode(xmlDoc, pagesNode);

                                pagesNode = xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                  .Item(xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                                              .Count - 1);
                                if (pagesNode != null && pagesNode.Name.Equals(STATISTICS_ELEMENT))
                                {
                                    this.CreatePagesNode(xmlDoc, pagesNode);
                                    pagesNode = xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                      .Item(xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                                                  .Count - 1)
                                                                      .SelectNodes(PAGES_ELEMENT)
                                                                      .Item(xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                                                  .Item(xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                                                                              .Count - 1)
                                                                                                  .SelectNodes(PAGES_ELEMENT)
                                                                                                  .Count - 1);
                                    if (pagesNode != null &&
                                        pagesNode.Name.Equals(PAGES_ELEMENT))
                                    {
                                        this.AppendNormalEvent(currentTime,
                                                               message,
                                                               xmlDoc);
                                        this.AppendPageStatsNode(page,
                                                                 zones,
                                                                 chars,
                                                                 rejChars,
                                                                 words,
                                                                 corrWords,
                                                                 ocrTime,
                                                                 xmlDoc,
                                                                 pagesNode);
                                    }
                                }
                            }
                        }
                        else if(pagesNode.Name.Equals(STATISTICS_ELEMENT))
                        {
                            pagesNode = xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                              .Item(xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                                          .Count - 1)
                                                              .SelectNodes(PAGES_ELEMENT)
                                                              .Item(xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                                          .Item(xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                                                                      .Count - 1)
                                                                                          .SelectNodes(PAGES_ELEMENT)
                                                                                          .Count - 1);
                            if (pagesNode == null)
                            {
                                pagesNode = xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                  .Item(xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                                              .Count - 1);
                                if (pagesNode != null && pagesNode.Name.Equals(STATISTICS_ELEMENT))
                                    this.CreatePagesNode(xmlDoc, pagesNode);
                                pagesNode = xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                  .Item(xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                                              .Count - 1)
                                                                  .SelectNodes(PAGES_ELEMENT)
                                                                  .Item(xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                                              .Item(xmlDoc.DocumentElement.SelectNodes(STATISTICS_ELEMENT)
                                                                                                                          .Count - 1)
                                                                                              .SelectNodes(PAGES_ELEMENT)
                                                                                              .Count - 1);
                                if (pagesNode != null && pagesNode.Name.Equals(PAGES_ELEMENT))
                                {
                                    this.AppendNormalEvent(currentTime,
                                                           message,
                                                           xmlDoc);
                                    this.AppendPageStatsNode(page,
                                                             zones,
                                                             chars,
                                                             rejChars,
                                                             words,
                                                             corrWords,
                                                             ocrTime,
                                                             xmlDoc,
                                                             pagesNode);
                                }
                            }
                            else if (pagesNode != null && pagesNode.Name.Equals(PAGES_ELEMENT))
                            {
                                this.AppendNormalEvent(currentTime,
                                                       message,
                                                       xmlDoc);
                                this.AppendPageStatsNode(page,
                                                         zones,
                                                         chars,
                                                         rejChars,
                                                         words,
                                                         corrWords,
                                                         ocrTime,
                                                         xmlDoc,
                                                         pagesNode);
                            }
                        }
                    }
                    else if(pagesNode.Name.Equals(PAGES_ELEMENT))
                    {
                        this.AppendNormalEvent(currentTime,
                                               message,
                                               xmlDoc);
                        this.AppendPageStatsNode(page,
                                                 zones,
                                                 chars,
                                                 rejChars,
                                                 words,
                                                 corrWords,
                                                 ocrTime,
                                                 xmlDoc,
                                                 pagesNode);
                    }
                }
            }
            catch (Exception)
            { }
        }

        private void AppendEventNode(DateTime  currentTime,
                                           string    message,
                                           XmlDocument xmlDoc,
                                           XmlNode eventsNode)
        {
            XmlElement eventNode = null;

            try
            {
                // Make sure there's a doc to work with..
                if (File.Exists(Path.Combine(this.FileFolder,
                                             this.FileName)))
                {
                    if (eventsNode != null && xmlDoc != null && message != null &&
                        eventsNode.Name.Equals(EVENTS_ELEMENT) && message.Length > 0)
                    {
                        eventNode = xmlDoc.CreateElement(EVENT_ELEMENT);
                        // Set <event> attributes: Date, Time & Message.
                        eventNode.SetAttribute(DATE_ATTRIBUTE, currentTime.ToString("yyyy/MM/dd"));
                        if(this.IncludeMilliseconds)
                            eventNode.SetAttribute(TIME_ATTRIBUTE, currentTime.ToString("hh:mm:ss.fff tt"));
                        else eventNode.SetAttribute(TIME_ATTRIBUTE, currentTime.ToString("hh:mm:ss tt"));
                        eventNode.SetAttribute(MESSAGE_ATTRIBUTE, message);
                        if (eventsNode.HasChildNodes)
                            // append <tab> to maintain identation before appending <event> Node.
                            eventsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        else
                        {
                            eventsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                            eventsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                            eventsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        }
                        // append <event> node.
                        eventsNode.AppendChild(eventNode);
                        // append <crlf> so that </events> is on a single line
                        eventsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                        eventsNode.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        xmlDoc.Save(Path.Combine(this.FileFolder,
                                                 this.FileName));
                    }
                }
            }
            catch (Exception)
            { }
        }

        private void CreateEventsNode(XmlDocument xmlDoc,
                                      XmlNode jobInfoElement)
        {
            XmlElement eventsNode = null;

            try
            {
                // Make sure there's a doc to work with..
                if (File.Exists(Path.Combine(this.FileFolder,
                                             this.FileName)))
                {
                    if (xmlDoc != null && jobInfoElement != null &&
                        jobInfoElement.Name.Equals(JOBINFO_ELEMENT))
                    {
                        eventsNode = xmlDoc.CreateElement(EVENTS_ELEMENT);
                        // append <tab> to maintain identation from <appinfo> to <events>
                        jobInfoElement.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        // append <events> node.
                        jobInfoElement.AppendChild(eventsNode);
                        // append <crlf> and <tab> so that </jobinfo> is on a single line
                        // & properly justified...
                        jobInfoElement.AppendChild(xmlDoc.CreateSignificantWhitespace(CRLF));
                        jobInfoElement.AppendChild(xmlDoc.CreateSignificantWhitespace(TAB));
                        xmlDoc.Save(Path.Combine(this.FileFolder,
                                                 this.FileName));
                    }
                }
            }
            catch (Exception)
            { }
        }

        private void AppendNormalEvent(DateTime  currentTime,
                                       string    message,
                                       XmlDocument xmlDoc)
        {
            XmlNode eventsNode = null;

            try
            {
                if (xmlDoc != null &&
                    xmlDoc.DocumentElement.HasChildNodes &&
                    xmlDoc.DocumentElement.Name.Equals(JOBINFO_ELEMENT))
                {
                    eventsNode = xmlDoc.DocumentElement.SelectSingleNode(EVENTS_ELEMENT);
                    // If the <events> node doesn't exist yet, it must be creates, when
                    // thre is a <jobinfo> node to db the creation of the <events> node.
                    if (eventsNode == null)
                    {
                        eventsNode = xmlDoc.DocumentElement;
                        if (eventsNode != null && eventsNode.Name.Equals(JOBINFO_ELEMENT))
                        {
                            this.CreateEventsNode(xmlDoc,
                                                  eventsNode);
                            eventsNode = xmlDoc.DocumentElement.SelectSingleNode(EVENTS_ELEMENT);
                            if (eventsNode != null && eventsNode.Name.Equals(EVENTS_ELEMENT))
                            {
                                this.AppendEventNode(currentTime,
                                                     message,
                                                     xmlDoc,
                                                     eventsNode);
                            }
                        }
                    }
                    else if(eventsNode.Name.Equals(EVENTS_ELEMENT))
                    {
                        this.AppendEventNode(currentTime,
                                             message,
                                             xmlDoc,
                                             eventsNode);
                    }
                }
            }
            catch (Exception)
            { }
        }

        public void RetainLog()
        {
            // Make sure there's a doc to work with..
            if (File.Exists(Path.Combine(this.FileFolder,
                                         this.FileName)))
            {
                LoggerUtils.GetInstance.RetainDocumentLog(this.FileFolder,
                                                          this.FileName,
                                                          this.RetainHistory,
                                                          this.CompressToZip);
            }
        }

        private void CreateLog(DateTime  currentTime,
                               string[,] recognitionSettings,
                               string    currentProcessedDocument)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.CheckCharacters = true;
            settings.CloseOutput = false;
            settings.ConformanceLevel = ConformanceLevel.Document;
            settings.Encoding = Encoding.Unicode;
            settings.Indent = true;
            settings.IndentChars = TAB;
            settings.NewLineChars = CRLF;
            settings.NewLineHandling = NewLineHandling.Replace;
            settings.NewLineOnAttributes = false;
            settings.OmitXmlDeclaration = false;

            string fileVersion      = string.Empty;
            string settingName = string.Empty;
            string settingValue = string.Empty;

            try
            {
                if (settings != null)
                {
                    if (this.FileFolder == null || this.FileFolder.Length == 0)
                        this.FileFolder = DEFAULT_LOG_FOLDER;
                    if (!Directory.Exists(this.FileFolder))
                    {
                        try
                        {
                            Directory.CreateDirectory(this.FileFolder);
                        }
                        catch (Exception)
                        {
                            try
                            {
                                if (!Directory.Exists(DEFAULT_LOG_FOLDER))
                                    Directory.CreateDirectory(DEFAULT_LOG_FOLDER);
                                this.FileFolder = DEFAULT_LOG_FOLDER;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    if (Directory.Exists(this.FileFolder))
                    {
                        if (this.FileName == null || this.FileName.Length == 0)
                            this.FileName = DEFAULT_LOG_FILENAME;
                        using (XmlWriter writer = XmlWriter.Create(Path.Combine(this.FileFolder,
                                                                                this.FileName),
                                                                   settings))
                        {
                            writer.WriteStartDocument();
                            writer.WriteStartElement(JOBINFO_ELEMENT);
                            // Add StartDate (yyyy/MM/dd) & StartTime (hh:mm:ss).
                            writer.WriteAttributeString(START_DATE_ATTRIBUTE,
                                                        currentTime.ToString("yyyy/MM/dd"));
                            if(this.IncludeMilliseconds)
                                writer.WriteAttributeString(START_TIME_ATTRIBUTE,
                                                            currentTime.ToString("hh:mm:ss.fff tt"));
                            else writer.WriteAttributeString(START_TIME_ATTRIBUTE,
                                                             currentTime.ToString("hh:mm:ss tt"));
                            if (currentProcessedDocument != null && currentProcessedDocument.Length > 0)
                                writer.WriteAttributeString(DOCUMENT_ATTRIBUTE,
                                                            currentProcessedDocument);
                            else writer.WriteAttributeString(DOCUMENT_ATTRIBUTE,
                                                             "No document specified");
                            writer.WriteStartElement(APPINFO_ELEMENT); // <APPINFO>
                            writer.WriteStartElement(ENVISION_ELEMENT); // <ENVISIONOCR>
                            fileVersion = (LoggerUtils.GetInstance.GetFileVersion(Path.Combine(LoggerUtils.GetInstance.AppPath,
                                                                                               LoggerUtils.OCR_DLL_NAME)));
                            if (fileVersion != null && fileVersion.Length > 0)
                                writer.WriteAttributeString(VERSION_ATTRIBUTE, fileVersion);
                            else writer.WriteAttributeString(VERSION_ATTRIBUTE, "Unknown");
                            writer.WriteEndElement(); // </ENVISIONOCR>
                            writer.WriteEndElement(); // </APPINFO>
                            writer.WriteStartElement(OCRSETTINGS_ELEMENT); // <OCRSETTINGS>
                            for (int i = 0; i <= recognitionSettings.GetUpperBound(0); i++)
                            {
                                for (int j = 0; j <= recognitionSettings.GetUpperBound(1); j++)
                                {
                                    if (j == 0)
                                    {
                                        if (recognitionSettings[i, j] != null)
                                            settingName = recognitionSettings[i, j].Replace(" ", "");
                                        else settingName = string.Empty;
                                    }
                                    else
                                    {
                                        if (recognitionSettings[i, j] != null)
                                            settingValue = recognitionSettings[i, j];
                                        else settingValue = string.Empty;
                                    }
                                }
                                if(settingName != null &&
                                   settingName.Length > 0 &&
                                   settingValue != null)
                                    writer.WriteAttributeString(settingName, settingValue);
                            }
                            writer.WriteEndElement(); // </OCRSETTINGS>
                            writer.WriteStartElement(EVENTS_ELEMENT); // <EVENTS>
                            writer.WriteEndElement(); // </EVENTS>
                            writer.WriteStartElement(STATISTICS_ELEMENT); // <STATISTICS>
                            writer.WriteEndElement(); // </STATISTICS>
                            writer.WriteEndElement(); // </JOBINFO>
                            writer.Flush();
                        }
                        if (File.Exists(Path.Combine(this.FileFolder,
                                                     this.FileName)))
                        {
                            FileInfo fileInfo = new FileInfo(Path.Combine(this.FileFolder,
                                                                          this.FileName));
                            fileInfo.CreationTime = DateTime.Now;
                            fileInfo = null;
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Adds page or summary OCR result entries to the log file. <see cref="XmlDocumentLogger"/> 
        /// is used to place page or summary result data into the XML-format log file.
        /// </summary>
        /// <param name="currentTime">
        /// The time stamp of the log entry.
        /// </param>
        /// <param name="message">
        /// The event message to add to the document log file describing the events 
        /// resulting in the page or document result data.
        /// </param>
        /// <param name="page">
        /// The current page resulting from the OCR process.
        /// e.g.: "2" - Page 2 of given document.
        /// </param>
        /// <param name="zones">
        /// The amount of zones that were processed by the OCR process.
        /// e.g.: "4" - 4 zones were defined for the given page and document.
        /// </param>
        /// <param name="chars">
        /// The amount of characters that were recognized by the OCR process.
        /// e.g.: "350" - 350 characters were recognised by the OCR process.
        /// </param>
        /// <param name="rejChars">
        /// The amount of rejected characters that resulted from the OCR process.
        /// e.g.: "12" - 12 characters were rejected by the OCR process.
        /// </param>
        /// <param name="words">
        /// The amount of processed words that resulted from the OCR process.
        /// e.g.: "60" - 60 words were reocgnised by the OCR process.
        /// </param>
        /// <param name="corrWords">
        /// The amount of corrected words that resulted from the OCR process.
        /// e.g.: "58" - 58 words were corrected by the OCR process.
        /// </param>
        /// <param name="ocrTime">
        /// The total time that was required to complete the OCR process.
        /// e.g.: "2.35 sec" - 2.35 seconds were required to complete the OCR process.
        /// </param>
        /// <param name="recognitionSettings">
        /// The settings (represented in a 2D string array) used to perform 
        /// the OCR process on the current processed document.
        /// </param>
        /// <param name="currentProcessedDocument">
        /// The full path to the current processed document.
        /// e.g.: "C:\TestImage.tif" - The OCR process was run on TestImage.tif.
        /// </param>
        /// <param name="logEvent">
        /// The <see cref="LogEventType"/> enumeration value indicating the type of
        /// log entry to be appended to the document log file.
        /// </param>
        public void AppendToLog(DateTime  currentTime,
                                string    message,
                                string    page,
                                string    zones,
                                string    chars,
                                string    rejChars,
                                string    words,
                                string    corrWords,
                                string    ocrTime,
                                string[,] recognitionSettings,
                                string    currentProcessedDocument,
                                LogEventType logEvent)
        {
            XmlDocument fileXmlDoc = null;

            try
            {
                // Make sure the Log exists..if it doesn't, create it.
                if (!File.Exists(Path.Combine(this.FileFolder,
                                              this.FileName)))
                    this.CreateLog(currentTime,
                                   recognitionSettings,
                                   currentProcessedDocument);
                // Make sure that "Log" file really exists..
                if (File.Exists(Path.Combine(this.FileFolder,
                                             this.FileName)))
                {
                    fileXmlDoc = new XmlDocument();
                    fileXmlDoc.PreserveWhitespace = true;
                    // Open up the Log File..
                    fileXmlDoc.Load(Path.Combine(this.FileFolder,
                                                 this.FileName));
                    switch (logEvent)
                    {
                        case (LogEventType.NormalEvent):
                            {
                                this.AppendNormalEvent(currentTime,
                                                       message,
                                                       fileXmlDoc);
                                break;
                            }
                        case (LogEventType.PageStatisticsEvent):
                            {
                                this.AppendPageStatsEvent(currentTime,
                                                          message,
                                                          page,
                                                          zones,
                                                          chars,
                                                          rejChars,
                                                          words,
                                                          corrWords,
                                                          ocrTime,
                                                          fileXmlDoc);
                                break;
                            }
                        case (LogEventType.DocumentStatisticsEvent):
                            {
                                this.AppendDocumentStatsEvent(currentTime,
                                                              message,
                                                              page,
                                                              zones,
                                                              chars,
                                                              rejChars,
                                                              words,
                                                              corrWords,
                                                              ocrTime,
                                                              fileXmlDoc);
                                break;
                            }

                    }
                }
            }
            catch (Exception)
            { }
        }

        #endregion
    }
}
