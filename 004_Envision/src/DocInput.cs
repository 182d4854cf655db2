using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using System.Text;

namespace Envision
{
	/// <summary>
	/// Input parameters for each document to be Ocr'd
	/// </summary>
	[ComVisible(true),Guid("495bb24a-f7f2-11db-8314-0800200c9a66"),ClassInterface(ClassInterfaceType.AutoDual)] 
	public class DocInput
	{
		#region Class Variables
		/// <summary>
		/// XML element and attribute names used by the ToXML methods.
		/// </summary>
		private static readonly string CLASS_ELEMENT="DOCINPUT";
		public static readonly string CLASS_ATTRIBUTE_PATH="PATH";
		public static readonly string CLASS_ATTRIBUTE_EXISTS="DOESDOCUMENTEXIST";

		private bool isLinearizedPdf;
		private string m_strOriginalFilePath;
		private string m_strFilePath;
		/// <summary>
		/// A new GUID on each construction is this object's identity for Equals and DocInputs
		/// lookups.
		/// </summary>
		private string m_objGUID;
		private FileInfo m_objFileInfo;
		private string m_strPDFPassword;
		private OCREnum.ProcessingFileType m_eProcessingFileType;
		private OCREnum.RecognizableFileTypes m_eFileType;
		#endregion

		#region Constructors and destructors
		/// <summary>
		/// Constructor
		/// </summary>
		public DocInput():this(string.Empty,string.Empty,string.Empty){}


		/// <summary>
		/// Constructor with overloaded arguments
		/// </summary>
		/// <param name="strFilePath">File Path to Document</param>
		public DocInput(string strFilePath, string strPDFPassword, string strOriginalFile){Reset(strFilePath, strPDFPassword, strOriginalFile);}

	
		/// <summary>
		/// Destructor
		/// </summary>
		~DocInput(){FileInfo=null;}



		#endregion

		/// <summary>
		/// GUID create value
		/// </summary>
		private string objectGUID{get{return m_objGUID;} set{if(value!=null){m_objGUID=value;}}}

        /// <summary>
        /// Internal state that Reset clears to false or UNKNOWN.
        /// </summary>
        internal bool IsLinearizedPdf
		{	get{return isLinearizedPdf;} 
			set{isLinearizedPdf=value;}
		}

        internal OCREnum.ProcessingFileType ProcessingFileType
		{	get{return m_eProcessingFileType;} 
			set{m_eProcessingFileType=value;}
		}

        internal OCREnum.RecognizableFileTypes FileType
		{	get{return m_eFileType;} 
			set{m_eFileType=value;}
		}



		/// <summary>
		/// Gets and Sets PDF password
		/// </summary>
		public string PDFPassword{get{return m_strPDFPassword;} set{m_strPDFPassword=value;}}



		/// <summary>
		/// GUID create value
		/// </summary>
		public string getObjectGUID{get{return objectGUID;}}


		/// <summary>
		/// Gets and sets the the original document's path
		/// </summary>
		public string OriginalPath{get{return m_strOriginalFilePath;} set{if(value!=null){m_strOriginalFilePath=value;}}}
	

		/// <summary>
		/// Gets and Sets File Path to Document
		/// </summary>
		public string Path{get{return m_strFilePath;} set{if(value!=null){m_strFilePath=value;}}}


		/// <summary>
		/// Does the document exist
		/// </summary>
		/// <returns></returns>
		public bool doesDocumentExist()
		{ 
			bool retVal=false;
			try
			{
				// File.Exists returns false on errors too; the catch also covers an unset Path.
				retVal=File.Exists(this.Path);
			}catch(Exception)
			{
				retVal=false;
			}
			return retVal;
		}


		/// <summary>
		/// Get FileInfo
		/// </summary>
		private FileInfo FileInfo{get{return m_objFileInfo;} set{m_objFileInfo=value;}}

	

		/// <summary>
		/// The name of the document without the path
		/// </summary>
		public string FileName
		{
			get
			{
				// FileInfo is only set when the file existed at construction, so otherwise
				// FileName is empty.
				if(this.FileInfo!=null)
					return this.FileInfo.Name;
				else
					return string.Empty;
			}
		}
		
