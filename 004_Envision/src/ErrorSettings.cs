using System;
using System.Runtime.InteropServices;

namespace Envision
{
	/// <summary>
	/// Summary description for ErrorSettings.
	/// </summary>
	[ComVisible(true),Guid("5b75e0f2-f8aa-11db-8314-0800200c9a66"),ClassInterface(ClassInterfaceType.AutoDual)]
	public class ErrorSettings
	{
		private int m_intThreshold;
		private int m_intTimeOut;
		private short m_enumTimeOutFileHandling;
		private short m_enumThresholdFileHandling;


		/// <summary>
		/// Page not recognized percentage threshold
		/// Default=5
		/// Min=0
		/// Max=100
		/// </summary>
		public int Threshold{get{return m_intThreshold;}
			set
			{
				// Values outside 0 to 100 are clamped to the nearest limit; the final default
				// branch cannot be reached.
				if(value>=MIN_THRESHOLD && value<=MAX_THRESHOLD){m_intThreshold=value;}
				else if(value>MAX_THRESHOLD){m_intThreshold=MAX_THRESHOLD;}
				else if(value<MIN_THRESHOLD){m_intThreshold=MIN_THRESHOLD;}
				else{m_intThreshold=DEFAULT_THRESHOLD;}
			}
		}

		/// <summary>
		/// Timeout value in milliseconds
		/// Default=180000
		/// Min=500
		/// A negative value equals infinity
		/// </summary>
		public int TimeOut{get{return m_intTimeOut;}
			set
			{
				// Values from 0 to 499 are ignored and keep the old timeout; any negative value
				// becomes int.MaxValue.
				if(value>=MIN_TIMEOUT && value<=int.MaxValue){m_intTimeOut=value;}
				else if(value<0){m_intTimeOut=int.MaxValue;}
			}
		}


		/// <summary>
		/// What OCR should do incase of Threshold error
		/// </summary>
		public short ThresholdFileHandling
		{
			get{return m_enumThresholdFileHandling;}
			// Values outside 0 to 3 are ignored silently.
			set{if(value>=0 && value<=3){m_enumThresholdFileHandling=value;}}
		}

		
		/// <summary>
		/// What OCR should do in case of Timeout error
		/// </summary>
		public short TimeOutFileHandling
		{
			get{return m_enumTimeOutFileHandling;}		
			set{if(value>=0 && value<=3) {m_enumTimeOutFileHandling=value;}}
		}


		/// <summary>
		/// Constructor
		/// </summary>
		public ErrorSettings(){Reset();}
	
		/// <summary>
		/// Destructor
		/// </summary>
		~ErrorSettings(){}


		/// <summary>
		/// Reset the the parameter back to its default values
		/// </summary>
		public void Reset()
		{
			// Assigned through the setters, so the defaults pass the same range checks.
			TimeOut=DEFAULT_TIMEOUT;
			Threshold=DEFAULT_THRESHOLD;
			// Handling code 2 is the default for both threshold and timeout errors.
			ThresholdFileHandling=2;
			TimeOutFileHandling=2;
		}

		#region Class Constants
		private static readonly int DEFAULT_TIMEOUT=180000;
		private static readonly int MIN_TIMEOUT=500;
		private static readonly int DEFAULT_THRESHOLD=5;
		private static readonly int MAX_THRESHOLD=100;
		private static readonly int MIN_THRESHOLD=0;


		#endregion

	}
}
