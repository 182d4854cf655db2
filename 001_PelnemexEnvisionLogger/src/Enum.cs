using System;
using System.ComponentModel;

namespace Pelnemex.EnvisionLogger
{
    /// <summary>
    /// Public option sets for the logger. Each Description attribute holds the display text.
    /// </summary>
    public class Enum
    {
        /// <summary>
        /// Text is the only format that TextDocumentLogger writes.
        /// </summary>
        public enum LogFormat
        {
            [Description("Text")]
            Text = 0,
            [Description("XML")]
            Xml,
        }

        /// <summary>
        /// Defines ways in which the logs can be retained, or remove old file histories.
        /// </summary>
        public enum LogRetentionMode
        {
            /// <summary>
            /// Logs will be created, however if existing, older histories will  be deleted.
            /// </summary>
            [Description("Retention Period")]
            RetentionPeriod = 0,
            /// <summary>
            /// Logs will be created, however if existing, older histories will  be deleted up to the maximum file size of the log.
            /// </summary>
            [Description("Max File Size")]
            MaxFileSize,
        }

        /// <summary>
        /// Defines types of log events.
        /// </summary>
        public enum LogEventType
        {
            /// <summary>
            /// Corresponds to a message or text log.
            /// </summary>
            [Description("Normal Event")]
            NormalEvent = 0,
            /// <summary>
            /// Corresponds to process (page) statistics logging.
            /// </summary>
            [Description("Page Statistics Event")]
            PageStatisticsEvent,
            /// <summary>
            /// Corresponds to document statistics logging.
            /// </summary>
            [Description("Document Statistics Event")]
            DocumentStatisticsEvent,
        }
    }
}