		/// <summary>
		/// The name of the containing folder
		/// </summary>
		public string Folder
		{
			get
			{
				if(this.FileInfo!=null)
					return this.FileInfo.DirectoryName;
				else
					return string.Empty;
			}
		}
		

		/// <summary>
		/// Reset parameters
		/// </summary>
		/// <param name="strFilePath"></param>
		private void Reset(string strFilePath, string strPDFPassword, string strOriginalPath)
		{
			IsLinearizedPdf=false;
			ProcessingFileType=OCREnum.ProcessingFileType.UNKNOWN;
			FileType=OCREnum.RecognizableFileTypes.UNKNOWN;
			PDFPassword=strPDFPassword;
			// The GUID is made before the path check, so even an input with a missing file gets a
			// unique identity.
			objectGUID=Guid.NewGuid().ToString();
			OriginalPath=strOriginalPath;
			try
			{
				// A missing file, or an exception here, leaves Path empty and FileInfo null.
				if(System.IO.File.Exists(strFilePath))
				{
					Path=strFilePath;
					FileInfo=new FileInfo(strFilePath);				
				}
				else
				{
					Path=string.Empty;
					FileInfo=null;
				}
			}catch(Exception){Path=string.Empty; FileInfo=null;}
		}


		/// <summary>
		/// Returns the DocInput as output parameters
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb=new StringBuilder();
			sb.Append("Class Name: "+this.GetType().Name+Environment.NewLine);
			sb.Append("Property: getObjectGUID: "+this.getObjectGUID+Environment.NewLine);
			sb.Append("Property: Path: "+this.Path+Environment.NewLine);
			sb.Append("Property: FileName: "+this.FileName+Environment.NewLine);
			sb.Append("Property: Folder: "+this.Folder+Environment.NewLine);
			sb.Append("Method: doesDocumentExist(): "+this.doesDocumentExist());
			return sb.ToString();
		}


		/// <summary>
		/// Overrides default equality method in order to determine if this objects are the same
		/// </summary>
		/// <remarks>THE GetHashCode() method is not overidden; however if equals(object obj) is overriden GetHashCode should be as well</remarks>
		/// <param name="obj">obj parameter must be a DocInput class</param>
		/// <returns>true=objects are equal, false=objects are not equal</returns>
		public override bool Equals(object obj)
		{
			bool retVal=false;
			DocInput objDocInput=null;
			if(obj is DocInput)
			{
				objDocInput=(DocInput)obj;
				// Equal only when the GUIDs match; two inputs for the same file are not equal.
				if(this.objectGUID.Equals(objDocInput.objectGUID))
					retVal=true;
			}
			return retVal;
		}



		/// <summary>
		/// Creates well formed XML Fragment that conforms to the XML element rules for this class
		/// </summary>
		/// <returns>a string containing and XML Fragment as a string</returns>
		public string ToXMLFragmentString()
		{
			XmlDocument objDoc=new XmlDocument();
			XmlElement root=null;			
			root=objDoc.CreateElement(CLASS_ELEMENT);
			root.SetAttribute(CLASS_ATTRIBUTE_PATH,this.Path);
			root.SetAttribute(CLASS_ATTRIBUTE_EXISTS,Convert.ToString(this.doesDocumentExist()));			
			// A newline whitespace node goes before the element, so the output starts with a line break.
			objDoc.AppendChild(objDoc.CreateWhitespace(Environment.NewLine));
			objDoc.AppendChild(root);
			return objDoc.OuterXml;
		}


		/// <summary>
		/// Creates well formed XML document string that conforms to the XML element rules for this class 
		/// </summary>
		/// <returns>a string containing an XML document as a string</returns>
		public string ToXMLString()
		{
			XmlDocument objDoc=new XmlDocument();
			XmlElement root=null;

			// The declaration is created but not appended, so OuterXml contains no XML
			// declaration.
			objDoc.CreateXmlDeclaration("1.0","utf-16","yes");
			root=objDoc.CreateElement(CLASS_ELEMENT);
			root.SetAttribute(CLASS_ATTRIBUTE_PATH,this.Path);
			root.SetAttribute(CLASS_ATTRIBUTE_EXISTS,Convert.ToString(this.doesDocumentExist()));
			objDoc.AppendChild(objDoc.CreateWhitespace(Environment.NewLine));
			objDoc.AppendChild(root);
			return objDoc.OuterXml;
		}

	}
}
