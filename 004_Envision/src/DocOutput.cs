namespace Envision
{
	using System;

	using Envision;
	using static Envision.OCREnum;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Describes an Image.
	/// </summary>
	[Guid("0fd99106-f7f2-11db-8314-0800200c9a66")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class DocOutput
	{
		private OutputType m_eFileFormat;
		private int m_intErrorNumber;
		private string m_strErrorMessage;
		private string m_strFilePath;
		private string m_objGUID;

		public static readonly string CLASS_ATTRIBUTE_PATH			= "PATH";
		public static readonly string CLASS_ATTRIBUTE_EXISTS			= "DOESDOCUMENTEXIST";

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public DocOutput() : this(string.Empty, OutputType.PDF)
		{
		}

		/// <summary>
		/// Destructor.
		/// </summary>
		~DocOutput()
		{
		}

		/// <summary>
		/// Constructor with file path specifed as string.
		/// </summary>
		/// <param name="strFilePath"></param>
		public DocOutput(string strFilePath, OutputType eOutputFileType)
		{
			// This is the initial "unknown status" error code, paired with the message below,
			// until processing sets a real result.
			this.ErrorNumber = -2147155927;
			this.ErrorMessage = OCRUtil.GetInstance.GetDescription(OCREnum.OCRError.OCRERR_UNKNOWN_DOCUMENT_STATUS);
			// The GUID is fixed at construction. Its setter is private, and it is only exposed
			// through getObjectGUID.
			this.objectGUID = System.Guid.NewGuid().ToString();
			this.FileFormat = eOutputFileType;

			// Path ignores null, so the default constructor leaves an empty path rather than null.
			this.Path = strFilePath;
		}

		/// <summary>
		/// File Path of the Image.
		/// </summary>
		public string Path
		{
			get
			{
				return this.m_strFilePath;
			}

			set
			{
				if (value != null) this.m_strFilePath = value;
			}
		}

		public string getObjectGUID
		{
			get 
			{
				return objectGUID;
			}
		}

		private string objectGUID
		{
			get 
			{
				return this.m_objGUID;
			}

			set
			{
				if (value != null) this.m_objGUID = value;
			}
		}

		/// <summary>
		/// Folder part of the Path.
		/// </summary>
		public string Folder
		{
			get
			{
				string strFolder = string.Empty;

				// FileInfo throws on malformed paths. The exception is swallowed, and Folder
				// returns an empty string.
				try
				{
					if ((this.Path != null) && !this.Path.Equals(string.Empty))
					{
						System.IO.FileInfo fileInfo = new System.IO.FileInfo(this.Path);
						strFolder = fileInfo.DirectoryName;
						fileInfo = null;
					}
				}
				catch (Exception ex)
				{
					ex.ToString();
				}

				return (strFolder);
			}
		}

		/// <summary>
		/// FileName part of the Path.
		/// </summary>
		public string FileName
		{
			// On an empty or malformed path this returns an empty string, not null.
			get
			{
				string strOutput = string.Empty;

				try
				{
					if ((this.Path != null) && !this.Path.Equals(string.Empty))
					{
						System.IO.FileInfo fileInfo = new System.IO.FileInfo(this.Path);
						strOutput = fileInfo.Name;
						fileInfo = null;
					}
				}
				catch (Exception ex)
				{
					ex.ToString();
				}

				return (strOutput);
			}
		}

		/// <summary>
		/// Checks whether the specified file exists on the disk on network path.
		/// </summary>
		/// <returns></returns>
		public bool doesDocumentExist()
		{
			bool blnDoesDocumentExist = false;

			try
			{
				if ((this.Path != null) && !this.Path.Equals(string.Empty))
				{
					// FileInfo.Length throws for a missing file. The catch then leaves the result
					// false.
					System.IO.FileInfo fiTester = new System.IO.FileInfo(this.Path);
					blnDoesDocumentExist = fiTester.Exists;

					// A zero-length file counts as not existing, so only non-empty output is
					// reported as present.
					if (fiTester.Length > 0)
					{
						blnDoesDocumentExist = blnDoesDocumentExist & true;
					}
					else
					{
						blnDoesDocumentExist = false;
					}
					fiTester = null;
				}
			}
			catch (Exception ex)
			{
				ex.ToString();
			}

			return blnDoesDocumentExist;
		}
	
		/// <summary>
		/// Check whether the destination folder exist or not.
		/// </summary>
		/// <returns></returns>
		public bool doesDestinationFolderExist()
		{
			bool blnDoesFolderExist = false;

			try
			{
				// Folder is derived from Path each time it is read, so an empty Path gives false
				// here.
				if ((this.Folder != null) && !this.Folder.Equals(string.Empty))
				{
					blnDoesFolderExist = System.IO.Directory.Exists(this.Folder);
				}
			}
			catch (Exception ex)
			{
				ex.ToString();
			}
			
			return blnDoesFolderExist;
		}

	
		/// <summary>
		/// Error number of the image when the image processing fails.
		/// </summary>
		public int ErrorNumber
		{
			get
			{
				return this.m_intErrorNumber;
			}

			set
			{
				this.m_intErrorNumber = value;
			}
		}

		/// <summary>
		/// Error message of the image when the image processing fails.
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				return this.m_strErrorMessage;
			}

			set
			{
				this.m_strErrorMessage = value;
			}
		}

		/// <summary>
		/// Image Format.
		/// </summary>
		public OutputType FileFormat
		{
			get
			{
				return this.m_eFileFormat;
			}

			set
			{
				this.m_eFileFormat = value;
			}
		}

		/// <summary>
		/// Only the four PDF variants listed return true. Any new PDF output type must be added
		/// here.
		/// </summary>
		internal bool IsOutputTypePDF
		{
			get
			{
				bool retBool = false;

				switch (this.FileFormat)
				{
					case OutputType.PDF :
						retBool = true;
						break;

					case OutputType.PDFEdited :
						retBool = true;
						break;
					
					case OutputType.PDFImageSubstitutue :
						retBool = true;
						break;

					case OutputType.PDFOnly :
						retBool = true;
						break;

					default :
						break;
				}

				return retBool;
			}
		}
	}
}
