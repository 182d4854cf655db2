/*
 * Reports runtime details: the application path and processor count come from the OCRUtil
 * singleton, while version parts and product name come from the executing assembly. It also
 * carries two flags recording whether optical mark or barcode recognition was used. Code inside
 * the assembly sets these flags through internal properties, and the public side can only read
 * them.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Envision
{
	/// <summary>
	/// Summary description for Info.
	/// </summary>
	[ComVisible(true),Guid("46441f64-f8af-11db-8314-0800200c9a66"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class Info
	{
		/// <summary>
		/// Both flags start false; the constructor calls Reset to set them.
		/// </summary>
		private bool m_wasOpticalMarkRecognitionUsed;
		private bool m_wasBarcodeRecognitionUsed;


		/// <summary>
		/// Constructor
		/// </summary>
		public Info(){Reset();}
	
		/// <summary>
		/// Destructor
		/// </summary>
		~Info(){}


		public string AppPath {get{return OCRUtil.GetInstance.AppPath;}}
		internal bool OpticalMark{get{return m_wasOpticalMarkRecognitionUsed;} set{m_wasOpticalMarkRecognitionUsed=value;}}
		internal bool Barcode{get{return m_wasBarcodeRecognitionUsed;} set{m_wasBarcodeRecognitionUsed=value;}}
		public bool WasOpticalMarkRecognitionUsed{get{return OpticalMark;}}
		public bool WasBarcodeRecognitionUsed{get{return Barcode;}}

		public string OCRVersion()
		{
			StringBuilder sb=new StringBuilder();
			try
			{
				sb.Append(Major);
				sb.Append(".");
				sb.Append(Minor);
				sb.Append(".");
				sb.Append(Build);
				sb.Append(".");
				sb.Append(Revision);
			}
			catch(Exception){}

			return sb.ToString();
		}
	
	

		/// <summary>
		/// Reads the assembly name again on every call, so each of the four part properties does
		/// its own lookup.
		/// </summary>
		private Version getOCRVersion()
		{
			Version  v=Assembly.GetExecutingAssembly().GetName().Version;

			return v;
		}

		public int GetProcessorCount{get{return OCRUtil.GetInstance.GetProcessorCount();}}
		public string Major{get{return getOCRVersion().Major.ToString();}}
		public string Minor{get{return getOCRVersion().Minor.ToString();}}
		public string Build{get{return getOCRVersion().Build.ToString();}}
		public string Revision{get{return getOCRVersion().Revision.ToString();}}
		public string ProductName { get { return Assembly.GetExecutingAssembly().GetName().Name; } }

		/// <summary>
		/// Reset
		/// </summary>
		internal void Reset()
		{
			Barcode=false;
			OpticalMark=false;
		}
	
	}
}
