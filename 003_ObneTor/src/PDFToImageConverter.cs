/*
 * Wraps a COM PDF-to-image component and reports every outcome as an integer code rather than an
 * exception. Settings live in instance fields that the constructor fills with defaults through
 * intitializeObject and that persist across calls. Convert checks that the source file and the
 * destination's parent folder exist, copies every setting onto a new component, and returns its
 * result. The result is either a code from ErrorCodes, a COM HRESULT, or UNKNOWN_ERROR with the
 * exception text kept in ErrorMsg. GetErrorDetail turns a code into text, reading each enum
 * member's DescriptionAttribute through getDescription.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using PDFtoIMG;
using System.IO;

namespace ObneTor
{
    public class PDFToImageConverter
    {
        private static readonly string PDF2IMG_DEBUG_FILENAME = "PDF2IMGProcessLog.txt";
        /// <summary>
        /// The fields from here to m_eImageOutputType back the public properties one-to-one.
        /// Convert forwards each of them to the component unchanged, without range or consistency
        /// checks.
        /// </summary>
        private PDFToImageConverter.ImageResolution m_eResolution;
        private PDFToImageConverter.ImageCompressionType m_eCompression;
        private bool m_blnMerge;
        private bool m_blnPreserveAspectRatio;
        private bool m_blnPreserveAnnotations;
        private int m_intImageSizeX;
        private int m_intImageSizeY;
        private bool m_blnJPEGProgressive;
        private bool m_blnPNGInterlaced;
        private bool m_blnDebugMode;
        private string m_strDebugLogPath;
        private PDFToImageConverter.ImageOutputType m_eImageOutputType;
        /// <summary>
        /// Written only by Convert, which clears it at the start and sets it in its general
        /// exception handler. GetErrorDetail reads it for UNKNOWN_ERROR, so it describes only the
        /// most recent Convert.
        /// </summary>
        private string m_strErrorMessage;

        /// <summary>
        /// Each member's numeric value is the dpi itself. Convert casts it to int for the
        /// component's Resolution, so DPI_300 sends 300.
        /// </summary>
        public enum ImageResolution
        {
            [DescriptionAttribute("75 dpi")]
            DPI_75 = 75,
            [DescriptionAttribute("100 dpi")]
            DPI_100 = 100,
            [DescriptionAttribute("150 dpi")]
            DPI_150 = 150,
            [DescriptionAttribute("200 dpi")]
            DPI_200 = 200,
            [DescriptionAttribute("300 dpi")]
            DPI_300 = 300,
            [DescriptionAttribute("450 dpi")]
            DPI_450 = 450,
        }

        /// <summary>
        /// Backed by short because Convert casts the value to short for the component, so the
        /// number reaches the component, not the name. Convert does not check that the compression
        /// belongs to the chosen OutputType. For example, PNG_COLOR (8) with OutputType TIFF (0) is
        /// forwarded as is.
        /// </summary>
        public enum ImageCompressionType : short
        {
            [DescriptionAttribute("CCIT Group 3")]
            TIFF_CCITT_G3 = 0,
            [DescriptionAttribute("CCIT Group 4")]
            TIFF_CCITT_G4 = 1,
            [DescriptionAttribute("Color PackBit")]
            TIFF_COLOR_PACKBITS = 2,
            [DescriptionAttribute("Color LZW")]
            TIFF_COLOR_LZW = 3,
            [DescriptionAttribute("Color Uncompressed")]
            TIFF_COLOR_NONE = 4,
            [DescriptionAttribute("Grayscale")]
            JPEG_GRAYSCALE = 5,
            [DescriptionAttribute("Color")]
            JPEG_COLOR = 6,
            [DescriptionAttribute("Grayscale")]
            PNG_GRAYSCALE = 7,
            [DescriptionAttribute("Color")]
            PNG_COLOR = 8,
        }

        /// <summary>
        /// Sent to the component as a short. Renumbering these members changes what Convert sends.
        /// </summary>
        public enum ImageOutputType : short
        {
            [DescriptionAttribute("TIFF")]
            TIFF = 0,
            [DescriptionAttribute("PNG")]
            PNG = 1,
            [DescriptionAttribute("JPEG")]
            JPEG = 2,
        }

        /// <summary>
        /// Convert itself produces only INVALID_INPUTOUTPUT and UNKNOWN_ERROR. Any other member can
        /// only arrive as the return value of the component's own Convert.
        /// </summary>
        public enum ErrorCodes : int
        {
            [DescriptionAttribute("Conversion successful")]
            SUCCESS = 0,
            [DescriptionAttribute("Conversion failed")]
            FAILURE = 1,
            [DescriptionAttribute("Invalid input or output file")]
            INVALID_INPUTOUTPUT = 2,
            [DescriptionAttribute("Failed to create temp file")]
            CREATE_TEMP_FILE_FAILURE = 3,
            [DescriptionAttribute("GS failed to initialize")]
            INIT_GS_FAILURE = 4,
            [DescriptionAttribute("Failed to open PDF")]
            OPEN_PDF_FAILURE = 5,
            [DescriptionAttribute("Failed to apply image compression")]
            COMPRESSION_FAILURE = 6,
            [DescriptionAttribute("Failed to merge files")]
            MERGE_FAILURE = 7,
            [DescriptionAttribute("Failed to rename temporary file")]
            RENAME_TEMP_FILE_FAILURE = 8,
            [DescriptionAttribute("Unknown Error")]
            UNKNOWN_ERROR = 9,
            [DescriptionAttribute("Source file or destination folder not found")]
            INVAILD_SOURCE_OR_DESTINATION = 10,
            [DescriptionAttribute("Invalid Image Settings")]
            INVAILD_IMG_SETTINGS = 11,
            [DescriptionAttribute("File type not supported")]
            FILE_TYPE_NOT_SUPPORTED = 12,
        
        }

        /// <summary>
        /// After construction the settings are TIFF output, CCITT Group 4 compression, 300 dpi,
        /// size 0 by 0, debug off, and every boolean option except DebugMode on.
        /// </summary>
        public PDFToImageConverter()
        {
            intitializeObject();
        }

        ~PDFToImageConverter()
        {
        }

        /// <summary>
        /// Private, so callers see the stored message only through GetErrorDetail with
        /// UNKNOWN_ERROR.
        /// </summary>
        private string ErrorMsg
        {
            get
            {
                return m_strErrorMessage;
            }
            set
            {
                m_strErrorMessage = value;
            }
        }

        public ImageResolution Resolution
        {
            get
            {
                return m_eResolution;
            }
            set
            {
                m_eResolution = value;
            }
        }

        public ImageCompressionType Compression
        {
            get
            {
                return m_eCompression;
            }
            set
            {
                m_eCompression = value;
            }
        }

        public bool Merge
        {
            get
            {
                return m_blnMerge;
            }
            set
            {
                m_blnMerge = value;
            }
        }

        public bool PreserveAspectRatio
        {
            get
            {
                return m_blnPreserveAspectRatio;
            }
            set
            {
                m_blnPreserveAspectRatio = value;
            }
        }

        public bool PreserveAnnotations
        {
            get
            {
                return m_blnPreserveAnnotations;
            }
            set
            {
                m_blnPreserveAnnotations = value;
            }
        }

        /// <summary>
        /// Defaults to 0. Together with ImageSizeY it is passed straight to the component.
        /// </summary>
        public int ImageSizeX
        {
            get
            {
                return m_intImageSizeX;
            }
            set
            {
                m_intImageSizeX = value;
            }
        }

        public int ImageSizeY
        {
            get
            {
                return m_intImageSizeY;
            }
            set
            {
                m_intImageSizeY = value;
            }
        }

        public bool JPEGProgressive
        {
            get
            {
                return m_blnJPEGProgressive;
            }
            set
            {
                m_blnJPEGProgressive = value;
            }
        }

        public bool PNGInterlaced
        {
            get
            {
                return m_blnPNGInterlaced;
            }
            set
            {
                m_blnPNGInterlaced = value;
            }
        }

        public bool DebugMode
        {
            get
            {
                return m_blnDebugMode;
            }
            set
            {
                m_blnDebugMode = value;
            }
        }

        /// <summary>
        /// Empty by default and forwarded together with DebugMode.
        /// </summary>
        public string DebugLogPath
        {
            get
            {
                return m_strDebugLogPath;
            }
            set
            {
                m_strDebugLogPath = value;
            }
        }

        public ImageOutputType OutputType
        {
            get
            {
                return m_eImageOutputType;
            }
            set
            {
                m_eImageOutputType = value;
            }
        }

        /// <summary>
        /// Maps a code returned by Convert to text. Any value not listed gives an empty string, as
        /// do COM HRESULTs.
        /// </summary>
        public string GetErrorDetail(int intErrorCode)
        {
            string strMessage = string.Empty;
            switch (intErrorCode)
            {
                case (int)ErrorCodes.SUCCESS:
                    strMessage = getDescription(ErrorCodes.SUCCESS);
                    break;
                case (int)ErrorCodes.FAILURE:
                    strMessage = getDescription(ErrorCodes.FAILURE);
                    break;
                case (int)ErrorCodes.INVALID_INPUTOUTPUT:
                    strMessage = getDescription(ErrorCodes.INVALID_INPUTOUTPUT);
                    break;
                case (int)ErrorCodes.CREATE_TEMP_FILE_FAILURE:
                    strMessage = getDescription(ErrorCodes.CREATE_TEMP_FILE_FAILURE);
                    break;
                case (int)ErrorCodes.INIT_GS_FAILURE:
                    strMessage = getDescription(ErrorCodes.INIT_GS_FAILURE);
                    break;
                case (int)ErrorCodes.OPEN_PDF_FAILURE:
                    strMessage = getDescription(ErrorCodes.OPEN_PDF_FAILURE);
                    break;
                case (int)ErrorCodes.COMPRESSION_FAILURE:
                    strMessage = getDescription(ErrorCodes.COMPRESSION_FAILURE);
                    break;
                case (int)ErrorCodes.MERGE_FAILURE:
                    strMessage = getDescription(ErrorCodes.MERGE_FAILURE);
                    break;
                case (int)ErrorCodes.RENAME_TEMP_FILE_FAILURE:
                    strMessage = getDescription(ErrorCodes.RENAME_TEMP_FILE_FAILURE);
                    break;
                case (int)ErrorCodes.INVAILD_SOURCE_OR_DESTINATION:
                    strMessage = getDescription(ErrorCodes.INVAILD_SOURCE_OR_DESTINATION);
                    break;
                case (int)ErrorCodes.INVAILD_IMG_SETTINGS:
                    strMessage = getDescription(ErrorCodes.INVAILD_IMG_SETTINGS);
                    break;
                case (int)ErrorCodes.FILE_TYPE_NOT_SUPPORTED:
                    strMessage = getDescription(ErrorCodes.FILE_TYPE_NOT_SUPPORTED);
                    break;
                // Convert starts its result at -1, but every path through it overwrites that
                // value. A -1 here can therefore only be the component's own return value.
                case -1:
                    strMessage = "Exception occured in PDFtoIMG.dll";
                    break;
                // UNKNOWN_ERROR returns the stored exception message, not the enum description,
                // and is empty when the last Convert caught no exception.
                case (int)ErrorCodes.UNKNOWN_ERROR:
                    // For example, if the last Convert caught an exception whose message is
                    // "Access is denied", GetErrorDetail(9) returns that text. After a successful
                    // call it returns an empty string.
                    if (!ErrorMsg.Equals(string.Empty))
                        strMessage = ErrorMsg;
                    break;
            }
            return strMessage;
        }

        /// <summary>
        /// Read Enum Description Attribute
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string getDescription(System.Enum value)
        {
            // Looks up the enum member's field by its name, so the value must be a defined member.
            // For an undefined value such as (ErrorCodes)42, ToString gives "42", GetField returns
            // null, and the next call throws NullReferenceException.
            FieldInfo fi = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes =
               (DescriptionAttribute[])fi.GetCustomAttributes(
               typeof(DescriptionAttribute), false);
            // The attribute is read with inherit set to false. A member without a
            // DescriptionAttribute yields an empty string.
            if (attributes.Length > 0)
                return attributes[0].Description;
            else
                return string.Empty;
        }

        /// <summary>
        /// Public, so a caller can reuse an instance and reset every setting and the stored error
        /// message to the constructor's defaults.
        /// </summary>
        public void intitializeObject()
        {
            ErrorMsg = string.Empty;
            Compression = PDFToImageConverter.ImageCompressionType.TIFF_CCITT_G4;
            DebugLogPath = string.Empty;
            DebugMode = false;
            OutputType = PDFToImageConverter.ImageOutputType.TIFF;
            ImageSizeX = 0;
            ImageSizeY = 0;
            JPEGProgressive = true;
            Merge = true;
            PNGInterlaced = true;
            PreserveAnnotations = true;
            PreserveAspectRatio = true;
            Resolution = PDFToImageConverter.ImageResolution.DPI_300;
        }

        /// <summary>
        /// Conversion of PDF to Image.
        /// </summary>
        /// <param name="strSourcePath"></param>
        /// <param name="strDestinationPath"></param>
        /// <returns></returns>
        public int Convert(string strSourcePath, string strDestinationPath, string strPDFOpenPassword)
        {
            // Placeholder only, because each branch below assigns its own code.
            int intRetun = -1;
            DirectoryInfo objDestinationPath = null;
            // Cleared first so a message from an earlier failed call cannot be reported for this
            // one.
            ErrorMsg = string.Empty;
            try
            {
                // File.Exists returns false for a null, empty or missing path. All three cases
                // return INVALID_INPUTOUTPUT (2) before any component is created.
                if (File.Exists(strSourcePath))
                {
                    // The destination is a file path, and only its parent folder must exist. For
                    // "C:\out\doc.tif" the folder checked is "C:\out", while doc.tif itself need
                    // not exist yet. A null destination or a root path makes this step or the next
                    // throw, and the general handler then returns UNKNOWN_ERROR.
                    objDestinationPath = System.IO.Directory.GetParent(strDestinationPath);
                    if (objDestinationPath.Exists)
                    {
                        objDestinationPath = null;
                        //Create PDF-to-Image conversion component.
                        PDFtoImage objPDF2Image = new PDFtoImageClass();

                        //Set the properties of the component.
                        objPDF2Image.Compression = (short)Compression;
                        // A fresh component receives every setting on each call, so changing a
                        // property affects the next Convert. The password is passed per call and
                        // never stored on this object.
                        objPDF2Image.OutputType = (short)OutputType;
                        objPDF2Image.Resolution = (int)Resolution;
                        objPDF2Image.DebugLogPath = DebugLogPath;
                        objPDF2Image.DebugMode = DebugMode;
                        objPDF2Image.DestinationPath = strDestinationPath;
                        objPDF2Image.SourcePath = strSourcePath;
                        objPDF2Image.ImageSizeX = ImageSizeX;
                        objPDF2Image.ImageSizeY = ImageSizeY;
                        objPDF2Image.JPEGProgressive = JPEGProgressive;
                        objPDF2Image.Merge = Merge;
                        objPDF2Image.PDFOpenPassword = strPDFOpenPassword;
                        objPDF2Image.PNGInterlaced = PNGInterlaced;
                        objPDF2Image.PreserveAnnotations = PreserveAnnotations;
                        objPDF2Image.PreserveAspectRatio = PreserveAspectRatio;

                        // Convert PDF to image.
                        intRetun = objPDF2Image.Convert();
                        //Close PDF2ImageConverter
                        objPDF2Image = null;
                    }
                    else
                    {
                        // Reached when the source file exists but the destination folder does not.
                        // It returns the same code as a missing source, so the two cases cannot be
                        // told apart.
                        intRetun = (int)PDFToImageConverter.ErrorCodes.INVALID_INPUTOUTPUT;
                    }
                }
                else
                {
                    intRetun = (int)PDFToImageConverter.ErrorCodes.INVALID_INPUTOUTPUT;
                }
            }
            catch (COMException comEx)
            {
                // The HRESULT is returned as the code and ErrorMsg stays empty, so GetErrorDetail
                // gives no detail for this path.
                intRetun = comEx.ErrorCode;
            }
            catch (Exception ex)
            {
                // Only this path records ErrorMsg; each Convert clears it first.
                intRetun = (int)ErrorCodes.UNKNOWN_ERROR;
                // Exception.Message is kept so that GetErrorDetail(UNKNOWN_ERROR) can return it
                // later.
                ErrorMsg = ex.Message;
            }
            finally
            {
                if (objDestinationPath != null)
                {
                    objDestinationPath = null;
                }
            }
            // Every path, including both exception handlers, ends here with a code, so Convert
            // does not throw to its caller.
            return intRetun;
        }
    }
}
