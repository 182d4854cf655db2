using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Schema;
using Envision.Wrappers;
using Envision;


namespace Envision
{
    /// <summary>
    /// This class includes several methods for managing the OCR engine.
    /// </summary>
    public partial class PelnemexOCR : IDisposable
    {
        #region Local Methods
        /// <summary>
        /// Reads the optical processing info.
        /// </summary>
        /// <param name="opiPath">The opi path.</param>
        /// <param name="zoneCollection">The zone collection.</param>
        /// <param name="numOfImageFrames">The num of image frames.</param>
        /// <returns></returns>
        private OCREnum.OCRError ReadOpticalProcessingInfo(string opiPath, Zones zoneCollection, int numOfImageFrames)
        {
            // Starts as a general error so that any path not listed below reports failure.
            OCREnum.OCRError opiResult = OCREnum.OCRError.OCRERR_GENERAL_ERROR;
            try
            {
                // A null or empty path, a missing file, or zero frames is reported as an invalid
                // OPI file before any parsing begins.
                if ((null != zoneCollection) && (null != opiPath) && (opiPath.Length > 0) && (File.Exists(opiPath)) && numOfImageFrames > 0)
                {
                    string imageSizeX = IniFileParser.getInstance.GetIniKeyValue(opiPath, "ImageSettings", "XResolution", string.Empty);
                    string imageSizeY = IniFileParser.getInstance.GetIniKeyValue(opiPath, "ImageSettings", "YResolution", string.Empty);
                    int intImageSizeX = 0;
                    int intImageSizeY = 0;

                    // A missing or non-numeric resolution parses to 0, which is stored as is.
                    Int32.TryParse(imageSizeX, out intImageSizeX);
                    Int32.TryParse(imageSizeY, out intImageSizeY);

                    zoneCollection.ImageResolutionX = intImageSizeX;
                    zoneCollection.ImageResolutionY = intImageSizeY;

                    //** Read zone names
                    List<string> zoneIndexArray = IniFileParser.getInstance.GetIniKeys(opiPath, "ZoneSettings");

                    if (zoneIndexArray.Count > 0)
                    {
                        List<string> uniqueZoneNames = new List<string>();
                        foreach (string zoneIndex in zoneIndexArray)
                        {
                            // Zone suffixes come from ZoneLeft keys only, matched without regard
                            // to case. For example, "ZoneLeft2" yields the suffix "2", and a zone
                            // with no ZoneLeft key is never read. The length check excludes a bare
                            // "ZoneLeft" key here.
                            if (zoneIndex.ToUpper().StartsWith("ZONELEFT") && zoneIndex.Length > "ZONELEFT".Length)
                            {
                                string uniqueZone = OCRUtil.GetInstance.SafeSubString(zoneIndex, "ZONELEFT".Length, zoneIndex.Length - "ZONELEFT".Length);

                                // Removes duplicate suffixes so that each zone is created only
                                // once per page.
                                if (!uniqueZoneNames.Contains(uniqueZone))
                                {
                                    uniqueZoneNames.Add(uniqueZone);
                                }
                            }
                        }

                        // With no suffixed keys at all, the empty suffix reads the unsuffixed keys
                        // ZoneName, ZoneLeft and the rest as a single zone.
                        if (uniqueZoneNames.Count <= 0)
                        {
                            uniqueZoneNames.Add(string.Empty);
                        }

                        //** Read the global Pages directive
                        //** We use this setting to populate zone page lists when the zone does not contain a page directive.
                        string globalPages = IniFileParser.getInstance.GetIniKeyValue(opiPath, "PageSettings", "Pages", string.Empty);
                        // Parsed once and shared by every zone that has no ZonePages entry of its
                        // own.
                        List<int> globalPagesList = OCRUtil.GetInstance.GetPageList(globalPages, numOfImageFrames);

                        foreach (string zone in uniqueZoneNames)
                        {
                            //** Read the zone properties.
                            string zoneName = IniFileParser.getInstance.GetIniKeyValue(opiPath, "ZoneSettings", "ZoneName" + zone, string.Empty);
                            string zoneLeft = IniFileParser.getInstance.GetIniKeyValue(opiPath, "ZoneSettings", "ZoneLeft" + zone, string.Empty);
                            string zoneTop = IniFileParser.getInstance.GetIniKeyValue(opiPath, "ZoneSettings", "ZoneTop" + zone, string.Empty);
                            string zoneWidth = IniFileParser.getInstance.GetIniKeyValue(opiPath, "ZoneSettings", "ZoneWidth" + zone, string.Empty);
                            string zoneHeight = IniFileParser.getInstance.GetIniKeyValue(opiPath, "ZoneSettings", "ZoneHeight" + zone, string.Empty);
                            string zoneType = IniFileParser.getInstance.GetIniKeyValue(opiPath, "ZoneSettings", "ZoneType" + zone, string.Empty);
                            string zonePages = IniFileParser.getInstance.GetIniKeyValue(opiPath, "ZoneSettings", "ZonePages" + zone, string.Empty);

                            int zoneLeftValue = 0;
                            int zoneTopValue = 0;
                            int zoneWidthValue = 0;
                            int zoneHeightValue = 0;
                            List<int> zonePageList = null;

                            // Non-numeric geometry values become 0 instead of failing the read.
                            Int32.TryParse(zoneLeft, out zoneLeftValue);
                            Int32.TryParse(zoneTop, out zoneTopValue);
                            Int32.TryParse(zoneWidth, out zoneWidthValue);
                            Int32.TryParse(zoneHeight, out zoneHeightValue);
                            if (zonePages != string.Empty)
                            {
                                //** Use the zone's page list if it has one
                                zonePageList = OCRUtil.GetInstance.GetPageList(zonePages, numOfImageFrames);
                            }
                            else
                            {
                                //** Use the default global page list if the zone does not contain one.
                                zonePageList = globalPagesList;
                            }

                            // One Zone is added for each listed page, so a zone covering pages 1
                            // and 3 yields two entries that differ only in ZonePage. An empty page
                            // list adds nothing for that zone.
                            for (int x = 0; x < zonePageList.Count; x++)
                            {
                                Zone newZone = new Zone();

                                newZone.ZoneName = zoneName;
                                newZone.ZoneLeft = zoneLeftValue;
                                newZone.ZoneTop = zoneTopValue;
                                newZone.ZoneWidth = zoneWidthValue;
                                newZone.ZoneHeight = zoneHeightValue;
                                newZone.OpiZoneType = zoneType;
                                newZone.ZonePage = zonePageList[x];
                                zoneCollection.AddZone(newZone);
                            }
                        }

                        // Checks the total across all zones, so the read succeeds as long as at
                        // least one zone produced at least one page entry.
                        if (zoneCollection.Length > 0)
                        {
                            opiResult = OCREnum.OCRError.SUCCESS;
                        }
                        else
                        {
                            opiResult = OCREnum.OCRError.OCRERR_NO_OPI_ZONES_CREATED;
                        }
                    }
                    else
                    {
                        opiResult = OCREnum.OCRError.OCRERR_NO_OPI_ZONES_FOUND;
                    }
                }
                else
                {
                    opiResult = OCREnum.OCRError.OCRERR_INVALID_OPI_FILE;
                }
            }
            catch (Exception)
            {
                // Any exception while parsing, including one from the INI reader, is reported as
                // an invalid OPI file rather than being passed up.
                opiResult = OCREnum.OCRError.OCRERR_INVALID_OPI_FILE;
            }
            return opiResult;
        }

