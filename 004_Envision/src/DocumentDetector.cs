using System;
using System.Collections.Generic;
using System.IO;

namespace Envision
{
	/// <summary>
	/// Detects or confirms the type of an input file from its first bytes, not from its name.
	/// </summary>
	internal class DocumentDetector
	{
		private static readonly object syncRoot = new Object();
		private static volatile DocumentDetector instance = null;

		/// <summary>
		/// The header of each recognizable file type. DetectDocumentType tries them in the order of
		/// OCREnum.RecognizableFileTypes, so each type needs its entry here.
		/// </summary>
		private readonly Dictionary<OCREnum.RecognizableFileTypes, byte[]> fileHeaders = new Dictionary<OCREnum.RecognizableFileTypes, byte[]>();

		private DocumentDetector()
		{
			fileHeaders.Add(OCREnum.RecognizableFileTypes.PDF, new byte[] { 0x25, 0x50, 0x44, 0x46 });                                      // %PDF
			fileHeaders.Add(OCREnum.RecognizableFileTypes.TIFF_LE, new byte[] { 0x49, 0x49, 0x2A, 0x00 });                                  // II*
			fileHeaders.Add(OCREnum.RecognizableFileTypes.TIFF_BE, new byte[] { 0x4D, 0x4D, 0x00, 0x2A });                                  // MM*
			fileHeaders.Add(OCREnum.RecognizableFileTypes.GIF, new byte[] { 0x47, 0x49, 0x46, 0x38 });                                      // GIF8
			fileHeaders.Add(OCREnum.RecognizableFileTypes.JPEG, new byte[] { 0xFF, 0xD8, 0xFF });
			fileHeaders.Add(OCREnum.RecognizableFileTypes.PNG, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
			fileHeaders.Add(OCREnum.RecognizableFileTypes.BMP, new byte[] { 0x42, 0x4D });                                                  // BM
			fileHeaders.Add(OCREnum.RecognizableFileTypes.PCX, new byte[] { 0x0A, 0x05, 0x01 });                                            // version 3.0, RLE
			fileHeaders.Add(OCREnum.RecognizableFileTypes.DCX, new byte[] { 0xB1, 0x68, 0xDE, 0x3A });
			fileHeaders.Add(OCREnum.RecognizableFileTypes.JP2, new byte[] { 0x00, 0x00, 0x00, 0x0C, 0x6A, 0x50, 0x20, 0x20, 0x0D, 0x0A, 0x87, 0x0A });
			fileHeaders.Add(OCREnum.RecognizableFileTypes.MAX, new byte[] { 0x56, 0x69, 0x47 });                                            // ViG
			fileHeaders.Add(OCREnum.RecognizableFileTypes.UNICODE, new byte[] { 0xFF, 0xFE });
			fileHeaders.Add(OCREnum.RecognizableFileTypes.UTF8, new byte[] { 0xEF, 0xBB, 0xBF });
			fileHeaders.Add(OCREnum.RecognizableFileTypes.UTF7, new byte[] { 0x2B, 0x2F, 0x76 });
		}

		/// <summary>
		/// Returns the shared instance of our DocumentDetector.
		/// </summary>
		internal static DocumentDetector getInstance
		{
			get
			{
				if (instance == null)
				{
					lock (syncRoot)
					{
						if (instance == null)
						{
							instance = new DocumentDetector();
						}
					}
				}
				return instance;
			}
		}

		/// <summary>
		/// Detects the type of a file from its content. A missing file, or one whose first bytes
		/// match no header, is UNKNOWN.
		/// </summary>
		internal OCREnum.RecognizableFileTypes DetectDocumentType(string fileFolder, string fileName)
		{
			byte[] start = ReadStart(fileFolder, fileName);
			for (OCREnum.RecognizableFileTypes fileType = OCREnum.RecognizableFileTypes.PDF; fileType < OCREnum.RecognizableFileTypes.UNKNOWN; fileType++)
			{
				if (StartsWith(start, fileHeaders[fileType]))
				{
					return fileType;
				}
			}
			return OCREnum.RecognizableFileTypes.UNKNOWN;
		}

		/// <summary>
		/// True when the file exists and its content is of the suspected type.
		/// </summary>
		internal bool VerifyDocumentType(string fileFolder, string fileName, OCREnum.RecognizableFileTypes suspectedFileType)
		{
			return fileHeaders.ContainsKey(suspectedFileType) && StartsWith(ReadStart(fileFolder, fileName), fileHeaders[suspectedFileType]);
		}

		/// <summary>
		/// How Recognize treats an input: an input made from another document (its OriginalPath
		/// names another file) is a DOCUMENT; otherwise a PDF is a PDF and a picture an IMAGE.
		/// Text files and unknown files are UNKNOWN, as is every input of those types.
		/// </summary>
		internal OCREnum.ProcessingFileType DetectProcessingFileType(DocInput docInput, OCREnum.RecognizableFileTypes fileType)
		{
			if (docInput == null || fileType == OCREnum.RecognizableFileTypes.UNKNOWN || fileType == OCREnum.RecognizableFileTypes.UNICODE
				|| fileType == OCREnum.RecognizableFileTypes.UTF8 || fileType == OCREnum.RecognizableFileTypes.UTF7)
			{
				return OCREnum.ProcessingFileType.UNKNOWN;
			}
			if (!String.IsNullOrEmpty(docInput.OriginalPath) && !String.Equals(Path.GetFullPath(docInput.OriginalPath), Path.GetFullPath(docInput.Path)))
			{
				return OCREnum.ProcessingFileType.DOCUMENT;
			}
			return (fileType == OCREnum.RecognizableFileTypes.PDF) ? OCREnum.ProcessingFileType.PDF : OCREnum.ProcessingFileType.IMAGE;
		}

		/// <summary>
		/// The first bytes of the file, as many as the longest header; empty when it can't be read.
		/// </summary>
		private byte[] ReadStart(string fileFolder, string fileName)
		{
			byte[] start = new byte[12];
			int length = 0;
			try
			{
				using (FileStream stream = new FileStream(Path.Combine(fileFolder, fileName), FileMode.Open, FileAccess.Read))
				{
					length = stream.Read(start, 0, start.Length);
				}
			}
			catch (Exception)
			{
			}
			Array.Resize(ref start, length);
			return start;
		}

		private static bool StartsWith(byte[] start, byte[] header)
		{
			if (start.Length < header.Length)
			{
				return false;
			}
			for (int i = 0; i < header.Length; i++)
			{
				if (start[i] != header[i])
				{
					return false;
				}
			}
			return true;
		}
	}
}
