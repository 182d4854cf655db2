using System;
using System.Management;
using System.Runtime.InteropServices;
using System.Xml.XPath;

namespace Envision
{/// <summary>
 /// Used to create a Settings object to control some of the behavior of OCR recognition and to limit the information returned in XML containing results.
 /// </summary>
    [ComVisible(true),
    Guid("3ccbed8a-f7f2-11db-8314-0800200c9a66"),
    ClassInterface(ClassInterfaceType.AutoDual)]
    public class Settings
    {
        private PdfProcessingSettings m_objPdfProcessing;
        private ImageProcessingSettings m_objImageProcessing;
        private DocumentProcessingSettings m_objDocumentConversion;
        private ImageOutputSettings m_objImageOuptutSettings;
        private RecognitionSettings m_objRecognitionSettings;
        private LogSettings m_objLogSettings;
        private ErrorSettings m_objErrorSettings;
        private ZoneDataSettings m_objZoneDataSettings;
        private TextConverterSettings m_objTextConverterSettings;
        private PdfConverterSettings m_objPdfConverterSettings;

        private OCREnum.SplitMode m_eSplitMode;
        private int m_intSplitPagesPerSection;
        private bool m_blnDebugMode;
        private bool m_blnMergeDocInputs;

        /// <summary>
        /// Creates an settings object that can be applied to control some of the behavior of OCR recognition and to limit the information returned in XML.
        /// </summary>
        public Settings()
        {
            // Reset, not field initializers, holds every default, so new and reset objects always
            // match.
            Reset();
        }

        /// <summary>
        /// The finalizer only clears this object's references; nothing in the shown sub-settings
        /// types needs releasing.
        /// </summary>
        ~Settings()
        {
            // Clearing goes through the public setters, so any logic later added to those setters
            // also runs during finalization.
            RecognitionSettings = null;
            ErrorSettings = null;
            ImageOutputSettings = null;
            PdfProcessing = null;
            DocumentProcessing = null;
            ImageProcessing = null;
            ZoneDataSettings = null;
            LogSettings = null;
            TextOutputSettings = null;
            PdfOutputSettings = null;
        }

        /// <summary>
        /// None of the sub-settings setters reject null; a caller may assign null and later readers
        /// get null until Reset runs.
        /// </summary>
        public TextConverterSettings TextOutputSettings
        {
            get { return m_objTextConverterSettings; }
            set { m_objTextConverterSettings = value; }
        }

        public PdfConverterSettings PdfOutputSettings
        {
            get
            {
                return m_objPdfConverterSettings;
            }
            set { m_objPdfConverterSettings = value; }
        }

        /// <summary>
        /// Settings used to control the output of OCR results.
        /// </summary>
        public ImageOutputSettings ImageOutputSettings
        {
            get { return m_objImageOuptutSettings; }
            set { m_objImageOuptutSettings = value; }
        }


        /// <summary>
        /// Controls the basic behavior of the OCR recognition engine.
        /// </summary>
        public RecognitionSettings RecognitionSettings
        {
            get { return m_objRecognitionSettings; }
            set { m_objRecognitionSettings = value; }
        }

        /// <summary>
        /// Controls the logging performed of the OCR recognition engine.
        /// </summary>
        public LogSettings LogSettings
        {
            get { return m_objLogSettings; }
            set { m_objLogSettings = value; }
        }

        /// <summary>
        /// Controls error recovery settings.
        /// </summary>
        public ErrorSettings ErrorSettings
        {
            get { return m_objErrorSettings; }
            set { m_objErrorSettings = value; }
        }

        /// <summary>
        /// Controls settings specific to pdf processing.
        /// </summary>
        public PdfProcessingSettings PdfProcessing
        {
            get { return m_objPdfProcessing; }
            set { m_objPdfProcessing = value; }
        }

        /// <summary>
        /// Controls settings specific to image processing.
        /// </summary>
        public ImageProcessingSettings ImageProcessing
        {
            get { return m_objImageProcessing; }
            set { m_objImageProcessing = value; }
        }

        /// <summary>
        /// Controls settings specific to document processing.
        /// </summary>
        public DocumentProcessingSettings DocumentProcessing
        {
            get { return m_objDocumentConversion; }
            set { m_objDocumentConversion = value; }
        }
        /// <summary>
        /// This is the default page count per section and the value forced whenever SplitMode is
        /// Automatic.
        /// </summary>
        private static readonly int DEFAULT_SPLIT_PAGES = 64;
        /// <summary>
        /// Controls how recognition handles splitting into sections.
        /// </summary>
        public OCREnum.SplitMode SplitMode
        {
            // Reading the property has a side effect: in Automatic mode every get resets
            // SplitPagesPerSection to 64, so a custom page count only survives while the mode is
            // something other than Automatic.
            get
            {
                if (this.m_eSplitMode == OCREnum.SplitMode.Automatic)
                {
                    SplitPagesPerSection = DEFAULT_SPLIT_PAGES;
                }
                return this.m_eSplitMode;
            }
            set
            {
                this.m_eSplitMode = value;

                // Setting Automatic forces 64 pages per section at once; switching to another mode
                // leaves the current page count as it was.
                if (this.m_eSplitMode == OCREnum.SplitMode.Automatic)
                {
                    SplitPagesPerSection = DEFAULT_SPLIT_PAGES;
                }
            }
        }

