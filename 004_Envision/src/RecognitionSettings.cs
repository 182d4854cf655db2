using System;
using System.Runtime.InteropServices;

namespace Envision
{
	/// <summary>
	/// Recognition Settings for Envision and classes associated with this class
	/// </summary>
	[ComVisible(true),Guid("6f3ed54c-f8e6-11db-8314-0800200c9a66"),ClassInterface(ClassInterfaceType.AutoDual)] 
    public class RecognitionSettings
	{
		private OCREnum.Accuracy m_eOCRAccuracy;
		private OCREnum.Deskew m_eOCRDeskew;
		private OCREnum.Despeckle m_eOCRDespeckle;
		private OCREnum.Invert m_eOCRInversion;
		private OCREnum.Rotate m_eOCRRotation;
		private OCREnum.ThreadCountHandling m_eThreadCountHandling;
		private bool m_blnRemoveBlankPages;
		private string m_strOPIPath;
		private int m_intResolution;
		private int m_intDeskewSlope;
		private int m_OCRThreadCount;


		/// <summary>
		/// Constructor
		/// </summary>
		public RecognitionSettings(){Reset();}



		/// <summary>
		/// Number of threads to be used to recognize pages
		/// </summary>
        internal int ThreadCount
		{
			// Internal only; Reset starts it at the processor count.
			get{return m_OCRThreadCount;} 
			set{m_OCRThreadCount=value;}
		}


		/// <summary>
		/// If or how thread count will be defined
		/// </summary>
        internal OCREnum.ThreadCountHandling ThreadCountHandling
		{
			get{return m_eThreadCountHandling;} 
			set{m_eThreadCountHandling=value;}
		}

		/// <summary>
		/// Accuracy of recognition engine
		/// </summary>
		public OCREnum.Accuracy Accuracy{get{return m_eOCRAccuracy;} 
			set{m_eOCRAccuracy=value;}
		}

		/// <summary>
		/// Despeckle setting
		/// </summary>
		public OCREnum.Despeckle Despeckle{get{return m_eOCRDespeckle;}
			set{m_eOCRDespeckle=value;}
		}


		/// <summary>
		/// Deskew setting
		/// </summary>
		public OCREnum.Deskew Deskew{get{return m_eOCRDeskew;}
			set{m_eOCRDeskew=value;}
		}


		/// <summary>
		/// Deskew slope (low is more accurate; high is faster)
		/// </summary>
		public int DeskewSlope{get{return m_intDeskewSlope;} 
			// Clamped to 0 to 30; lower is more accurate, higher is faster.
			set{if(value>=0 && value<=30){m_intDeskewSlope=value;}
				else if(value>30){m_intDeskewSlope=30;}
				else if(value<0){m_intDeskewSlope=0;}
			}
		}

		/// <summary>
		/// Rotation setting
		/// </summary>
		public OCREnum.Rotate Rotation
		{
			get{return m_eOCRRotation;}
			set{m_eOCRRotation=value;}
		}


		/// <summary>
		/// Inversion setting
		/// </summary>
		public OCREnum.Invert Inversion{get{return m_eOCRInversion;} 
			set{m_eOCRInversion=value;}
		}


		/// <summary>
		/// Will remove a blank page
		/// True allows OCR to remove a blank page from end product
		/// False leaves blank pages in end product
		/// default=False
		/// </summary>
		public bool RemoveBlankPages
		{
			get{return m_blnRemoveBlankPages;} 
			set{m_blnRemoveBlankPages=value;}
		}


		/// <summary>
		/// OPI path
		/// </summary>
		public string OPIPath
		{
			get{return m_strOPIPath;} 
			// Null is ignored, so the path is never null after Reset.
			set{if(value!=null){m_strOPIPath=value;}}
		}


		/// <summary>
		/// Desired resolution of image
		/// </summary>
		public int Resolution{get{return m_intResolution;} set{if(0<value && value<=int.MaxValue){m_intResolution=value;}}}


		/// <summary>
		/// Reset to defaults
		/// </summary>
		public void Reset()
		{
			ThreadCountHandling=OCREnum.ThreadCountHandling.Defined;
			// One thread per processor by default.
			ThreadCount=OCRUtil.GetInstance.GetProcessorCount();
			Accuracy=OCREnum.Accuracy.Fast;
			Despeckle=OCREnum.Despeckle.Yes;
			Deskew=OCREnum.Deskew.Yes;
			DeskewSlope=15;
			Rotation=OCREnum.Rotate.Automatic;
			Inversion=OCREnum.Invert.Automatic;
			OPIPath=string.Empty;
			// Default resolution of 200.
			Resolution=200;
			RemoveBlankPages=false;
		}
	}
}
