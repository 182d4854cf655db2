using System;
using System.Runtime.InteropServices;
using System.IO;



namespace Envision
{
	static class PelnemexPerformanceMonitor
	{	
		
		/// <summary>
		/// Performance monitor functions
		/// </summary>
		public enum PelnemexPerfomanceMonitorFunction
		{
			INITIALIZE= 0,		
			STATUS_UPDATE= 1,	
			MONITOR_PROCESS= 2	
		}


		/// <summary>
		/// Counter for Status of our process
		/// </summary>
		public static readonly int CTR_STATUS = 0x08;
		/// <summary>
		/// Counter for our process id
		/// </summary>
		public static readonly int CTR_NATIVEAPPPID	    = 0x14;

		/// <summary>
		/// Status of processing
		/// </summary>
		public static readonly int STATUS_PROCESSING    =0x04;


		/// <summary>
		/// Must match the DllImport name so the existence check looks for the same file that gets
		/// loaded.
		/// </summary>
		private static readonly string DLL_FULL_NAME = "AdPrfEXP.dll"; //this tells us File and extension so we can Path.Combine(folder,File) later.
		

		#region Dll Definitions

		[DllImport("AdPrfEXP.dll")]
		public static extern Int32 Initialize();

		[DllImport("AdPrfEXP.dll")]
		public static extern Int32 SetCounterInt(string instance, Int32 counter,Int32 val);


		#endregion


		/// <summary>
		/// Checks only the system folder; the DLL may still load from somewhere else.
		/// </summary>
		public static bool doesPelnemexPerfMonExist()
		{
			bool retVal=false;
			try 
			{
				// Any exception in building the path or checking it gives false.
				string file=Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System),DLL_FULL_NAME);
				retVal=File.Exists(file);
			}
			catch(Exception){}
			return retVal;
		}



	}
}