        /// <summary>
        /// Number of pages per section when splitting; values below 1 are ignored.
        /// </summary>
        public int SplitPagesPerSection
        {
            get { return m_intSplitPagesPerSection; }
            set
            {
                // The upper bound is always true for an int, so only the lower bound filters. Zero
                // or negative values are silently dropped and the previous count stays, e.g.
                // setting 0 after 64 still reads back 64.
                if ((value >= 1) && (value <= Int32.MaxValue))
                {
                    m_intSplitPagesPerSection = value;
                }
            }
        }


        /// <summary>
        /// Controls whether or not debugging mode is used.
        /// </summary>
        public bool DebugMode
        {
            get { return m_blnDebugMode; }
            set { m_blnDebugMode = value; }
        }

        /// <summary>
        /// Zone Data settings
        /// </summary>
        public ZoneDataSettings ZoneDataSettings
        {
            get { return this.m_objZoneDataSettings; }
            set { this.m_objZoneDataSettings = value; }
        }

        /// <summary>
        /// Merge document inputs
        /// </summary>
        public bool MergeDocInputs
        {
            get { return this.m_blnMergeDocInputs; }
            set { this.m_blnMergeDocInputs = value; }
        }




        /// <summary>
        /// Resets all settings back to their defaults.
        /// </summary>
        public void Reset()
        {
            // Scalar flags are set before the sub-settings objects; the order among the remaining
            // assignments does not matter because none reads another.
            DebugMode = false;
            MergeDocInputs = false;
            SplitMode = OCREnum.SplitMode.Automatic;
            // This is redundant after SplitMode was set to Automatic above, which already applied
            // the default; it keeps the default explicit if the mode line changes.
            SplitPagesPerSection = Settings.DEFAULT_SPLIT_PAGES;

            // Each sub-settings object is replaced with a new instance rather than reset in place,
            // so references a caller grabbed before Reset no longer affect this Settings object.
            LogSettings = new LogSettings();
            RecognitionSettings = new RecognitionSettings();
            ErrorSettings = new ErrorSettings();
            ImageOutputSettings = new ImageOutputSettings();
            PdfProcessing = new PdfProcessingSettings();
            DocumentProcessing = new DocumentProcessingSettings();
            ImageProcessing = new ImageProcessingSettings();
            this.ZoneDataSettings = new ZoneDataSettings();
            TextOutputSettings = new TextConverterSettings();
            PdfOutputSettings = new PdfConverterSettings();
        }
    }

    /// <summary>
    /// Controls pdf settings
    /// </summary>
    [ComVisible(true),
    ClassInterface(ClassInterfaceType.AutoDual),
    Guid("7c4974ea-f8e6-11db-8314-0800200c9a66")]
    public class PdfProcessingSettings
    {
        private OCREnum.DocumentType m_eDocumentType;
        private OCREnum.ConversionColor m_ePDFConversionColor;
        private bool m_Enabled;

        /// <summary>
        /// ****** Constructor PdfProcessingSettings. Initializes all settings
        /// to their defaults.
        /// </summary>
        /// ***********************************************************************
        public PdfProcessingSettings()
        {
            // The constructor delegates to Reset so a new instance and a reset instance start from
            // the same defaults: enabled, ImageOnly, Monochrome.
            Reset();
        }

        ~PdfProcessingSettings()
        {
        }

        /// <summary>
        /// ****** Gets or sets the m_eDocumentType
        /// </summary>
        /// 
        /// <value> 
        /// <para>Ref: OCREnum.DocumentType DocumentType Input</para>
        /// <para>Default: ImageOnly</para>
        /// </value>
        /// ***********************************************************************                 
        public OCREnum.DocumentType DocumentType
        {
            get { return m_eDocumentType; }
            set { m_eDocumentType = value; }
        }

        /// <summary>
        /// ****** Gets or sets the m_ePDFConversionColor
        /// </summary>
        /// 
        /// <value> 
        /// <para>Ref: OCREnum.ConversionColor Color Input</para>
        /// <para>Default: Monochrome</para>
        /// </value>
        /// ***********************************************************************
        public OCREnum.ConversionColor Color
        {
            get { return m_ePDFConversionColor; }
            set { m_ePDFConversionColor = value; }
        }

        /// <summary>
        /// Whether or not to perform pdf processing.
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary>
        /// ****** Reset to initial defaults 
        /// </summary>
        /// *********************************************************************** 
        public void Reset()
        {
            // PDF processing is on by default; callers must turn it off explicitly after each
            // Reset.
            Enabled = true;
            DocumentType = OCREnum.DocumentType.ImageOnly;
            Color = OCREnum.ConversionColor.Monochrome;
        }
    }


}
