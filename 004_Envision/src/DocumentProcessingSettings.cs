using System;
using System.Runtime.InteropServices;



namespace Envision
{
	/// <summary>
	/// Summary description for DocumentProcessingSettings.
	/// </summary>
	[ComVisible(true),Guid("667bbc5e-f8aa-11db-8314-0800200c9a66"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class DocumentProcessingSettings
	{
		private bool m_blnEnabled;
		private OCREnum.DocumentType m_eDocumentType;
		private OCREnum.ConversionColor m_eDocumentConversionColor;


		/// <summary>
		/// Gets or sets whether to create a PDF
		/// </summary>
		public bool Enabled{get{return m_blnEnabled;} set{m_blnEnabled=value;}}
	

		/// <summary>
		/// Gets or sets how to create a PDF
		/// </summary>
		public OCREnum.DocumentType DocumentType{get{return m_eDocumentType;} set{m_eDocumentType=value;}}

		/// <summary>
		/// Page Conversion color
		/// </summary>
		public OCREnum.ConversionColor Color{get{return m_eDocumentConversionColor;} set{m_eDocumentConversionColor=value;}}


		/// <summary>
		/// Reset
		/// </summary>
		public void Reset()
		{
			Enabled=false;
			DocumentType=OCREnum.DocumentType.ImageOnly;
			Color=OCREnum.ConversionColor.Monochrome;
		}


		/// <summary>
		/// Constuctor
		/// </summary>
		public DocumentProcessingSettings(){}
	}
}