        /// <summary>
        /// Outputs the collection to image.
        /// </summary>
        /// <returns></returns>
        public int OutputCollectionToImage()
        {
            int result = (int)OCREnum.OCRError.OCRERR_GENERAL_ERROR;
            DocInput docIn = null;
            DocOutput docOut = null;
            ObneTor.PDFToImageConverter imageConverter = null;
            
            try
            {
                // The licence is checked again here, because this method is public and can be
                // called directly rather than only through OutputToImage.
                if (this.IsRegisteredUser)
                {
                    if ((this.Settings != null) && (this.Settings.ImageOutputSettings != null))
                    {
                        imageConverter = new ObneTor.PDFToImageConverter();

                        // Walks both collections in step, so the inputs and outputs must have been
                        // added in matching order. When one collection is shorter, the extra items
                        // in the other are silently ignored.
                        while (ImageOutputDocInputs.MoveNext() && ImageOutputDocOutputs.MoveNext())
                        {
                            // A pair with a null on either side is skipped without changing
                            // result, so an all-null collection returns OCRERR_GENERAL_ERROR.
                            if ((ImageOutputDocInputs.Current != null) && (ImageOutputDocOutputs.Current != null))
                            {
                                //** Retreive from the collections
                                docIn = (DocInput)ImageOutputDocInputs.Current;
                                docOut = (DocOutput)ImageOutputDocOutputs.Current;

                                if ((docIn.doesDocumentExist()) && (docOut.doesDestinationFolderExist()))
                                {
                                    if (DocumentDetector.getInstance.VerifyDocumentType(docIn.Folder, docIn.FileName, OCREnum.RecognizableFileTypes.PDF))
                                    {
                                        // Each output type accepts only its own compression
                                        // values; for example, JPEG with PNG_COLOR falls to the
                                        // inner default and is reported as invalid settings.
                                        switch (this.Settings.ImageOutputSettings.OutputType)
                                        {
                                            case OCREnum.ImageOutputType.JPEG:
                                                imageConverter.OutputType = ObneTor.PDFToImageConverter.ImageOutputType.JPEG;
                                                switch (this.Settings.ImageOutputSettings.Compression)
                                                {
                                                    case OCREnum.ImageCompressionType.JPEG_COLOR:
                                                        imageConverter.Compression = ObneTor.PDFToImageConverter.ImageCompressionType.JPEG_COLOR;
                                                        break;
                                                    case OCREnum.ImageCompressionType.JPEG_GRAYSCALE:
                                                        imageConverter.Compression = ObneTor.PDFToImageConverter.ImageCompressionType.JPEG_GRAYSCALE;
                                                        break;
                                                    default:
                                                        result = (int)OCREnum.OCRError.OCRERR_INVALID_IMAGE_OUTPUT_SETTINGS;
                                                        break;
                                                }
                                                break;
                                            case OCREnum.ImageOutputType.PNG:
                                                imageConverter.OutputType = ObneTor.PDFToImageConverter.ImageOutputType.PNG;
                                                switch (this.Settings.ImageOutputSettings.Compression)
                                                {
                                                    case OCREnum.ImageCompressionType.PNG_COLOR:
                                                        imageConverter.Compression = ObneTor.PDFToImageConverter.ImageCompressionType.PNG_COLOR;
                                                        break;
                                                    case OCREnum.ImageCompressionType.PNG_GRAYSCALE:
                                                        imageConverter.Compression = ObneTor.PDFToImageConverter.ImageCompressionType.PNG_GRAYSCALE;
                                                        break;
                                                    default:
                                                        result = (int)OCREnum.OCRError.OCRERR_INVALID_IMAGE_OUTPUT_SETTINGS;
                                                        break;
                                                }
                                                break;
                                            case OCREnum.ImageOutputType.TIFF:
                                                imageConverter.OutputType = ObneTor.PDFToImageConverter.ImageOutputType.TIFF;
                                                switch (this.Settings.ImageOutputSettings.Compression)
                                                {
                                                    case OCREnum.ImageCompressionType.TIFF_CCITT_G3:
                                                        imageConverter.Compression = ObneTor.PDFToImageConverter.ImageCompressionType.TIFF_CCITT_G3;
                                                        break;
                                                    case OCREnum.ImageCompressionType.TIFF_CCITT_G4:
                                                        imageConverter.Compression = ObneTor.PDFToImageConverter.ImageCompressionType.TIFF_CCITT_G4;
                                                        break;
                                                    case OCREnum.ImageCompressionType.TIFF_COLOR_LZW:
                                                        imageConverter.Compression = ObneTor.PDFToImageConverter.ImageCompressionType.TIFF_COLOR_LZW;
                                                        break;
                                                    case OCREnum.ImageCompressionType.TIFF_COLOR_NONE:
                                                        imageConverter.Compression = ObneTor.PDFToImageConverter.ImageCompressionType.TIFF_COLOR_NONE;
                                                        break;
                                                    case OCREnum.ImageCompressionType.TIFF_COLOR_PACKBITS:
                                                        imageConverter.Compression = ObneTor.PDFToImageConverter.ImageCompressionType.TIFF_COLOR_PACKBITS;
                                                        break;
                                                    default:
                                                        result = (int)OCREnum.OCRError.OCRERR_INVALID_IMAGE_OUTPUT_SETTINGS;
                                                        break;
                                                }
                                                break;
                                            default:
                                                result = (int)OCREnum.OCRError.OCRERR_INVALID_IMAGE_OUTPUT_SETTINGS;
                                                break;
                                        }

                                        // OCRERR_GENERAL_ERROR marks "nothing converted yet" and 0
                                        // a converted earlier pair. Any switch default above
                                        // overwrites result, which skips the conversion for this
                                        // pair. The loop still moves on, and the next pair is then
                                        // also skipped, because result matches neither.
                                        if (result == (int)OCREnum.OCRError.OCRERR_GENERAL_ERROR || result == 0)
                                        {
                                            switch (this.Settings.ImageOutputSettings.Resolution)
                                            {
                                                case OCREnum.ImageResolution.DPI_75:
                                                    imageConverter.Resolution = ObneTor.PDFToImageConverter.ImageResolution.DPI_75;
                                                    break;
                                                case OCREnum.ImageResolution.DPI_100:
                                                    imageConverter.Resolution = ObneTor.PDFToImageConverter.ImageResolution.DPI_100;
                                                    break;
                                                case OCREnum.ImageResolution.DPI_150:
                                                    imageConverter.Resolution = ObneTor.PDFToImageConverter.ImageResolution.DPI_150;
                                                    break;
                                                case OCREnum.ImageResolution.DPI_200:
                                                    imageConverter.Resolution = ObneTor.PDFToImageConverter.ImageResolution.DPI_200;
                                                    break;
                                                case OCREnum.ImageResolution.DPI_300:
                                                    imageConverter.Resolution = ObneTor.PDFToImageConverter.ImageResolution.DPI_300;
                                                    break;
                                                case OCREnum.ImageResolution.DPI_450:
                                                    imageConverter.Resolution = ObneTor.PDFToImageConverter.ImageResolution.DPI_450;
                                                    break;
                                                // Any resolution value not listed falls back to 300
                                                // DPI instead of being rejected.
                                                default:
                                                    imageConverter.Resolution = ObneTor.PDFToImageConverter.ImageResolution.DPI_300;
                                                    break;
                                            }

                                            imageConverter.ImageSizeX = this.Settings.ImageOutputSettings.ImageSizeX;
                                            imageConverter.ImageSizeY = this.Settings.ImageOutputSettings.ImageSizeY;

                                            // The progressive flag is passed on only for JPEG and
                                            // the interlaced flag only for PNG, so the converter
                                            // keeps its earlier value for the other types.
                                            if (this.Settings.ImageOutputSettings.OutputType == OCREnum.ImageOutputType.JPEG)
                                            {
                                                imageConverter.JPEGProgressive = this.Settings.ImageOutputSettings.JPEGProgressive;
                                            }

                                            imageConverter.Merge = this.Settings.ImageOutputSettings.Merge;

                                            if (this.Settings.ImageOutputSettings.OutputType == OCREnum.ImageOutputType.PNG)
                                            {
                                                imageConverter.PNGInterlaced = this.Settings.ImageOutputSettings.PNGInterlaced;
                                            }

                                            imageConverter.PreserveAnnotations = this.Settings.ImageOutputSettings.PreserveAnnotations;
                                            imageConverter.PreserveAspectRatio = this.Settings.ImageOutputSettings.PreserveAspectRatio;

                                            result = imageConverter.Convert(docIn.Path, docOut.Path, docIn.PDFPassword);

                                            // Stops at the first failed conversion, so later pairs
                                            // are not attempted and their result is never
                                            // recorded. A zero result lets the loop continue and
                                            // re-enter the check above, since 0 is treated as
                                            // success.
                                            if (result != 0)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        result = (int)OCREnum.OCRError.OCRERR_INVALID_INPUT_FILE_TYPE;
                                    }
                                }
                                else
                                {
                                    // Bare numeric code, set when the input file or the
                                    // destination folder is missing. It is not taken from OCREnum,
                                    // and the loop continues past it to the next pair.
                                    result = 10;
                                }
                            }
                        }
                    }
                }
                else
                {
                    result = (int)OCREnum.OCRError.OCRERR_UNAUTHORIZED_USE;
                }
            }
            catch (Exception)
            {
                result = (int)OCREnum.OCRError.OCRERR_GENERAL_ERROR;
            }
            finally
            {
                if (docIn != null)
                {
                    docIn = null;
                }

                if (docOut != null)
                {
                    docOut = null;
                }

                if (docIn != null)
                {
                    docIn = null;
                }

                // The enumerators are reset on every exit path, including exceptions, so the next
                // call starts from the first pair again; without this, MoveNext would return false
                // at once.
                if (ImageOutputDocOutputs != null)
                {
                    ImageOutputDocOutputs.Reset();
                }

                if (ImageOutputDocInputs != null)
                {
                    ImageOutputDocInputs.Reset();
                }
            }

            return result;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Outputs to image.
        /// </summary>
        /// <param name="strPDFSourcePath">The STR PDF source path.</param>
        /// <param name="strImageDestinationPath">The STR image destination path.</param>
        /// <param name="strPDFPasword">The STR PDF pasword.</param>
        /// <returns></returns>
        public int OutputToImage(string strPDFSourcePath, string strImageDestinationPath, string strPDFPasword)
        {
            int result = (int)OCREnum.OCRError.OCRERR_GENERAL_ERROR;
            DocInput docIn = null;
            DocOutput docOut = null;
            FileInfo fileInfo = null;
            
            try
            {
                if (this.IsRegisteredUser)
                {
                    // A missing source file leaves result at OCRERR_GENERAL_ERROR, since there is
                    // no else branch for this case.
                    if (File.Exists(strPDFSourcePath))
                    {
                        fileInfo = new FileInfo(strPDFSourcePath);

                        if (DocumentDetector.getInstance.VerifyDocumentType(fileInfo.DirectoryName, fileInfo.Name, OCREnum.RecognizableFileTypes.PDF))
                        {
                            if ((this.Settings != null) && (this.Settings.ImageOutputSettings != null))
                            {
                                docIn = new DocInput(strPDFSourcePath, strPDFPasword, string.Empty);
                                docIn.FileType = OCREnum.RecognizableFileTypes.PDF;
                                docIn.ProcessingFileType = OCREnum.ProcessingFileType.PDF;

                                // docIn was just constructed, so this branch is always taken.
                                if (docIn != null)
                                {
                                    // An output type outside JPEG, PNG or TIFF leaves docOut null,
                                    // which the next check reports as invalid input/output files.
                                    switch (this.Settings.ImageOutputSettings.OutputType)
                                    {
                                        case OCREnum.ImageOutputType.JPEG:
                                            docOut = new DocOutput(strImageDestinationPath, OCREnum.OutputType.JPEG);
                                            break;
                                        case OCREnum.ImageOutputType.PNG:
                                            docOut = new DocOutput(strImageDestinationPath, OCREnum.OutputType.PNG);
                                            break;
                                        case OCREnum.ImageOutputType.TIFF:
                                            docOut = new DocOutput(strImageDestinationPath, OCREnum.OutputType.TIFF);
                                            break;
                                    }

                                    if ((docOut != null) && (docOut.doesDestinationFolderExist()))
                                    {
                                        //** Clear just in case
                                        ImageOutputDocInputs.Clear();
                                        ImageOutputDocOutputs.Clear();

                                        // Both adds must return 0. Summing the two codes treats
                                        // any non-zero result as failure, although codes of
                                        // opposite sign could cancel out to 0.
                                        if ((ImageOutputDocInputs.AddDocInputObject(docIn) + ImageOutputDocOutputs.AddDocOutputObject(docOut)) == 0)
                                        {
                                            result = OutputCollectionToImage();
                                        }
                                        else
                                        {
                                            result = (int)OCREnum.OCRError.OCRERR_INVALID_INPUT_OUTPUT_FILES;
                                        }
                                    }
                                    else
                                    {
                                        result = (int)OCREnum.OCRError.OCRERR_INVALID_INPUT_OUTPUT_FILES;
                                    }
                                }
                                else
                                {
                                    result = (int)OCREnum.OCRError.OCRERR_INVALID_INPUT_OUTPUT_FILES;
                                }
                            }
                            else
                            {
                                result = (int)OCREnum.OCRError.OCRERR_INVALID_IMAGE_OUTPUT_SETTINGS;
                            }
                        }
                        else
                        {
                            result = (int)OCREnum.OCRError.OCRERR_INVALID_INPUT_FILE_TYPE;
                        }
                    }
                }
                else
                {
                    result = (int)OCREnum.OCRError.OCRERR_UNAUTHORIZED_USE;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }
        #endregion
    }

    /// <summary>
    /// A <see cref="PDF_Converter"/> object that is used to convert documents to PDFs.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Use this object to convert text, image and other file formats supported by Alib OCR into 
    /// image-only, text-only and/or mixed PDFs.
    /// </para>
    /// <para>
    /// In addition to specifying the input file and the output file location, Alib OCR uses the 
    /// following properties that must ALSO be set.  These properties apply to all PDFs being expored.
    /// </para>
    /// <para>
    /// Important properties include:
    /// <list type="bullet">
    /// <item>
    /// <description><see cref="PDF_Compatibility"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="PDF_Compression"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="PDF_Quality"/></description>
    /// </item>
    /// </list>
    /// </para>
    /// <para>
    /// Other properties can be set depending on what features you wish to
    /// include in your exported PDFs.
    /// </para>
    /// <para>
    /// The length of time to convert will depend on the size of the documents to convert, 
    /// the speed of the machine on which the conversion is taking place, the level and 
    /// compression of the images used, any style files used and the size of PDFS being created.
    /// Alib OCR can handle very large PDFS, although speed may be affected.
    /// </para>
    /// <seealso cref="PDF_Compatibility"/>
    /// <seealso cref="PDF_Compression"/>
    /// <seealso cref="PDF_Quality"/>
    /// <seealso cref="PDF_Security"/>
    /// <seealso cref="WordConverterSettings"/>
    /// </remarks>
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("E45B1315-4DBE-4140-BC6C-0DB2216AB328")]
    public class PdfConverterSettings
    {
        private bool bullets;
        private bool crossRefs;
        private bool dropCaps;
        private bool insertTaggedInfo;
        private bool pdfFormVisibility;
        private bool insertPdfThumbnails;
        private bool ruleLines;
        private bool imageLayerVisibility;
        private bool imageOnlyPdf;
        private bool hyperlinks;
        private OCREnum.ConversionColor imageOnlyPdfColor;
        private OCREnum.PdfCompatibility compatibility;
        private OCREnum.PdfCompression compression;
        private OCREnum.PdfQuality quality;
        private bool embedFonts;
        private Security pdfSecurity;

        #region "DCT COMPRESSION SETTINGS"
        private bool enableCustomDctCompression;
        private int dctCompressionLevel;
        /// <summary>
        /// Level 1 means the strongest compression and 100 the least loss, which is why the
        /// constant holding 1 is named MAX and the one holding 100 is named MIN.
        /// </summary>
        private static readonly int MAX_DCT_COMP_LVL = 1;
        private static readonly int DEFAULT_DCT_COMP_LVL = 50;
        private static readonly int MIN_DCT_COMP_LVL = 100;

        internal bool PerformDctCompression
        {
            get { return enableCustomDctCompression; }
            set { enableCustomDctCompression = value; }
        }

        /// <summary>
        /// Turns custom DCT compression off and restores the mid-range level 50.
        /// </summary>
        internal void ResetDctSettings()
        {
            this.PerformDctCompression = false;
            this.DctCompressionLevel = DEFAULT_DCT_COMP_LVL;
        }

        /// <summary>
        /// Specifies the compression level Alib OCR should use when setting a DCT compression level for images.
        /// </summary>
        /// <remarks>
        /// <para>
        /// To use this property, <see cref="PerformDctCompression"/> must be set to <b>true</b>, and the 
        /// value for this property must be between 1 and 100, inclusive, where 1 indicates maximum compression will be 
        /// achieved on the image, and 100 indicates no loss of image quality will occur.  
        /// Pelnemex OCR will attempt to set this value if you attempt to use any value outside the range of 1 - 100.
        /// To determine the best value for your particular application, experiment with the source data
        /// and this property.
        /// </para>
        /// </remarks>
        public int DctCompressionLevel
        {
            get
            {
                return this.dctCompressionLevel;
            }
            set
            {
                // MAX_DCT_COMP_LVL is 1 and MIN_DCT_COMP_LVL is 100, so the names mark compression
                // strength, not numeric order; the in-range test is 1 <= value <= 100. Swapping
                // the constants would make this test reject every value.
                if ((value >= MAX_DCT_COMP_LVL) && (value <= MIN_DCT_COMP_LVL))
                {
                    this.dctCompressionLevel = value;
                }
                else if (value < MAX_DCT_COMP_LVL)
                {
                    this.dctCompressionLevel = MAX_DCT_COMP_LVL;
                }
                else if (value > MIN_DCT_COMP_LVL)
                {
                    this.dctCompressionLevel = MIN_DCT_COMP_LVL;
                }
                else
                {
                    this.dctCompressionLevel = DEFAULT_DCT_COMP_LVL;
                }
            }
        }
        #endregion

        //------------------------------------------------------------
        // SECTION: Construction, Destruction and Reset
        //------------------------------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfConverterSettings"/> class.
        /// </summary>
        public PdfConverterSettings()
        {
            this.Reset();
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="PdfConverterSettings"/> class.
        /// </summary>
        ~PdfConverterSettings()
        {
            // Clears only this object's reference; Security holds no further cleanup here.
            this.Security = null;
        }

        /// <summary>
        /// Resets all options to their default values.
        /// </summary>
        public void Reset()
        {
            this.Compatibility = OCREnum.PdfCompatibility.PDF13;
            this.Compression = OCREnum.PdfCompression.Flate;
            this.CreatePdfThumbnails = true;
            this.CreateTaggedPdf = false;
            this.EmbedExternalFonts = false;
            this.OutputAsImageOnlyPdf = false;
            this.OutputAsImageOnlyPdfColor = OCREnum.ConversionColor.Monochrome;
            this.RetainBullets = true;
            this.RetainCrossReferences = false;
            this.RetainDropCaps = true;
            this.RetainRuleLines = true;
            // Replaces any existing Security object with a new one instead of resetting it in
            // place, so references held elsewhere keep the old settings.
            this.Security = new Security();
            this.ShowImageLayer = true;
            this.ShowPdfFormLayer = true;
            this.CreateExternalHyperlinks = true;
            this.OutputQuality = OCREnum.PdfQuality.Automatic;
            this.PerformDctCompression = false;
            this.DctCompressionLevel = PdfConverterSettings.DEFAULT_DCT_COMP_LVL;
        }

        //------------------------------------------------------------
        // SECTION: Public Properties
        //------------------------------------------------------------

        /// <summary>
        /// Specifies whether bullets are retained in the exported XML.
        /// </summary>
        /// <remarks>
        /// <para>
        /// On <b>true</b>, bullets are retained in the PDF.
        /// </para>
        /// <para>
        /// if <b>false</b>, bullets are no longer  recognized as bullets.
        /// </para>
        /// </remarks>
        public bool RetainBullets
        {
            get { return this.bullets; }
            set { this.bullets = value; }
        }

        /// <summary>
        /// Specifies whether cross references should be treated as regular text or hyperlinked.
        /// </summary>
        /// <remarks>
        /// <para>
        /// On <b>true</b>, cross references are recognized as hyperlinks into the document and
        /// appear as such when the user clicks on the link.  If <b>false</b>, cross references
        /// are treated as regular text.
        /// </para>
        /// </remarks>
        public bool RetainCrossReferences
        {
            get { return this.crossRefs; }
            set { this.crossRefs = value; }
        }

        /// <summary>
        /// Specifies whether drop capitals are retained on export to PDF.
        /// </summary>
        public bool RetainDropCaps
        {
            get { return this.dropCaps; }
            set { this.dropCaps = value; }
        }

        /// <summary>
        /// Specifies whether Alib OCR should create a tagged PDF.
        /// </summary>
        public bool CreateTaggedPdf
        {
            get { return this.insertTaggedInfo; }
            set { this.insertTaggedInfo = value; }
        }

        /// <summary>
        /// Specifies whether the AcroForm layer of the PDF is shown when first opened.
        /// </summary>
        /// <remarks>
        /// <para>
        /// For versions of Adobe Acrobat later than 3.x, a PDF file may contain two layers.  One, an 
        /// AcroForm layer that is used to provide native functionality within the document, and another.
        /// </para>
        /// <para>
        /// If the <see cref="ShowPdfFormLayer"/> property is set to <b>true</b>, the layer containing the 
        /// application is shown immediately on opening of the document. If <b>false</b>, the layer 
        /// containing the generated image is shown.
        /// </para>
        /// </remarks>
        public bool ShowPdfFormLayer
        {
            get { return this.pdfFormVisibility; }
            set { this.pdfFormVisibility = value; }
        }

        /// <summary>
        /// Specifies whether thumbnails are produced for each page in the PDF.
        /// </summary>
        public bool CreatePdfThumbnails
        {
            get { return this.insertPdfThumbnails; }
            set { this.insertPdfThumbnails = value; }
        }

        /// <summary>
        /// Specifies whether rule lines are retained in the exported PDF.
        /// </summary>
        /// <remarks>
        /// <para>
        /// If <b>true</b>, any lines or table borders in the document are retained when exporting to PDF.
        /// If <b>false</b>, no lines or table borders are included in the exported PDF.
        /// </para>
        /// </remarks>
        public bool RetainRuleLines
        {
            get { return this.ruleLines; }
            set { this.ruleLines = value; }
        }

        /// <summary>
        /// Specifies whether the PDF image layer is shown on opening the PDF
        /// </summary>
        /// <remarks>
        /// <para>
        /// On <b>true</b>, the visible image layer is shown when the PDF opens in a PDF viewer.
        /// On <b>false</b>, the image layer is hidden - this option is useful for PDFs that contain no
        /// hyperlinks and non text layer forms.
        /// </para>
        /// </remarks>
        public bool ShowImageLayer
        {
            get { return this.imageLayerVisibility; }
            set { this.imageLayerVisibility = value; }
        }

        /// <summary>
        /// Specifies whether the exported PDF is image-only.
        /// </summary>
        public bool OutputAsImageOnlyPdf
        {
            get { return this.imageOnlyPdf; }
            set { this.imageOnlyPdf = value; }
        }

        /// <summary>
        /// Specifies the type of image for pages in an image-only PDF.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Currently, this <see cref="OutputAsImageOnlyPdfColor"/> property can be set to only one of
        /// the following values:
        /// <list type="bullet">
        /// <item>
        /// <description><see cref="OCREnum.ConversionColor.Monochrome"/></description>
        /// </item>
        /// <item>
        /// <description><see cref="OCREnum.ConversionColor.Grayscale"/></description>
        /// </item>
        /// </list>
        /// </para>
        /// <para>
        /// The default value for this property is <see cref="OCREnum.ConversionColor.Monochrome"/>.
        /// In this case, the OCR engine produces black and white images of text.
        /// If set to <see cref="OCREnum.ConversionColor.Grayscale"/>, the OCR engine copies non-text areas
        /// to a multi-level grayscale image and adds them to the PDF.  The value of this
        /// property will only take effect if the <see cref="OutputAsImageOnlyPdf"/> property
        /// is set to <b>true</b>.
        /// </para>
        /// </remarks>
        public OCREnum.ConversionColor OutputAsImageOnlyPdfColor
        {
            get { return this.imageOnlyPdfColor; }
            set { this.imageOnlyPdfColor = value; }
        }

        /// <summary>
        /// Specifies whether external fonts should be included in the exported PDF.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The <see cref="EmbedExternalFonts"/> property specifies whether external fonts (that is,
        /// those not found on the system Alib OCR is running on) are to be embedded within the exported PDFs.
        /// If set to <b>true</b>, external fonts will be embedded in the PDF.  If set to false,
        /// Alib OCR will map the original fonts to similar looking system fonts.
        /// </para>
        /// <para>
        /// Embedding fonts ensures that the PDF can be viewed on a machine without
        /// the original fonts, however, this will substantially increase the size of your
        /// PDF.  In most cases, Pelnemex OCR's mapping to a standard system font will suffice.
        /// Experiment with this option to achieve the best results for the documents you are
        /// converting.
        /// </para>
        /// </remarks>
        public bool EmbedExternalFonts
        {
            get { return this.embedFonts; }
            set { this.embedFonts = value; }
        }

        /// <summary>
        /// Specifies what version of Adobe Acrobat the generated PDF is compatible with.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The document versions Alib OCR can currently create are those 
        /// compatible with <see cref="OCREnum.PdfCompatibility.PDF13"/> and 
        /// <see cref="OCREnum.PdfCompatibility.PDF14"/>.
        /// </para>
        /// </remarks>
        public OCREnum.PdfCompatibility Compatibility
        {
            get { return this.compatibility; }
            set { this.compatibility = value; }
        }

        /// <summary>
        /// Specifies the quality (size) of the exported file.
        /// </summary>
        public OCREnum.PdfQuality OutputQuality
        {
            get { return this.quality; }
            set { this.quality = value; }
        }

        /// <summary>
        /// Specifies the document compression format to use for this PDF.
        /// </summary>
        /// <remarks>
        /// <para>Pelnemex OCR can produce documents that use the following compression formats:
        /// <list type="bullet">
        /// <item>
        /// <description><see cref="OCREnum.PdfCompression.NoCompression"/></description>
        /// </item>
        /// <item>
        /// <description><see cref="OCREnum.PdfCompression.Flate"/></description>
        /// </item>
        /// <item>
        /// <description><see cref="OCREnum.PdfCompression.LZW"/></description>
        /// </item>
        /// </list>
        /// </para>
        /// <para>
        /// Some newer versions of Acrobat (such as version 7) do not support LZW compression,
        /// since it is proprietary.  If you are generating PDFs for a wide variety of
        /// platforms, it may be best to not use LZW.
        /// </para>
        /// </remarks>
        public OCREnum.PdfCompression Compression
        {
            get { return this.compression; }
            set { this.compression = value; }
        }

        /// <summary>
        /// Specifies document security settings to apply to the exported PDF.
        /// </summary>
        public Security Security
        {
            get { return this.pdfSecurity; }
            set { this.pdfSecurity = value; }
        }

        /// <summary>
        /// Specifies whether external hyperlinks found within the source documents should be
        /// exported as hyperlinks or as regular text.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The <see cref="CreateExternalHyperlinks"/> property specifies whether external hyperlinks are exported as hyperlinks
        /// or regular text. This option will only work if the source document is one of the
        /// following:
        /// <list type="bullet">
        /// <item>
        /// <description>An image file (that is, TIFF, JPG, PNG etc)</description>
        /// </item>
        /// <item>
        /// <description>Native PDF</description>
        /// </item>
        /// <item>
        /// <description>HTML</description>
        /// </item>
        /// <item>
        /// <description>Microsoft Word</description>
        /// </item>
        /// </list>
        /// </para>
        /// </remarks>
        public bool CreateExternalHyperlinks
        {
            get { return this.hyperlinks; }
            set { this.hyperlinks = value; }
        }
    }
}
