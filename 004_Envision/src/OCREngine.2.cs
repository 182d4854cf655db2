using System;
using IProPlus;

namespace Envision
{
	sealed internal partial class OCREngine
	{
		/// <summary>
		/// Releases the engine's documents and clears the current document, so the next document
		/// starts without the pages of the previous one.
		/// </summary>
		internal void ClearDocuments()
		{
			if (CaptureEngineObj != null)
			{
				CaptureEngineObj.Documents.Clear();
			}
			CurrentDocument = null;
		}

		/// <summary>
		/// Creates a new document in the engine and makes it the current document. Returns null
		/// when the engine is not available.
		/// </summary>
		internal IProPlus.Document AddDocument()
		{
			IProPlus.Document objDocument = null;
			if ((!IsDisposed) && (CaptureEngineObj != null))
			{
				objDocument = CaptureEngineObj.Documents.Add();
				CurrentDocument = objDocument;
			}
			return objDocument;
		}

		/// <summary>
		/// Adds a user zone for the given zone to the page and records the zone's index among the
		/// page's user zones in NuanceUserZoneIndex, which ReadZones uses to find its characters.
		/// </summary>
		/// <returns>Returns whether the zone was applied</returns>
		internal Boolean ApplyUserZoneToPage(ref IProPlus.Page page, Zone zone)
		{
			Boolean retVal = false;
			try
			{
				if ((page != null) && (zone != null))
				{
					IPRORECT objRect = new IPRORECT();
					objRect.left = zone.ZoneLeft;
					objRect.top = zone.ZoneTop;
					objRect.right = zone.ZoneLeft + zone.ZoneWidth;
					objRect.bottom = zone.ZoneTop + zone.ZoneHeight;

					// The engine's zone enums are numbered as OCREnum's.
					zone.NuanceUserZoneIndex = page.UserZones.Add(objRect, (tagZONETYPE)zone.ZoneType, (tagFILLINGMETHOD)zone.ZoneFillingMethod,
						(tagRECOGNITIONMODULE)zone.ZoneRecognitionModule);
					retVal = true;
				}
			}
			catch (System.Exception) {}

			return retVal;
		}
	}
}
