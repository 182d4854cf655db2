using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace Envision
{
	/// <summary>
	/// The OCREnum class defines enumerations.
	/// </summary>
	[Guid("533c48d4-f8b4-11db-8314-0800200c9a66")]
	[ComVisible(false)]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class OCREnum
	{
		#region Constants

		/// <summary>
		/// Base HRESULT value.
		/// </summary>
		private const Int32 BASE_HRESULT = unchecked((int)0x80040000);

		#endregion Constants

		/// <summary>
		/// The finalizer body is empty, but declaring one still places every OCREnum instance on
		/// the finalization queue, so each instance lives through one more garbage collection
		/// before its memory is reclaimed.
		/// </summary>
		~OCREnum()
		{
		}

		/// <summary>
		/// Accuracy is numbered from 1, unlike most enums here, so default(Accuracy) and an
		/// uninitialised field both hold 0, which matches no member. ComVisible(true) exports this
		/// nested enum to COM even though the containing class is ComVisible(false). The fixed Guid
		/// and the explicit numbers are what COM clients bind to and pass as integers, so changing
		/// either breaks callers already built against them. The Description text is only the
		/// readable label and can change without affecting the stored value.
		/// </summary>
		[Guid("4e2f4924-f8b7-11db-8314-0800200c9a66")]
		[ComVisible(true)]

		public enum Accuracy
		{
			/// <summary>
			/// Balance Accuracy and Speed
			/// </summary>
			[Description("Balance Accuracy and Speed")]
			Balanced = 1,
			/// <summary>
			/// Maximize Accuracy
			/// </summary>
			[Description("Maximize Accuracy")]
			Accurate = 2,
			/// <summary>
			/// Maximize Speed
			/// </summary>
			[Description("Maximize Speed")]
			Fast = 3,
		}

		/// <summary>
		/// License - defines CPU control status of authorized Envision OCR installations
		/// </summary>
		[ComVisible(true)]
		[Guid("F3C1B4BC-A7A0-4ec9-8F6B-BE3775F9B428")]
		public enum CPURegistrationStatus
		{
			/// <summary>
			/// Evaluation access
			/// </summary>
			[Description("Evaluation")]
			Evaluation = 0,

			/// <summary>
			/// Single CPU access
			/// </summary>
			[Description("Single CPU")]
			SingleCPU = 1,

			/// <summary>
			/// Dual CPU access
			/// </summary>
			[Description("Dual CPU")]
			DualCPU = 2,

			/// <summary>
			/// Quad CPU access
			/// </summary>
			[Description("Quad CPU")]
			QuadCPU = 3,
		}

		/// <summary>
		/// Specifies whether the source image should be converted to bitonal for the recognition process.
		/// </summary>
		[Guid("06c8a2ee-f8b7-11db-8314-0800200c9a66")]
		[ComVisible(true)]
		public enum ConversionColor
		{
			/// <summary>
			/// Automatic detection if the document color should be converted to Monochrome, Greyscale or Color.
			/// </summary>
			[Description("Automatic")]
			Automatic = 0,

			/// <summary>
			/// Monochrome conversion forced.
			/// </summary>
			[Description("Monochrome")]
			Monochrome = 1,

			/// <summary>
			/// Color conversion forced.
			/// </summary>
			[Description("Color")]
			Color = 2,

			/// <summary>
			/// Designates if a grayscale conversion forced.
			/// </summary>
			[Description("Grayscale")]
			GrayScale = 3,
		}

		/// <summary>
		/// Identifies whether skew should be adjusted in the source image
		/// </summary>
		[ComVisible(true)]
		[Guid("42e50de2-f8b7-11db-8314-0800200c9a66")]

		public enum Deskew
		{
			/// <summary>
			/// Skew detection and correction will occur automatically.
			/// </summary>
			[Description("Yes")]
			Yes = 0,

			/// <summary>
			/// No skew detection and correction will be performed on the image.
			/// </summary>
			[Description("No")]
			No = 1,

			/// <summary>
			/// Deskew should only occur if skew is detected within the tolerance specified.
			/// </summary>
			[Description("User Defined")]
			UserDefined = 2,
		}

		/// <summary>
		/// Identifies whether despeckle should be performed on the source image.
		/// </summary>
		[ComVisible(true)]
		[Guid("3858bdc4-f8b7-11db-8314-0800200c9a66")]
		public enum Despeckle
		{
			/// <summary>
			/// Identifies if despeckle filter should be applied prior to OCR processing
			/// </summary>
			[Description("Yes")]
			Yes = 0,

			/// <summary>
			/// Identifies if despeckling should disabled.
			/// </summary>
			[Description("No")]
			No = 1,
		}

		/// <summary>
		/// License - defines the document type to process.
		/// </summary>
		[ComVisible(true)]
		[Guid("0d6ce4de-f8b5-11db-8314-0800200c9a66")]
		public enum DocumentType
		{
			/// <summary>
			/// License - identifies image only document type.
			/// </summary>
			[Description("Image Only")]
			ImageOnly = 0,

			/// <summary>
			/// License - identifiers all other document types.
			/// </summary>
			[Description("All")]
			All = 1,
		}

		/// <summary>
		/// License - defines Envision OCR module access.
		/// </summary>
		internal enum EnvisionPrivateKeys
		{
			/// <summary>
			/// License - Envision OCR Desktop Standard
			/// </summary>
			[Description("Envision OCR Desktop Standard")]
			enOCR_2DS = 0,

			/// <summary>
			/// License - Envision OCR Desktop Professional
			/// </summary>
			[Description("Envision OCR Desktop Professional")]
			enOCR_2DP = 1,

			/// <summary>
			/// License - Envision OCR Server Standard
			/// </summary>
			[Description("Envision OCR Server Standard")]
			enOCR_2SS = 2,

			/// <summary>
			/// License - Envision OCR Server Professional
			/// </summary>
			[Description("Envision OCR Server Professional")]
			enOCR_2SP = 3,

			/// <summary>
			/// License - Envision OCR Desktop Image Output Only
			/// </summary>
			[Description("Envision OCR Desktop Image Output Only")]
			enOCR_2DPI = 4,

			/// <summary>
			/// License - Envision OCR Server Image Output Only
			/// </summary>
			[Description("Envision OCR Server Image Output Only")]
			enOCR_2SPI = 5,

			/// <summary>
			/// License - Undefined
			/// </summary>
			[Description("Undefined")]
			Undefined = 6
		}

		/// <summary>
		/// Defines if the file should be moved to an error folder in
		/// the event the file contained zone failures.
		/// </summary>
		[ComVisible(true)]
		[Guid("18b436e4-f8b7-11db-8314-0800200c9a66")]
		public enum ErrorFileHandling
		{
			/// <summary>
			/// No task should be performed when zone failures or unhandled errors
			/// occur for the given source file.
			/// </summary>
			[Description("None")]
			None = 0,

			/// <summary>
			/// The source file should be deleted when zone failures or unhandled errors
			/// occur for the given source file.
			/// </summary>
			[Description("DeleteFile")]
			DeleteFile = 1,

			/// <summary>
			/// The source file and output should be moved to the error folder defined
			/// in the DocInPath configuration of the config file when zone failures or 
			/// unhandled errors occur for the given source file.
			/// </summary>
			[Description("MoveFileToErrorFolder")]
			MoveFileToErrorFolder = 2,

			/// <summary>
			/// The source file and output should be copied to the folder defined
			/// in C# file system instance when zone failures or unhandled errors
			/// occur for the given source file.
			/// </summary>
			[Description("MoveFileToOutputFolder")]
			MoveFileToOutputFolder = 3,
		}

		/// <summary>
		/// Defines image compression technique used.
		/// </summary>
		[ComVisible(true)]
		[Guid("06d4a13a-f8b6-11db-8314-0800200c9a66")]
		public enum ImageCompressionType: int
		{
			/// <summary>
			/// C# - Compression technique for TIFF_CCITT_G3.
			/// </summary>
			[Description("CCIT Group 3")]
			TIFF_CCITT_G3 = 0,
			
			/// <summary>
			/// C# - Compression technique for TIFF_CCITT_G4.
			/// </summary>
			[Description("CCIT Group 4")]
			TIFF_CCITT_G4 = 1,
			
			/// <summary>
			/// C# - Compression technique for TIFF_COLOR_PACKBITS.
			/// </summary>
			[Description("Color PackBit")]
			TIFF_COLOR_PACKBITS = 2,
			
			/// <summary>
			/// C# - Compression technique for TIFF_COLOR_LZW.
			/// </summary>
			[Description("Color LZW")]
			TIFF_COLOR_LZW = 3,
			
			/// <summary>
			/// C# - Compression technique for TIFF_COLOR_NONE
			/// </summary>
			[Description("Color Uncompressed")]
			TIFF_COLOR_NONE = 4,
			
			/// <summary>
			/// C# - Compression technique for JPEG_GRAYSCALE.
			/// </summary>
			[Description("Grayscale")]
			JPEG_GRAYSCALE = 5,
			
			/// <summary>
			/// C# - Compression technique for JPEG_COLOR
			/// </summary>
			[Description("Color")]
			JPEG_COLOR = 6,
			
			/// <summary>
			/// C# - Compression technique for PNG_GRAYSCALE.
			/// </summary>
			[Description("Grayscale")]
			PNG_GRAYSCALE = 7,
			
			/// <summary>
			/// C# - Compression technique for PNG_COLOR
			/// </summary>
			[Description("Color")]
			PNG_COLOR = 8,
		}

		/// <summary>
		/// Defines the image output type from a preprocessing only job.
		/// </summary>
		[ComVisible(true)]
		[Guid("75e491be-f8b6-11db-8314-0800200c9a66")]
		public enum ImageOutputType
		{
			/// <summary>
			/// TIFF format.
			/// </summary>
			[Description("TIFF")]
			TIFF = 0,

			/// <summary>
			/// PNG format.
			/// </summary>
			[Description("PNG")]
			PNG = 1,

			/// <summary>
			/// JPEG format.
			/// </summary>
			[Description("JPEG")]
			JPEG = 2,
		}

		/// <summary>
		/// C# - List of available image resolutions.
		/// </summary>
		[ComVisible(true)]
		[Guid("6742e958-f8b6-11db-8314-0800200c9a66")]
		public enum ImageResolution: int
		{
			/// <summary>
			/// C# - Resolution in DPI.
			/// </summary>
			[Description("75 dpi")]
			DPI_75 = 75,
			
			/// <summary>
			/// C# - Resolution in DPI.
			/// </summary>
			[Description("100 dpi")]
			DPI_100 = 100,
			
			/// <summary>
			/// C# - Resolution in DPI.
			/// </summary>
			[Description("150 dpi")]
			DPI_150 = 150,
			
			/// <summary>
			/// C# - Resolution in DPI.
			/// </summary>
			[Description("200 dpi")]
			DPI_200 = 200,
			
			/// <summary>
			/// C# - Resolution in DPI.
			/// </summary>
			[Description("300 dpi")]
			DPI_300 = 300,
			
			/// <summary>
			/// C# - Resolution in DPI.
			/// </summary>
			[Description("450 dpi")]
			DPI_450 = 450,
		}

		/// <summary>
		/// Identifies whether inversion should be evaluated and performed on the
		/// source image.
		/// </summary>
		[ComVisible(true)]
		[Guid("2b6af96a-f8b7-11db-8314-0800200c9a66")]
		public enum Invert
		{
			/// <summary>
			/// System should automatically process and normalize source document.
			/// </summary>
			[Description("Automatic")]
			Automatic = 0,

			/// <summary>
			/// Inversion should NOT be performed on the source document.
			/// </summary>
			[Description("No")]
			No = 1,

			/// <summary>
			/// Inversion SHOULD BE performed on the source document.
			/// </summary>
			[Description("Yes")]
			Yes = 2,
		}

		/// <summary>
		/// License - defines the list of legal users of this module.
		/// </summary>
		internal enum LegalUsers
		{
			/// <summary>
			/// Used by Pelnemex to ensure valid codes for Pelnemex provided
			/// utilities.
			/// </summary>
			[Description("00000000-0000-0000-0000-000000000000")]
			PelnemexSoftware = 0,
		}

		/// <summary>
		/// Identifies the output format of the log file.
		/// </summary>
		[ComVisible(true)]
		[Guid("6af45306-f8b7-11db-8314-0800200c9a66")]
		public enum LogFormat
		{
			/// <summary>
			/// Logging process should be performed using Text.
			/// </summary>
			[Description("TXT")]
			TXT = 0,

			/// <summary>
			/// Logging process should be performed using XML.
			/// </summary>
			[Description("XML")]
			XML = 1,

		}

		/// <summary>
		/// SDK Error - list of Envision OCR module C# errors.
		/// </summary>
		[Guid("5685798e-f8b6-11db-8314-0800200c9a66")]
		[ComVisible(true)]
		public enum OCRError
		{
			/// <summary>
			/// Operation Sucessful.
			/// </summary>
			[Description("Operation Sucessful")]
			SUCCESS = 0,
			
			/// <summary>
			/// General/unknown OCR error.
			/// </summary>
			[Description("General OCR error")]
			OCRERR_GENERAL_ERROR = unchecked((int)0x80050000),
			
			/// <summary>
			/// SS engine null - engine not initialized.
			/// </summary>
			[Description("Engine not initialized")]
			OCRERR_NULL_SS_ENGINE = unchecked((int)0x80050001),
			
			/// <summary>
			/// SS converter null - engine not initialized.
			/// </summary>
			[Description("Converter not initialized")]
			OCRERR_NULL_SS_CONVERTER = unchecked((int)0x80050002),
			
			/// <summary>
			/// SS document null - document not set.
			/// </summary>
			[Description("Document not initialized")]
			OCRERR_NULL_SS_DOCUMENT = unchecked((int)0x80050003),
			
			/// <summary>
			/// OCR settings null - settings not set.
			/// </summary>
			[Description("OCR settings are null")]
			OCRERR_NULL_OCR_SETTINGS = unchecked((int)0x80050004),
			
			/// <summary>
			/// Converter not supported by SS object.
			/// </summary>
			[Description("Converter not supported by Engine")]
			OCRERR_SS_CONVERTER_NOT_SUPPORTED = unchecked((int)0x80050005),
			
			/// <summary>
			/// Input documents collection is empty.
			/// </summary>
			[Description("No source documents defined")]
			OCRERR_DOCINPUTS_EMPTY = unchecked((int)0x80050006),
			
			/// <summary>
			/// Output documents collection is empty.
			/// </summary>
			[Description("No destination documents defined")]
			OCRERR_DOCOUTPUTS_EMPTY = unchecked((int)0x80050007),
			
			/// <summary>
			/// Output document folder not found.
			/// </summary>
			[Description("Destination folder not found")]
			OCRERR_DOCOUTPUT_FOLDER_NOT_FOUND = unchecked((int)0x80050008),
			
			///<summary>
			/// Input document folder not found.
			/// </summary>
			[Description("Source document not found")]
			OCRERR_DOCINPUT_NOT_FOUND = unchecked((int)0x80050009),
			
			/// <summary>
			/// Input document object null.
			/// </summary>
			[Description("Source document is null")]
			OCRERR_DOCINPUT_NULL = unchecked((int)0x8005000A),
			
			/// <summary>
			/// Output document object null.
			/// </summary>
			[Description("Destination document is null")]
			OCRERR_DOCOUTPUT_NULL = unchecked((int)0x8005000B),
			
			/// <summary>
			/// Document process disabled.
			/// </summary>
			[Description("Document Processing is disabled")]
			OCRERR_DOC_PROC_DISABLED = unchecked((int)0x8005000C),
			
			/// <summary>
			/// Image process disabled.
			/// </summary>
			[Description("Image Processing is disabled")]
			OCRERR_IMG_PROC_DISABLED = unchecked((int)0x8005000D),
			
			/// <summary>
			/// PDF process disabled.
			/// </summary>
			[Description("PDF Processing is disabled")]
			OCRERR_PDF_PROC_DISABLED = unchecked((int)0x8005000E),
			
			/// <summary>
			/// Null conversion matrix or empty.
			/// </summary>
			[Description("Conversion matrix is invalid")]
			OCRERR_INVALID_CONVERSION_MATRIX = unchecked((int)0x8005000F),
			
			/// <summary>
			/// Document object destination type is not ImageOnly.
			/// </summary>
			[Description("Document is not image only")]
			OCRERR_DOC_PROC_IMG_ONLY_SET = unchecked((int)0x80050010),
			
			/// <summary>
			/// PDF object destination type is not ImageOnly.
			/// </summary>
			[Description("PDF is not image only")]
			OCRERR_PDF_PROC_IMG_ONLY_SET = unchecked((int)0x80050011),
			
			/// <summary>
			/// Page count mismatch.
			/// </summary>
			[Description("Page count mismatch")]
			OCRERR_INVALID_PAGE_COUNT = unchecked((int)0x80050012),
			
			/// <summary>
			/// Conversion failed as no output was generated.
			/// </summary>
			[Description("Convert to output file failed")]
			OCRERR_CONVERSION_FAILED = unchecked((int)0x80050013),
			
			/// <summary>
			/// Invalid output type.
			/// </summary>
			[Description("Unsupported file type")]
			OCRERR_FILETYPE_NOT_SUPPORTED = unchecked((int)0x80050014),

			/// <summary>
			/// Null sub-setting object.
			/// </summary>
			[Description("Child object of Settings is null")]
			OCRERR_SETTINGS_CHILD_OBJECT_NULL = unchecked((int)0x80050015),

			/// <summary>
			/// Input files mismatch.
			/// </summary>
			[Description("Source documents caused a file type mismatch")]
			OCRERR_DOCINPUTS_FILETYPE_MISMATCH = unchecked((int)0x80050016),

			/// <summary>
			/// Udc file not found.
			/// </summary>
			[Description("User dictionary not found")]
			OCRERR_UD_NOT_FOUND = unchecked((int)0x80050017),

			/// <summary>
			/// Udc files contains no words.
			/// </summary>
			[Description("User dictionary does not contain words")]
			OCRERR_UD_NO_WORDS = unchecked((int)0x80050018),

			/// <summary>
			/// Failed to load user dictionary into engine.
			/// </summary>
			[Description("Could not load user dictionary")]
			OCRERR_UD_LOAD_FAILURE = unchecked((int)0x80050019),

			/// <summary>
			/// Missing license file.
			/// </summary>
			[Description("License file not found")]
			OCRERR_MISSING_LIC_FILE = unchecked((int)0x8005001A),

			/// <summary>
			/// Splitting process failed.
			/// </summary>
			[Description("Internal split process failed")]
			OCRERR_SPLIT_PROCESSING_FAILED = unchecked((int)0x8005001B),

			/// <summary>
			/// Certain file output types, do not support splitting output, eg TIF.
			/// </summary>
			[Description("Unable to split, output type not PDF")]
			OCRERR_SPLIT_FAIL_OUTPUT_NOT_PDF = unchecked((int)0x8005001C),

			/// <summary>
			/// Output file(s) is locked by an external process.
			/// </summary>
			[Description("Output document is locked by another process")]
			OCRERR_DOCOUTPUT_LOCKED = unchecked((int)0x8005001D),

			/// <summary>
			/// Document has failed to be seeded with image.
			/// </summary>
			[Description("Document load process failed")]
			OCRERR_IMAGE_LOAD_FAILED = unchecked((int)0x8005001E),

			/// <summary>
			/// Document recognition failed.
			/// </summary>
			[Description("Document recognition process failed")]
			OCRERR_DOC_RECOGNITION_FAILED = unchecked((int)0x8005001F),

			/// <summary>
			/// Document failed to be converted to the specified output type.
			/// </summary>
			[Description("Document conversion process failed")]
			OCRERR_DOC_CONVERSION_FAILED = unchecked((int)0x80050020),

			/// <summary>
			/// Document has at least one recognition error over the threshold.
			/// </summary>
			[Description("Recognition error over threshold")]
			OCRERR_OVER_REC_THRESHOLD = unchecked((int)0x80050021),

			/// <summary>
			/// The opi file is invalid. This may occur if there is a syntax error in the opi file.
			/// </summary>
			[Description("Invalid OPI file")]
			OCRERR_INVALID_OPI_FILE = unchecked((int)0x80050022),

			/// <summary>
			/// The opi zone file does not contain any zone info.
			/// </summary>
			[Description("No OPI zones found")]
			OCRERR_NO_OPI_ZONES_FOUND = unchecked((int)0x80050023),

			/// <summary>
			/// There is no OPI data.
			/// </summary>
			[Description("No OPI zones created")]
			OCRERR_NO_OPI_ZONES_CREATED = unchecked((int)0x80050024),

			/// <summary>
			/// Could not load OPI file.
			/// Either the file is not found, the file is invalid, or there is no zone data.
			/// </summary>
			[Description("OPI file not found")]
			OCRERR_OPI_FILE_NOT_FOUND = unchecked((int)0x80050025),

			/// <summary>
			/// Linearized detection failed.
			/// or cannot be removed.
			/// </summary>
			[Description("Unable to detect linearization")]
			OCRERR_DETECT_LINEARIZATION_FAILED = unchecked((int)0x80050026),

			/// <summary>
			/// Apply or remove linearization failed.
			/// or cannot be removed.
			/// </summary>
			[Description("Unable to apply or remove linearization")]
			OCRERR_PDF_LINEARIZATION_FAILED = unchecked((int)0x80050027),

			/// <summary>
			/// Envision OCR SWREG module not allowed to used.
			/// </summary>
			[Description("Unauthorized use of the Envision OCR module")]
			OCRERR_UNAUTHORIZED_USE = unchecked((int)0x80050028),

			/// <summary>
			/// Unknown document status.
			/// </summary>
			[Description("Unknown document status")]
			OCRERR_UNKNOWN_DOCUMENT_STATUS = unchecked((int)0x80050029),

			/// <summary>
			/// The image output type and compression do not fit together.
			/// </summary>
			[Description("Invalid image output settings")]
			OCRERR_INVALID_IMAGE_OUTPUT_SETTINGS = unchecked((int)0x8005002A),

			/// <summary>
			/// The input file or the output folder is missing, or they could not be paired.
			/// </summary>
			[Description("Invalid input or output files")]
			OCRERR_INVALID_INPUT_OUTPUT_FILES = unchecked((int)0x8005002B),

			/// <summary>
			/// The input file is not of the type the operation needs.
			/// </summary>
			[Description("Invalid input file type")]
			OCRERR_INVALID_INPUT_FILE_TYPE = unchecked((int)0x8005002C),
		}

		/// <summary>
		/// Identifies the document output type used for recognition/conversion.
		/// </summary>
		[ComVisible(true)]
		[Guid("56759158-f8b7-11db-8314-0800200c9a66")]
		public enum OutputType
		{
			/// <summary>
			/// Output format is embedded PDF with image on text.
			/// </summary>
			[Description("Converters.Text.PDFImageOnText")]
			PDF = 0,

			/// <summary>
			/// Output format is embedded PDF with embedded text on image.
			/// </summary>
			[Description("Converters.Text.PDFImageSubst")]
			PDFImageSubstitutue = 1,

			/// <summary>
			/// Output format is embedded PDF.
			/// </summary>
			[Description("Converters.Text.PDF")]
			PDFOnly = 2,

			/// <summary>
			/// Output format is embedded PDF.
			/// </summary>
			[Description("Converters.Text.PDFEdited")]
			PDFEdited = 3,

			/// <summary>
			/// Output format is RTF printer friendly.
			/// </summary>
			[Description("Converters.Text.RTF6")]
			RTF95 = 4,

			/// <summary>
			/// Output format is RTF printer friendly.
			/// </summary>
			[Description("Converters.Text.RTF97")]
			RTF97 = 5,

			/// <summary>
			/// Output format is RTF printer friendly.
			/// </summary>
			[Description("Converters.Text.RTF2000")]
			RTF2000 = 6,

			/// <summary>
			/// Output format is RTF printer friendly. Used for Word 2000 only.
			/// </summary>
			[Description("Converters.Text.RTF2000SWord")]
			RTF2000SWord = 7,

			/// <summary>
			/// Output format is native Microsoft Word.
			/// </summary>
			[Description("Converters.Text.Word97")]
			Word97 = 8,

			/// <summary>
			/// Output format is native Microsoft Word XP.
			/// </summary>
			[Description("Converters.Text.Word2000")]
			Word2000XP = 9,

			/// <summary>
			/// Output format is native Microsoft Word 2003.
			/// </summary>
			[Description("Converters.Text.WordML")]
			WordML2003 = 10,

			/// <summary>
			/// Output format is native WordPerfect 8 XP.
			/// </summary>
			[Description("Converters.Text.WordPerfect8")]
			WordPerfect8 = 11,

			/// <summary>
			/// Output format is native WordPerfect 10 X3.
			/// </summary>
			[Description("Converters.Text.WordPerfect10")]
			WordPerfect10 = 12,

			/// <summary>
			/// Output format is native Txt.
			/// </summary>
			[Description("Converters.Text.Text")]
			TXT = 13,

			/// <summary>
			/// Output format is native UTF-8.
			/// </summary>
			[Description("Converters.Text.UText")]
			UTXT = 14,

			/// <summary>
			/// Output format is native Microsoft Powerpoint 97.
			/// </summary>
			[Description("Converters.Text.PowerPoint97")]
			MSPowerPoint97 = 15,

			/// <summary>
			/// Output format is native Microsoft Publisher 98.
			/// </summary>
			[Description("Converters.Text.Publisher98")]
			MSPublisher98 = 16,

			/// <summary>
			/// Output format is native HTML 3.
			/// </summary>
			[Description("Converters.Text.Html32")]
			HTML3 = 17,

			/// <summary>
			/// Output format is native HTML 4.
			/// </summary>
			[Description("Converters.Text.Html40")]
			HTML4 = 18,

			/// <summary>
			/// Output format is TIFF image.
			/// </summary>
			[Description("TIFF")]
			TIFF = 19,

			/// <summary>
			/// Output format is PNG image.
			/// </summary>
			[Description("PNG")]
			PNG = 20,

			/// <summary>
			/// Output format is JPEG image.
			/// </summary>
			[Description("JPEG")]
			JPEG = 21,
		}

		/// <summary>
		/// C# - Page count evaluation.
		/// </summary>
		[ComVisible(true)]
		[Guid("60628022-A310-4c87-AF30-21F04E7A7B5A")]
		public enum PageCountState
		{
			/// <summary>
			/// C# - The input and output files have consistent page counts.
			/// </summary>
			[Description("Consistent page counts")]
			Same = 0,

			/// <summary>
			/// C# - The input and output files have inconsistent page counts.
			/// </summary>
			[Description("Inconsistent page counts")]
			Different = 1,
			/// <summary>
			/// C# - The input and output files are in an unknown state.
			/// </summary>
			[Description("Unknown page count status")]
			Unknown = 2,
		}

		/// <summary>
		/// Defines PDF compatibility level when PDF output type is used.
		/// </summary>
		[ComVisible(true)]
		[Guid("63ed3e68-f8b6-11db-8314-0800200c9a66")]
		public enum PdfCompatibility
		{
			/// <summary>
			/// PDF Compatibility using 1.0 specifications.
			/// </summary>
			[Description("PDF Version 1.0")]
			PDF10 = 1,

			/// <summary>
			/// PDF Compatibility using 1.1 specifications.
			/// </summary>
			[Description("PDF Version 1.1")]
			PDF11 = 2,

			/// <summary>
			/// PDF Compatibility using 1.2 specifications.
			/// </summary>
			[Description("PDF Version 1.2")]
			PDF12 = 3,

			/// <summary>
			/// PDF Compatibility using 1.3 specifications.
			/// </summary>
			[Description("PDF Version 1.3")]
			PDF13 = 4,

			/// <summary>
			/// PDF Compatibility using 1.4 specifications.
			/// </summary>
			[Description("PDF Version 1.4")]
			PDF14 = 5,

			/// <summary>
			/// PDF Compatibility using 1.5 specifications.
			/// </summary>
			[Description("PDF Version 1.5")]
			PDF15 = 6,

			/// <summary>
			/// PDF/A-1b Compatibility.
			/// </summary>
			[Description("PDF/A-1b")]
			PDFA = 7,
		}

		/// <summary>
		/// Defines PDF compression scheme to use for generated PDF output files.
		/// </summary>
		[Guid("6FDC795A-1E96-4465-8F50-028A8762F9B7")]
		[ComVisible(true)]
		public enum PdfCompression
		{
			/// <summary>
			/// No compression technique should be used.
			/// </summary>
			[Description("No compression")]
			None = 0,

			/// <summary>
			/// Compression technique Flate should be used.
			/// </summary>
			[Description("Flate compression")]
			Flate = 1,

			/// <summary>
			/// Compression technique Lossless should be used.
			/// </summary>
			[Description("Lossless compression")]
			Lossless = 2,
		}

		/// <summary>
		/// Defines PDF Encryption method to use when writing PDF output document.
		/// </summary>
		[ComVisible(true)]
		[Guid("736DA564-D615-4004-976B-C9B647E46E07")]
		public enum PdfEncryptionMode
		{
			/// <summary>
			/// No PDF encryption should be performed.
			/// </summary>
			[Description("No encryption")]
			None = 0,

			/// <summary>
			/// PDF encryption technique 40 bit method should be used.
			/// </summary>
			[Description("40 bit encryption")]
			RC4_40Bit = 1,

			/// <summary>
			/// PDF encryption technique 128 bit method should be used.
			/// </summary>
			[Description("128 bit encryption")]
			RC4_128Bit = 2,
		}

		/// <summary>
		/// Defines PDF resampling option to use when creating an output PDF option.
		/// </summary>
		[Guid("E78A1BD5-C005-4b2d-A88D-A5885903F785")]
		[ComVisible(true)]
		public enum PdfQuality
		{
			/// <summary>
			/// PDF generation should optimize for higher image quality. This results
			/// in a a larger PDF file size.
			/// </summary>
			[Description("High Quality, Large File Size")]
			OptimizeQuality = 0,
			///<summary>
			/// PDF generation should optimize for small PDF file size. This results in
			/// a lower image quality.
			/// </summary>
			[Description("Low Quality, Small File Size")]
			OptimizeSize = 1,

			/// <summary>
			/// System will select correct method.
			/// </summary>
			[Description("Automatic")]
			Automatic = 2,
		}

		/// <summary>
		/// Defines process log file retention technique for the service.
		/// </summary>
		[ComVisible(true)]
		[Guid("5dd5003a-f8b7-11db-8314-0800200c9a66")]

		public enum ProcessLogRetentionMode
		{
			/// <summary>
			/// Time/duration a log file should be kept
			/// </summary>
			[Description("Retention Period")]
			RetentionPeriod = 0,

			/// <summary>
			/// The maximum size a log file should reach before a new log file will be generated.
			/// </summary>
			[Description("Max File Size")]
			MaxFileSize = 1,
		}

		/// <summary>
		/// Defines the file type for queued file processing notes.
		/// </summary>
		[ComVisible(false)]
		[Guid("34EBB469-75B2-4608-9245-E3D3BAE6A840")]
		public enum ProcessingFileType: short
		{
			/// <summary>
			/// The type of input file is an image.
			/// </summary>
			[Description("Image")]
			IMAGE = 0,
			/// <summary>
			/// The type of input file is a PDF.
			/// </summary>
			[Description("PDF")]
			PDF = 1,
			/// <summary>
			/// The type of input file is a MS-Word formated document.
			/// </summary>
			[Description("Document")]
			DOCUMENT = 2,
			/// <summary>
			/// The type of input file is Unknown.
			/// </summary>
			[Description("Unknown")]
			UNKNOWN = 3,
		}

		/// <summary>
		/// Identifies the language used during the recognition process.
		/// </summary>
		[ComVisible(true)]
		[Guid("74c670fa-f8b7-11db-8314-0800200c9a66")]

		public enum RecognitionLanguage
		{
			/// <summary>
			/// RecognitionLanguage English - ISO 8859-1 Latin 1 Western Europe.
			/// </summary>
			[Description("English")]
			English = 0,
			/// <summary>
			/// RecognitionLanguage German.
			/// </summary>
			[Description("German")]
			German = 1,
			/// <summary>
			/// RecognitionLanguage French.
			/// </summary>
			[Description("French")]
			French = 2,
			/// <summary>
			/// RecognitionLanguage Dutch.
			/// </summary>
			[Description("Dutch")]
			Dutch = 3,
			/// <summary>
			/// RecognitionLanguage Norwegian.
			/// </summary>
			[Description("Norwegian")]
			Norwegian = 4,
			/// <summary>
			/// RecognitionLanguage Swedish.
			/// </summary>
			[Description("Swedish")]
			Swedish = 5,
			/// <summary>
			/// RecognitionLanguage Finnish.
			/// </summary>
			[Description("Finnish")]
			Finnish = 6,
			/// <summary>
			/// RecognitionLanguage Danish.
			/// </summary>
			[Description("Danish")]
			Danish = 7,
			/// <summary>
			/// RecognitionLanguage Icelandic.
			/// </summary>
			[Description("Icelandic")]
			Icelandic = 8,
			/// <summary>
			/// RecognitionLanguage Portuguese.
			/// </summary>
			[Description("Portuguese")]
			Portuguese = 9,
			/// <summary>
			/// RecognitionLanguage Spanish.
			/// </summary>
			[Description("Spanish")]
			Spanish = 10,
			/// <summary>
			/// RecognitionLanguage Catalan.
			/// </summary>
			[Description("Catalan")]
			Catalan = 11,
			/// <summary>
			/// RecognitionLanguage Italian.
			/// </summary>
			[Description("Italian")]
			Italian = 12,
			/// <summary>
			/// RecognitionLanguage Maltese.
			/// </summary>
			[Description("Maltese")]
			Maltese = 13,
			/// <summary>
			/// RecognitionLanguage Greek.
			/// </summary>
			[Description("Greek")]
			Greek = 14,
			/// <summary>
			/// RecognitionLanguage Polish.
			/// </summary>
			[Description("Polish")]
			Polish = 15,
			/// <summary>
			/// RecognitionLanguage Czech.
			/// </summary>
			[Description("Czech")]
			Czech = 16,
			/// <summary>
			/// RecognitionLanguage Slovakian.
			/// </summary>
			[Description("Slovakian")]
			Slovakian = 17,
			/// <summary>
			/// RecognitionLanguage Hungarian.
			/// </summary>
			[Description("Hungarian")]
			Hungarian = 18,
			/// <summary>
			/// RecognitionLanguage Slovenian.
			/// </summary>
			[Description("Slovenian")]
			Slovenian = 19,
			/// <summary>
			/// RecognitionLanguage Croation.
			/// </summary>
			[Description("Croation")]
			Croation = 20,
			/// <summary>
			/// RecognitionLanguage Romanian.
			/// </summary>
			[Description("Romanian")]
			Romanian = 21,
			/// <summary>
			/// RecognitionLanguage Albanian.
			/// </summary>
			[Description("Albanian")]
			Albanian = 22,
			/// <summary>
			/// RecognitionLanguage Turkish - ISO 8859-9 Latin 5 (Subset).
			/// </summary>
			[Description("Turkish")]
			Turkish = 23,
			/// <summary>
			/// RecognitionLanguage Estonian.
			/// </summary>
			[Description("Estonian")]
			Estonian = 24,
			/// <summary>
			/// RecognitionLanguage Latvian.
			/// </summary>
			[Description("Latvian")]
			Latvian = 25,
			/// <summary>
			/// RecognitionLanguage Lithuanian.
			/// </summary>
			[Description("Lithuanian")]
			Lithuanian = 26,
			/// <summary>
			/// RecognitionLanguage Esperanto.
			/// </summary>
			[Description("Esperanto")]
			Esperanto = 27,
			/// <summary>
			/// RecognitionLanguage Serbian Cyrillic.
			/// </summary>
			[Description("Serbian (Cyrillic)")]
			SerbianCyrillic = 28,
			/// <summary>
			/// RecognitionLanguage Macedonian.
			/// </summary>
			[Description("Macedonian")]
			Macedonian = 29,
			/// <summary>
			/// RecognitionLanguage Rumanian Moldova.
			/// </summary>
			[Description("Moldavian")]
			Moldavian = 30,
			/// <summary>
			/// RecognitionLanguage Bulgarian - ISO 8859-5 Cyrillic.
			/// </summary>
			[Description("Bulgarian")]
			Bulgarian = 31,
			/// <summary>
			/// RecognitionLanguage Belarusian.
			/// </summary>
			[Description("Byelorussian")]
			Byelorussian = 32,
			/// <summary>
			/// RecognitionLanguage Ukrainian.
			/// </summary>
			[Description("Ukrainian")]
			Ukrainian = 33,
			/// <summary>
			/// RecognitionLanguage Russian.
			/// </summary>
			[Description("Russian")]
			Russian = 34,
			/// <summary>
			/// RecognitionLanguage Africaans.
			/// </summary>
			[Description("Afrikaans")]
			Afrikaans = 35,
			/// <summary>
			/// RecognitionLanguage Aymara.
			/// </summary>
			[Description("Aymara")]
			Aymara = 36,
			/// <summary>
			/// RecognitionLanguage Basque.
			/// </summary>
			[Description("Basque")]
			Basque = 37,
			/// <summary>
			/// RecognitionLanguage Bemba.
			/// </summary>
			[Description("Bemba")]
			Bemba = 38,
			/// <summary>
			/// RecognitionLanguage Blackfoot.
			/// </summary>
			[Description("Blackfoot")]
			Blackfoot = 39,
			/// <summary>
			/// RecognitionLanguage Breton.
			/// </summary>
			[Description("Breton")]
			Breton = 40,
			/// <summary>
			/// RecognitionLanguage Brazilian.
			/// </summary>
			[Description("Brazilian")]
			Brazilian = 41,
			/// <summary>
			/// RecognitionLanguage Bugotu.
			/// </summary>
			[Description("Bugotu")]
			Bugotu = 42,
			/// <summary>
			/// RecognitionLanguage Chamorro.
			/// </summary>
			[Description("Chamorro")]
			Chamorro = 43,
			/// <summary>
			/// RecognitionLanguage Chechen.
			/// </summary>
			[Description("Chechen")]
			Chechen = 44,
			/// <summary>
			/// RecognitionLanguage Chuana.
			/// </summary>
			[Description("Chuana")]
			Chuana = 45,
			/// <summary>
			/// RecognitionLanguage Corsican.
			/// </summary>
			[Description("Corsican")]
			Corsican = 46,
			/// <summary>
			/// RecognitionLanguage Crow.
			/// </summary>
			[Description("Crow")]
			Crow = 47,
			/// <summary>
			/// RecognitionLanguage Eskimo.
			/// </summary>
			[Description("Eskimo")]
			Eskimo = 48,
			/// <summary>
			/// RecognitionLanguage Faroese.
			/// </summary>
			[Description("Faroese")]
			Faroese = 49,
			/// <summary>
			/// RecognitionLanguage Fijian.
			/// </summary>
			[Description("Fijian")]
			Fijian = 50,
			/// <summary>
			/// RecognitionLanguage Frisian.
			/// </summary>
			[Description("Frisian")]
			Frisian = 51,
			/// <summary>
			/// RecognitionLanguage Friulian.
			/// </summary>
			[Description("Friulian")]
			Friulian = 52,
			/// <summary>
			/// RecognitionLanguage GaelicIrish.
			/// </summary>
			[Description("GaelicIrish")]
			GaelicIrish = 53,
			/// <summary>
			/// RecognitionLanguage GaelicScottish.
			/// </summary>
			[Description("GaelicScottish")]
			GaelicScottish = 54,
			/// <summary>
			/// RecognitionLanguage Ganda.
			/// </summary>
			[Description("Ganda")]
			Ganda = 55,
			/// <summary>
			/// RecognitionLanguage Guarani.
			/// </summary>
			[Description("Guarani")]
			Guarani = 56,
			/// <summary>
			/// RecognitionLanguage Hani.
			/// </summary>
			[Description("Hani")]
			Hani = 57,
			/// <summary>
			/// RecognitionLanguage Hawaiian.
			/// </summary>
			[Description("Hawaiian")]
			Hawaiian = 58,
			/// <summary>
			/// RecognitionLanguage Ido.
			/// </summary>
			[Description("Ido")]
			Ido = 59,
			/// <summary>
			/// RecognitionLanguage Indonesian.
			/// </summary>
			[Description("Indonesian")]
			Indonesian = 60,
			/// <summary>
			/// RecognitionLanguage Interlingua.
			/// </summary>
			[Description("Interlingua")]
			Interlingua = 61,
			/// <summary>
			/// RecognitionLanguage Kabardian.
			/// </summary>
			[Description("Kabardian")]
			Kabardian = 62,
			/// <summary>
			/// RecognitionLanguage Kashubian.
			/// </summary>
			[Description("Kashubian")]
			Kashubian = 63,
			/// <summary>
			/// RecognitionLanguage Kawa.
			/// </summary>
			[Description("Kawa")]
			Kawa = 64,
			/// <summary>
			/// RecognitionLanguage Kikuyu.
			/// </summary>
			[Description("Kikuyu")]
			Kikuyu = 65,
			/// <summary>
			/// RecognitionLanguage Kongo.
			/// </summary>
			[Description("Kongo")]
			Kongo = 66,
			/// <summary>
			/// RecognitionLanguage Kpelle.
			/// </summary>
			[Description("Kpelle")]
			Kpelle = 67,
			/// <summary>
			/// RecognitionLanguage Kurdish.
			/// </summary>
			[Description("Kurdish")]
			Kurdish = 68,
			/// <summary>
			/// RecognitionLanguage Sami.
			/// </summary>
			[Description("Sami")]
			Sami = 69,
			/// <summary>
			/// RecognitionLanguage Latin.
			/// </summary>
			[Description("Latin")]
			Latin = 70,
			/// <summary>
			/// RecognitionLanguage Luba.
			/// </summary>
			[Description("Luba")]
			Luba = 71,
			/// <summary>
			/// RecognitionLanguage Luxembourgian.
			/// </summary>
			[Description("Luxembourgian")]
			Luxembourgian = 72,
			/// <summary>
			/// RecognitionLanguage Malagasy.
			/// </summary>
			[Description("Malagasy")]
			Malagasy = 73,
			/// <summary>
			/// RecognitionLanguage Malay.
			/// </summary>
			[Description("Malay")]
			Malay = 74,
			/// <summary>
			/// RecognitionLanguage Malinke.
			/// </summary>
			[Description("Malinke")]
			Malinke = 75,
			/// <summary>
			/// RecognitionLanguage Maori.
			/// </summary>
			[Description("Maori")]
			Maori = 76,
			/// <summary>
			/// RecognitionLanguage Mayan.
			/// </summary>
			[Description("Mayan")]
			Mayan = 77,
			/// <summary>
			/// RecognitionLanguage Miao.
			/// </summary>
			[Description("Miao")]
			Miao = 78,
			/// <summary>
			/// RecognitionLanguage Minankabaw.
			/// </summary>
			[Description("Minankabaw")]
			Minankabaw = 79,
			/// <summary>
			/// RecognitionLanguage Mohawk.
			/// </summary>
			[Description("Mohawk")]
			Mohawk = 80,
			/// <summary>
			/// RecognitionLanguage Nahuatl.
			/// </summary>
			[Description("Nahuatl")]
			Nahuatl = 81,
			/// <summary>
			/// RecognitionLanguage Nyanja.
			/// </summary>
			[Description("Nyanja")]
			Nyanja = 82,
			/// <summary>
			/// RecognitionLanguage Occidental.
			/// </summary>
			[Description("Occidental")]
			Occidental = 83,
			/// <summary>
			/// RecognitionLanguage Ojibway.
			/// </summary>
			[Description("Ojibway")]
			Ojibway = 84,
			/// <summary>
			/// RecognitionLanguage Papiamento.
			/// </summary>
			[Description("Papiamento")]
			Papiamento = 85,
			/// <summary>
			/// RecognitionLanguage PidginEnglish.
			/// </summary>
			[Description("Pidgin English")]
			PidginEnglish = 86,
			/// <summary>
			/// RecognitionLanguage Provencal.
			/// </summary>
			[Description("Provencal")]
			Provencal = 87,
			/// <summary>
			/// RecognitionLanguage Quechua.
			/// </summary>
			[Description("Quechua")]
			Quechua = 88,
			/// <summary>
			/// RecognitionLanguage Rhaetic.
			/// </summary>
			[Description("Rhaetic")]
			Rhaetic = 89,
			/// <summary>
			/// RecognitionLanguage Romany.
			/// </summary>
			[Description("Romany")]
			Romany = 90,
			/// <summary>
			/// RecognitionLanguage Ruanda.
			/// </summary>
			[Description("Ruanda")]
			Ruanda = 91,
			/// <summary>
			/// RecognitionLanguage Rundi.
			/// </summary>
			[Description("Rundi")]
			Rundi = 92,
			/// <summary>
			/// RecognitionLanguage Samoan.
			/// </summary>
			[Description("Samoan")]
			Samoan = 93,
			/// <summary>
			/// RecognitionLanguage Sardinian.
			/// </summary>
			[Description("Sardinian")]
			Sardinian = 94,
			/// <summary>
			/// RecognitionLanguage Shona.
			/// </summary>
			[Description("Shona")]
			Shona = 95,
			/// <summary>
			/// RecognitionLanguage Sioux.
			/// </summary>
			[Description("Sioux")]
			Sioux = 96,
			/// <summary>
			/// RecognitionLanguage Somali.
			/// </summary>
			[Description("Somali")]
			Somali = 97,
			/// <summary>
			/// RecognitionLanguage Sotho.
			/// </summary>
			[Description("Sotho")]
			Sotho = 98,
			/// <summary>
			/// RecognitionLanguage Sundanese.
			/// </summary>
			[Description("Sundanese")]
			Sundanese = 99,
			/// <summary>
			/// RecognitionLanguage Swahili.
			/// </summary>
			[Description("Swahili")]
			Swahili = 100,
			/// <summary>
			/// RecognitionLanguage Swazi.
			/// </summary>
			[Description("Swazi")]
			Swazi = 101,
			/// <summary>
			/// RecognitionLanguage Tagalog.
			/// </summary>
			[Description("Tagalog")]
			Tagalog = 102,
			/// <summary>
			/// RecognitionLanguage Tahitian.
			/// </summary>
			[Description("Tahitian")]
			Tahitian = 103,
			/// <summary>
			/// RecognitionLanguage Tinpo.
			/// </summary>
			[Description("Tinpo")]
			Tinpo = 104,
			/// <summary>
			/// RecognitionLanguage Tongan.
			/// </summary>
			[Description("Tongan")]
			Tongan = 105,
			/// <summary>
			/// RecognitionLanguage Tun.
			/// </summary>
			[Description("Tun")]
			Tun = 106,
			/// <summary>
			/// RecognitionLanguage Visayan.
			/// </summary>
			[Description("Visayan")]
			Visayan = 107,
			/// <summary>
			/// RecognitionLanguage Welsh.
			/// </summary>
			[Description("Welsh")]
			Welsh = 108,
			/// <summary>
			/// RecognitionLanguage Sorbian.
			/// </summary>
			[Description("Sorbian")]
			Sorbian = 109,
			/// <summary>
			/// RecognitionLanguage Wolof.
			/// </summary>
			[Description("Wolof")]
			Wolof = 110,
			/// <summary>
			/// RecognitionLanguage Xhosa.
			/// </summary>
			[Description("Xhosa")]
			Xhosa = 111,
			/// <summary>
			/// RecognitionLanguage Zapotec.
			/// </summary>
			[Description("Zapotec")]
			Zapotec = 112,
			/// <summary>
			/// RecognitionLanguage Zulu.
			/// </summary>
			[Description("Zulu")]
			Zulu = 113,
			/// <summary>
			/// RecognitionLanguage Serbian Latin.
			/// </summary>
			[Description("Serbian (Latin)")]
			SerbianLatin = 114,
			/// <summary>
			/// RecognitionLanguage Galician.
			/// </summary>
			[Description("Galician")]
			Galician = 115,
			/// <summary>
			/// RecognitionLanguage Lule.
			/// </summary>
			[Description("Lule Sami")]
			SamiLule = 116,
			/// <summary>
			/// RecognitionLanguage Norther.
			/// </summary>
			[Description("Northern Sami")]
			SamiNorthern = 117,
			/// <summary>
			/// RecognitionLanguage Southern.
			/// </summary>
			[Description("Southern Sami")]
			SamiSouthern = 118,
		}

		/// <summary>
		/// Identifies the recognition module used for OCR.
		/// </summary>
		[ComVisible(true)]
		[Guid("22c6eb0a-f8b6-11db-8314-0800200c9a66")]

		public enum RecognitionModule
		{
			/// <summary>
			/// Selects the best available Recognition Engine automatically.
			/// </summary>
			[Description("AUTO")]
			RM_AUTO = 0,
			/// <summary>
			/// The main engine is an advanced order recognizer specialized in dealing with moderately or slightly skewed baseline.
			/// </summary>
			[Description("OMNIFONT_MTX")]
			RM_OMNIFONT_MTX = 1,
			/// <summary>
			/// The main engine is an advanced segmentation recognizer specialized in dealing with moderately or slightly skewed baseline.
			/// </summary>
			[Description("OMNIFONT_MOR")]
			RM_OMNIFONT_MOR = 2,
			/// <summary>
			/// The dotmatrix engine  is designed to recognize draft dot-matrix print where characters are formed from a variable number of dots (between seven and eleven) located in a single column.
			/// </summary>
			[Description("DOT")]
			RM_DOT = 3,
			/// <summary>
			/// The barcode engine specialised in recognition of ZIP Code barcode label.
			/// </summary>
			[Description("BAR")]
			RM_BAR = 4,
			/// <summary>
			/// The OMR engine specialises in recognising Optical Mark Recognition zones created by reading boxes on a form and returning the state of the box 
			/// (filled in or blank)
			/// </summary>
			[Description("OMR")]
			RM_OMR = 5,
			/// <summary>
			/// The handprint engine can recognize French, English and German handwritten characters.
			/// </summary>
			[Description("HNR")]
			RM_HNR = 6,
			/// <summary>
			/// The Engine specialises in recognising regular expresions and returning just the occurances within the text, if found.
			/// </summary>
			[Description("RER")]
			RM_RER = 7,
			/// <summary>
			/// The BRA reocognition engine specialises in recognising braille.
			/// </summary>
			[Description("BRA")]
			RM_BRA = 8,
			/// <summary>
			/// The Engine specialises in matching regular expresions and returning just the occurances within the text, if found.
			/// </summary>
			[Description("MAT")]
			RM_MAT = 9,
			/// <summary>
			/// The recognition Engine specialises in recognising generic barcodes.
			/// </summary>
			[Description("BAR_AMPLIB")]
			RM_BAR_AMPLIB = 10,
			/// <summary>
			/// The recognition Engine specialises in Omnifont  PLUS (2 Way) OCR.
			/// </summary>
			[Description("OMNIFONT_PLUS2W")]
			RM_OMNIFONT_PLUS2W = 11,
			/// <summary>
			/// The recognition Engine specialises in merged systems.
			/// </summary>
			[Description("OMNIFONT_FRX")]
			RM_OMNIFONT_FRX = 12,
			/// <summary>
			/// The recognition Engine specialises in Omnifont  PLUS (3 Way) OCR.
			/// </summary>
			[Description("OMNIFONT_PLUS3W")]
			RM_OMNIFONT_PLUS3W = 13,
			/// <summary>
			/// The recognition Engine specialises in asian languages.
			/// </summary>
			[Description("ASIAN")]
			RM_ASIAN = 14,
			/// <summary>
			/// Unknown is used for balanced rendering of all text.
			/// </summary>
			[Description("UNKNOWN")]
			RM_UNKNOWN = 15,
		}

		/// <summary>
		/// Identifies the recognition module health status.
		/// </summary>
		[ComVisible(true)]
		[Guid("5EEC7FAA-6F7B-443f-97BE-B341B3A15BD0")]
		public enum RecognitionModuleStatus
		{
			/// <summary>
			/// Recognition module is available and functional.
			/// </summary>
			[Description("Recognition module available")]
			Available = 0,
			
			/// <summary>
			/// Recognition module failed to initialize & be available.
			/// </summary>
			[Description("Unable to initialize module")]
			InitError = 1,
			
			/// <summary>
			/// Recognition module not available and should not be evaluated.
			/// </summary>
			[Description("Recognition module not available")]
			Missing = 2,
		}

		/// <summary>
		/// Defines the source file recognizable formats.
		/// </summary>
		[Guid("BEE05836-8E8A-4523-8525-72EAC0729CFA")]
		[ComVisible(false)]
		public enum RecognizableFileTypes
		{
			/// <summary>
			/// Detected file type is PDF.
			/// </summary>
			[Description("PDF")]
			PDF = 0,

			/// <summary>
			/// Detected file type is TIFF-LE.
			/// </summary>
			[Description("TIFF-LE")]
			TIFF_LE = 1,

			/// <summary>
			/// Detected file type is TIFF-BE.
			/// </summary>
			[Description("TIFF-BE")]
			TIFF_BE = 2,

			/// <summary>
			/// Detected file type is GIF.
			/// </summary>
			[Description("GIF")]
			GIF = 3,

			/// <summary>
			/// Detected file type is JPEG.
			/// </summary>
			[Description("JPEG")]
			JPEG = 4,

			/// <summary>
			/// Detected file type is PNG.
			/// </summary>
			[Description("PNG")]
			PNG = 5,

			/// <summary>
			/// Detected file type is BMP.
			/// </summary>
			[Description("BMP")]
			BMP = 6,

			/// <summary>
			/// Detected file type is PCX.
			/// </summary>
			[Description("PCX")]
			PCX = 7,

			/// <summary>
			/// Detected file type is DCX.
			/// </summary>
			[Description("DCX")]
			DCX = 8,

			/// <summary>
			/// Detected file type is JP2.
			/// </summary>
			[Description("JP2")]
			JP2 = 9,

			/// <summary>
			/// Detected file type is Max.
			/// </summary>
			[Description("MAX")]
			MAX = 10,

			/// <summary>
			/// Detected file type is Unicode.
			/// </summary>
			[Description("UNICODE")]
			UNICODE = 11,

			/// <summary>
			/// Detected file type is UTF-8.
			/// </summary>
			[Description("UTF-8")]
			UTF8 = 12,

			/// <summary>
			/// Detected file type is UTF-7.
			/// </summary>
			[Description("UTF-7")]
			UTF7 = 13,

			/// <summary>
			/// Detected file type is Unknown.
			/// </summary>
			[Description("UNKNOWN")]
			UNKNOWN = 14
		}

		/// <summary>
		/// Identifies whether the source image should be rotated within the recognition process.
		/// </summary>
		[ComVisible(true)]
		[Guid("1ca5eb88-f8b7-11db-8314-0800200c9a66")]
		public enum Rotate
		{
			/// <summary>
			/// Rotation and page orientation is assumed or automatically detected.
			/// </summary>
			[Description("Automatic")]
			Automatic = 0,
			/// <summary>
			/// No rotation shall take place on the source image.
			/// </summary>
			[Description("No")]
			No = 1,

			/// <summary>
			/// Rotate image in 90 degree clockwise (correction left) .
			/// </summary>
			[Description("Right")]
			Right = 2,
			
			/// <summary>
			/// Rotate image in 180 degree (correction upside down).
			/// </summary>
			[Description("Down")]
			Down = 3,
			
			/// <summary>
			/// Rotate image in 270 degree clockwise (right).
			/// </summary>
			[Description("Left")]
			Left = 4,
		}

		/// <summary>
		/// Define the SHARELOCK health check counter outputs
		/// </summary>
		[ComVisible(true)]
		[Guid("04BE4272-A609-4c16-BE8C-46E269E2F0DB")]
		public enum ShareLockStatusHealthCheck
		{
			/// <summary>
			/// Indicated a failure to open the SHARELOCK registry area
			/// </summary>
			[Description("Cannot access the system registry")]
			CannotOpenRegistry = 0,

			/// <summary>
			/// Indicates the unlock code passed to the OCR engine was invalid and did not match the value in the SHARELOCK registry area
			/// </summary>
			[Description("Invalid unlock code")]
			InvalidUnlockCode = 1,

			/// <summary>
			/// Indicates that the SHARELOCK registry appears to have been modified.
			/// </summary>
			[Description("Registry has been modified")]
			RegistryModified = 2,

			/// <summary>
			/// Indicates that the SHARELOCK evaluation period has already been extended before
			/// </summary>
			[Description("Evaluation period already extended")]
			Unlocked = 3
		}

		/// <summary>
		/// Identifies the language used during the spelling process.
		/// </summary>
		[ComVisible(true)]
		[Guid("65d702ee-f8b7-11db-8314-0800200c9a66")]
		public enum SpellingCorrectionLanguage
		{
			/// <summary>
			/// Automatically detect spell checking language.
			/// </summary>
			[Description("Automatic")]
			Automatic = 0,

			/// <summary>
			/// SpellingCorrectionLanguage English.
			/// </summary>
			[Description("English")]
			English = 1,

			/// <summary>
			/// SpellingCorrectionLanguage German.
			/// </summary>
			[Description("German")]
			German = 2,

			/// <summary>
			/// SpellingCorrectionLanguage French.
			/// </summary>
			[Description("French")]
			French = 3,
			
			/// <summary>
			/// SpellingCorrectionLanguage Dutch.
			/// </summary>
			[Description("Dutch")]
			Dutch = 4,
			
			/// <summary>
			/// SpellingCorrectionLanguage Norwegian.
			/// </summary>
			[Description("Norwegian")]
			Norwegian = 5,
			
			/// <summary>
			/// SpellingCorrectionLanguage Swedish.
			/// </summary>
			[Description("Swedish")]
			Swedish = 6,
			
			/// <summary>
			/// SpellingCorrectionLanguage Finish.
			/// </summary>
			[Description("Finnish")]
			Finnish = 7,
			
			/// <summary>
			/// SpellingCorrectionLanguage Danish
			/// </summary>
			[Description("Danish")]
			Danish = 8,
			
			/// <summary>
			/// SpellingCorrectionLanguage Portuguese.
			/// </summary>
			[Description("Portuguese")]
			Portuguese = 9,
			
			/// <summary>
			/// SpellingCorrectionLanguage Spanish.
			/// </summary>
			[Description("Spanish")]
			Spanish = 10,
			
			/// <summary>
			/// SpellingCorrectionLanguage Catalan.
			/// </summary>
			[Description("Catalan")]
			Catalan = 11,
			
			/// <summary>
			/// SpellingCorrectionLanguage Italian.
			/// </summary>
			[Description("Italian")]
			Italian = 12,
			
			/// <summary>
			/// SpellingCorrectionLanguage Greek.
			/// </summary>
			[Description("Greek")]
			Greek = 13,
			
			/// <summary>
			/// SpellingCorrectionLanguage Polish.
			/// </summary>
			[Description("Polish")]
			Polish = 14,
			
			/// <summary>
			/// SpellingCorrectionLanguage Czech.
			/// </summary>
			[Description("Czech")]
			Czech = 15,
			
			/// <summary>
			/// SpellingCorrectionLanguage Hungarian.
			/// </summary>
			[Description("Hungarian")]
			Hungarian = 16,
			
			/// <summary>
			/// SpellingCorrectionLanguage Slovenian.
			/// </summary>
			[Description("Slovenian")]
			Slovenian = 17,
			
			/// <summary>
			/// SpellingCorrectionLanguage User Dictionary.
			/// </summary>
			[Description("User Dictionary")]
			UserDictionary = 18,
			
			/// <summary>
			/// SpellingCorrectionLanguage No Spell Check.
			/// </summary>
			[Description("No Spelling Correction")]
			NoSpellCheck = 19,
		}
		
		/// <summary>
		/// Identifies whether the source image should be split into multiple
		/// documents within the recognition process.
		/// </summary>
		[ComVisible(true)]
		[Guid("0d795f50-f8b7-11db-8314-0800200c9a66")]

		public enum SplitMode
		{
			/// <summary>
			/// Split File process has been deactivated.
			/// </summary>
			[Description("None")]
			None = 0,

			/// <summary>
			/// Automatic splitting process is performed on the input image.
			/// </summary>
			[Description("Automatic")]
			Automatic = 1,

			/// <summary>
			/// File splitting process will occur based upon defined regions provided
			/// data within an OPI XML file for the given source file.
			/// </summary>
			[Description("Defined")]
			Defined = 2,
		}
		
		/// <summary>
		/// Identifies the text encoding format used for exporting zone recognition values.
		/// </summary>
		[ComVisible(true)]
		[Guid("8BA790CB-9376-494c-86BC-F31D1404662D")]

		public enum TextFileEncoding {
			/// <summary>
			/// ASCII Encoding.
			/// </summary>
			[Description("ASCII")]
			ASCII = 0,
			/// <summary>
			/// Seven-bit Unicode Transformation Format (UTF-7) encoding format.
			/// </summary>
			[Description("UTF-7")]
			UTF7 = 1,
			/// <summary>
			/// Eight-bit Unicode Transformation Format (UTF-8) encoding format.
			/// </summary>
			[Description("UTF-8")]
			UTF8 = 2,
			/// <summary>
			/// Sixteen-bit Unicode Transformation Format (UTF-16) encoding format.
			/// </summary>
			[Description("UTF-16")]
			Unicode = 3,
			/// <summary>
			/// Big Endian Unicode (UTF-16BE) encoding format.
			/// </summary>
			[Description("UTF-16BE")]
			BigEndianUnicode = 4,
			/// <summary>
			/// Thirty-two-bit Unicode Transformation Format (UTF-32) encoding format.
			/// </summary>
			[Description("UTF-32")]
			UTF32 = 5,
			/// <summary>
			/// ANSI/ISO 8859-1 Latin decoding format for the default ANSI code page for the current system. 
			/// </summary>
			[Description("System Code Page")]
			DefaultAnsiCodePage = 6,
		}

		/// <summary>
		/// Defines which number of threads to use (i.e. manually defined or automatically calculated)
		/// </summary>
		[ComVisible(true)]
		[Guid("35557250-C4E3-45b6-8553-E6FBAD1A9615")]
		public enum ThreadCountHandling
		{
			/// <summary>
			/// The number of threads is defined manually.
			/// </summary>
			[Description("Defined")]
			Defined = 0,

			/// <summary>
			/// The number of threads is calculated automatically.
			/// </summary>
			[Description("Automatic")]
			Automatic = 1,
		}

		/// <summary>
		/// Defines word processing recognition mode for documents.
		/// </summary>
		[ComVisible(true)]
		[Guid("40b56ab4-f8b7-11db-8314-0800200c9a66")]
		public enum WPDocumentLayoutMode
		{
			/// <summary>
			/// the OCR process will use Continuous Layout mode.
			/// </summary>
			[Description("Continuous")]
			Continuous = 0,
			/// <summary>
			/// the OCR process will use Exact Layout mode.
			/// </summary>
			[Description("Exact")]
			Exact = 1,
			/// <summary>
			/// the OCR process will use Flowing Layout mode.
			/// </summary>
			[Description("Flowing")]
			Flowing = 2,

			/// <summary>
			/// the OCR process will NOT perform line formatting.
			/// </summary>
			[Description("NoFormating")]
			NoFormating = 3,

			/// <summary>
			/// System will automatically determine the document formatting mode to use, where
			/// it will choose the best possible result.
			/// </summary>
			[Description("Automatic")]
			Automatic = 4,
		}

		/// <summary>
		/// Contains the predefined values for the return status of the Zone Error logging.
		/// </summary>
		internal enum ZoneErrorStatus
		{
			/// <summary>
			/// Zone has been applied to the page.
			/// </summary>
			[Description("Zone applied to page")]
			AppliedToPage = 0,

			/// <summary>
			/// Zone data was found.
			/// </summary>
			[Description("Zone data found")]
			ZoneDataFound = 1,

			/// <summary>
			/// Recognition Module is not available.
			/// </summary>
			[Description("Zone REC_MOD not available")]
			RecModNotAvailable = 2,

			/// <summary>
			/// No Zone data was found in the zone.
			/// </summary>
			[Description("Zone data not found")]
			DataNotFound = 3,

			/// <summary>
			/// The zone is outside of the original image dimensions.
			/// </summary>
			[Description("Zone outside page dimensions")]
			OutsidePageDimensions = 4,

			/// <summary>
			/// The zone was not applied to the page.
			/// </summary>
			[Description("Zone not applied to page")]
			NotAppliedToPage = 5,

			/// <summary>
			/// The zone was not possible to apply to the page.
			/// </summary>
			[Description("Zone failed to be applied to page")]
			FailedToBeAppliedToPage = 6
		}

		/// <summary>
		/// Identifies the filling method used to recognize the content of a zone.
		/// </summary>
		[Guid("722bc36e-f8b6-11db-8314-0800200c9a66")]
		[ComVisible(true)]
		public enum ZoneFillingMethod
		{
			/// <summary>
			/// Recognize as generic text.
			/// </summary>
			[Description("Text")]
			FM_DEFAULT = 0,

			/// <summary>
			/// Recognize as Machine printed text.
			/// </summary>
			[Description("Machine Printed Text")]
			FM_OMNIFONT = 1,

			/// <summary>
			/// Recognize as Draft Dot 9 pin style text.
			/// </summary>
			[Description("Dot Matrix Text 9-Pin")]
			FM_DRAFTDOT9 = 2,

			/// <summary>
			/// Recognize as Barcode zone.
			/// </summary>
			[Description("Barcode")]
			FM_BARCODE = 3,

			/// <summary>
			/// Recognize as Optical Mark zone.
			/// </summary>
			[Description("Optical Mark")]
			FM_OMR = 4,

			/// <summary>
			/// Recognize as Hand Printed Text Zone.
			/// </summary>
			[Description("Hand Printed Text")]
			FM_HANDPRINT = 5,

			/// <summary>
			/// Recognize as Braille Zone.
			/// </summary>
			[Description("Braille")]
			FM_BRAILLE = 6,

			/// <summary>
			/// Recognize as Draft Dot 24 Pin Zone.
			/// </summary>
			[Description("Dot Matrix Text 24-Pin")]
			FM_DRAFTDOT24 = 7,

			/// <summary>
			/// Recognize as OCR-A Zone (ISO 1073-1:1976).
			/// </summary>
			[Description("OCR-A Zone")]
			FM_OCRA = 8,

			/// <summary>
			/// Recognize as OCR-B Zone (ISO 1073-2:1976).
			/// </summary>
			[Description("OCR-B Zone")]
			FM_OCRB = 9,

			/// <summary>
			/// Recognize as Magnetic Ink CharacterZone (E-13B).
			/// </summary>
			[Description("Magnetic Ink Character")]
			FM_MICR = 10,

			/// <summary>
			/// Recognize as 2D Barcode Zone.
			/// </summary>
			[Description("2D Barcode")]
			FM_BARCODE2D = 11,

			/// <summary>
			/// Recognize as Dot digit text.
			/// </summary>
			[Description("Dot Digit Text")]
			FM_DOTDIGIT = 12,

			/// <summary>
			/// Recognize as Dash digit text.
			/// </summary>
			[Description("Dash Digit Text")]
			FM_DASHDIGIT = 13,

			/// <summary>
			/// Recognize asian generic text.
			/// </summary>
			[Description("Asian Text")]
			FM_ASIAN = 14,

			/// <summary>
			/// Recognize asthe region no OCR.
			/// </summary>
			[Description("NOOCR")]
			FM_NO_OCR = 15,

			/// <summary>
			/// System knows the type of area but is unable to distinguish what
			/// filling method should be performed within the area.
			/// </summary>
			[Description("UNKNOWN")]
			FM_UNKNOWN = 16,
		}

		/// <summary>
		/// Identifies the text formatting output to apply to the OCR results found 
		/// for a given zone.
		/// </summary>
		[ComVisible(true)]
		[Guid("76c1d37a-f8b7-11db-8314-0800200c9a66")]

		public enum ZoneOutputFormat
		{
			/// <summary>
			/// Comma-separated values.
			/// </summary>
			[Description("CSV")]
			CSV = 0,
			/// <summary>
			/// Extensible Markup Language.
			/// </summary>
			[Description("XML")]
			XML = 1
		}

		/// <summary>
		/// Identifies the Zone type, to offer support for document format enhanced recognition.
		/// </summary>
		[ComVisible(true)]
		[Guid("01644ee6-f8b7-11db-8314-0800200c9a66")]
		public enum ZoneType
		{
			/// <summary>
			/// Automatic zone type analysis and identification.
			/// </summary>
			[Description("AUTO")]
			WT_AUTO = 0,

			/// <summary>
			/// Designates the zone as a page column.
			/// </summary>
			[Description("FLOW")]
			WT_FLOW = 1,

			/// <summary>
			/// Designates the zone as a form field type.
			/// </summary>
			[Description("FORM")]
			WT_FORM = 2,

			/// <summary>
			/// Designates the zone as a vector graphic image.
			/// </summary>
			[Description("GRAPHIC")]
			WT_GRAPHIC = 3,

			/// <summary>
			/// Designates the zone as a horizontal text.
			/// </summary>
			[Description("HORZTEXT")]
			WT_HORZTEXT = 4,

			/// <summary>
			/// The area will be ignored and not evaluated for text, columns, tables, etc.
			/// </summary>
			[Description("IGNORE")]
			WT_IGNORE = 5,

			/// <summary>
			/// Designates the zone as a table.
			/// </summary>
			[Description("TABLE")]
			WT_TABLE = 6,

			/// <summary>
			/// Designates the zone as a vertical text field.
			/// </summary>
			[Description("VERTEXT")]
			WT_VERTEXT = 7,

			/// <summary>
			/// Used when zone type is unknown.
			/// </summary>
			[Description("UNKNOWN")]
			WT_UNKNOWN = 8,
		}

		/// <summary>
		/// Contains the predefined values for the return status of the Zone Warning logging.
		/// </summary>
		internal enum ZoneWarningStatus
		{
			/// <summary>
			/// No warning, zone applied correctly.
			/// </summary>
			[Description("None")]
			NoWarning = 0,

			/// <summary>
			/// The zone was cropped in order to apply to the original image
			/// dimensions.
			/// </summary>
			[Description("Zone was cropped")]
			Cropped = 1,

			/// <summary>
			/// The zone was scaled in order to apply to the original image
			/// dimensions.
			/// </summary>
			[Description("Zone was scaled")]
			Scaled = 2,
		}
	}
}
