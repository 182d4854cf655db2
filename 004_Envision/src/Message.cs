/*
 * Records one processing event: an id, a page number, the processing step and object it concerns,
 * a description, and the local time at which it was built. The constructor sets every value.
 * Afterwards the time can only be read, through GetEventTime, while the other properties stay
 * settable within the assembly.
 */
using System;

namespace Envision
{
    /// <summary>
    /// The Message class is an internal class, which wraps message information for
    /// OCRJobException objects, and provides some useful functionality for purposes of tracking where the messages
    /// and exception details occur in relation to a specific document and page within their jobs.
    /// </summary>
    /// <remarks>Internal use only OCR Job Exceptions messaging details.</remarks>
    internal class Message
    {
        private DateTime eventTime;
        private Int32 pageNumber;
        private Int32 eventId;
        private String processingStep;
        private String processingObject;
        private String eventDescription;

        /// <summary>
        /// The event time comes from DateTime.Now, the local clock, at construction. A null string
        /// argument leaves its field null, because the string setters skip null.
        /// </summary>
        internal Message(Int32 id, Int32 page, String processStep, String processObj, String description)
        {
            EventTime = DateTime.Now;
            EventId = id;
            Description = description;
            PageNumber = page;
            ProcessingObject = processObj;
            ProcessingStep = processStep;
        }

        /// <summary>
        /// Id and page default to 0, and the three strings default to empty rather than null.
        /// </summary>
        internal Message() : this(0, 0, String.Empty, String.Empty, String.Empty) { }

        ~Message() {
        }

        /// <summary>
        /// The setter is private, so the timestamp is fixed once the constructor has run.
        /// </summary>
        private DateTime EventTime
        {
            set
            {
                eventTime = value;
            }
            get
            {
                return eventTime;
            }
        }

        internal DateTime GetEventTime
        {
            get
            {
                return eventTime;
            }
        }

        internal Int32 EventId
        {
            set
            {
                eventId = value;
            }
            get
            {
                return eventId;
            }
        }

        internal Int32 PageNumber
        {
            set
            {
                pageNumber = value;
            }
            get
            {
                return pageNumber;
            }
        }

        /// <summary>
        /// A null value is ignored and the previous text is kept. ProcessingObject and Description
        /// behave the same way.
        /// </summary>
        internal String ProcessingStep
        {
            set
            {
                if (value != null)
                {
                    processingStep = value;
                }
            }
            get
            {
                return processingStep;
            }
        }

        internal String ProcessingObject
        {
            set
            {
                if (value != null)
                {
                    processingObject = value;
                }
            }
            get
            {
                return processingObject;
            }
        }

        internal String Description
        {
            set
            {
                if (value != null)
                {
                    eventDescription = value;
                }
            }
            get
            {
                return eventDescription;
            }
        }
    }
}
