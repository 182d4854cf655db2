namespace Envision
{
	using System;
	using static Envision.OCREnum;

	/// <summary>
	/// This utility class is used to wrap Zone concept in the OCR processing.
	/// Zone is a new concept introduced in the PaperPort 11. Its a 
	/// rectangle area cropped out of the page image for OCR. Default is the entire page.
	/// We can have multiple zones defined for a given input page.
	/// </summary>
	internal class Zone
	{
		private string zoneId;
		private string zoneName;		// Name of the zone.
		private string zoneData;		// Any information about the zone goes in here.
		private string opiZoneType;
		private int zonePage;			// Page number on which this zone is specified. Zero based.

		private int userZoneIndex;

		// The following information can be filled by the Zone Engine ONLY
		private ZoneErrorStatus errorStatus;
		private ZoneWarningStatus warningStatus;

		private int zoneLeft;
		private int zoneTop;
		private int zoneWidth;
		private int zoneHeight;
		private ZoneFillingMethod zoneFillingMethod;
		private ZoneType zoneType;
		private RecognitionModule zoneRecognitionModule;

		/// <summary>
		/// Default constructor, creates a new Zone with Auto generated Guid.
		/// </summary>
		internal Zone() : this(string.Empty, string.Empty, 0, 0, 0, 0, 0, string.Empty, ZoneErrorStatus.NotAppliedToPage, ZoneWarningStatus.NoWarning)
		{
		}
		/// <summary>
		/// Every zone gets a fresh Guid here, so two zones built from identical arguments still
		/// have different ZoneId values.
		/// </summary>
		internal Zone(string zoneName, string zoneData, int zonePage, int zoneLeft, int zoneTop, int zoneWidth, int zoneHeight, string opiZoneType, ZoneErrorStatus errStatus, ZoneWarningStatus warnStatus)
		{
			// ZoneId has no setter, so this is the only place the id is assigned.
			this.zoneId = Guid.NewGuid().ToString();
			// Assignment goes through the properties so their guards apply: null strings are
			// ignored, negative page, left and top are handled, and width or height below 2 is
			// handled.
			this.ZoneName = zoneName;
			this.ZoneData = zoneData;
			this.ZonePage = zonePage;
			this.ZoneLeft = zoneLeft;
			this.ZoneTop = zoneTop;
			this.ZoneWidth = zoneWidth;
			this.ZoneHeight = zoneHeight;
			this.OpiZoneType = opiZoneType;
			this.ErrorStatus = errStatus;
			this.WarningStatus = warnStatus;
			// -1 means no engine-side user zone index has been assigned yet.
			this.NuanceUserZoneIndex = -1;

			// This mapping repeats the OpiZoneType setter. Assigning through the property has
			// already run it once, so this block only takes effect for a null type. Keep both
			// copies in step when adding a zone type.
			if (this.OpiZoneType != null)
			{
				// The match ignores case, so "barcode" and "Barcode" map the same way. BARCODE and
				// BARCODE1D give identical settings.
				switch (this.OpiZoneType.ToUpper())
				{
					case "TEXT" : 
						this.ZoneType = ZoneType.WT_FLOW;
						this.ZoneFillingMethod = ZoneFillingMethod.FM_DEFAULT;
						this.ZoneRecognitionModule = RecognitionModule.RM_AUTO;
						break;
					case "BARCODE" : 
						this.ZoneType = ZoneType.WT_FLOW;
						this.ZoneFillingMethod = ZoneFillingMethod.FM_BARCODE;
						this.ZoneRecognitionModule = RecognitionModule.RM_BAR;
						break;
					case "BARCODE1D" : 
						this.ZoneType = ZoneType.WT_FLOW;
						this.ZoneFillingMethod = ZoneFillingMethod.FM_BARCODE;
						this.ZoneRecognitionModule = RecognitionModule.RM_BAR;
						break;
					case "BARCODE2D" : 
						this.ZoneType = ZoneType.WT_FLOW;
						this.ZoneFillingMethod = ZoneFillingMethod.FM_BARCODE2D;
						this.ZoneRecognitionModule = RecognitionModule.RM_BAR;
						break;
					case "MICR" : 
						this.ZoneType = ZoneType.WT_FLOW;
						this.ZoneFillingMethod = ZoneFillingMethod.FM_MICR;
						this.ZoneRecognitionModule = RecognitionModule.RM_MAT;
						break;
					case "OMR" : 
						this.ZoneType = ZoneType.WT_FLOW;
						this.ZoneFillingMethod = ZoneFillingMethod.FM_OMR;
						this.ZoneRecognitionModule = RecognitionModule.RM_OMR;
						break;
					default:
						// Unknown types fall back to Text with automatic recognition. The stored
						// type is rewritten, so the original string is lost.
						this.OpiZoneType = "Text";
						this.ZoneType = ZoneType.WT_FLOW;
						this.ZoneFillingMethod = ZoneFillingMethod.FM_DEFAULT;
						this.ZoneRecognitionModule = RecognitionModule.RM_AUTO;
						break;
				}
			}
			else
			{
				// A null type also becomes Text, so OpiZoneType is never left null after
				// construction.
				this.OpiZoneType = "Text";
				this.ZoneType = ZoneType.WT_FLOW;
				this.ZoneFillingMethod = ZoneFillingMethod.FM_DEFAULT;
				this.ZoneRecognitionModule = RecognitionModule.RM_AUTO;
			}
		}

		/// <summary>
		/// Destructor.
		/// </summary>
		~Zone()
		{

		}

		// ==============================================================================
		// Properties.
		// ==============================================================================

		/// <summary>
		/// Describes a state where even if the zone spec is applied for the page, there 
		/// will be some warnings occurring while processing. In such situations after zoning
		/// the page the warningStatus property of that zone will be set to SetBySystem
		/// </summary>
		internal ZoneWarningStatus WarningStatus
		{
			get
			{
				return this.warningStatus;
			}

			set
			{
				this.warningStatus = value;
			}
		}

		/// <summary>
		/// Describes a state where there was some discrepency while applying this zone to 
		/// the page. In such cases after zoning the page, the errorStatus property
		/// of that zone will be set to SetBySystem
		/// </summary>
		internal ZoneErrorStatus ErrorStatus
		{
			get
			{
				return this.errorStatus;
			}

			set
			{
				this.errorStatus = value;
			}
		}

		/// <summary>
		/// Returns the unique, Guid of that zone. It will be auto generated
		/// by the zone constructor.
		/// </summary>
		internal string ZoneId
		{
			get
			{
				return this.zoneId;
			}
		}

		/// <summary>
		/// get or set the zone name.
		/// </summary>
		internal string ZoneName
		{
			get
			{
				return this.zoneName;
			}

			set
			{
				// A null assignment is ignored and keeps the previous name.
				if (value != null) this.zoneName = value;
			}
		}

		/// <summary>
		/// get or set the zone Data.
		/// </summary>
		internal string ZoneData
		{
			get
			{
				return this.zoneData;
			}

			set
			{
				if (value != null) this.zoneData = value;
			}
		}

		/// <summary>
		/// get or set the page no. on which this zone exists
		/// </summary>
		internal int ZonePage
		{
			get
			{
				return this.zonePage;
			}

			set
			{
				// Negative page numbers are ignored rather than clamped, so the old value stays.
				if (value >= 0) this.zonePage = value;
			}
		}
		
		/// <summary>
		/// get/set ZoneTop. It is the top coordinate of the 
		/// zone rectangle. We set this :-
		/// when the zone information is read from the Ini file.
		/// when the user moves the rectangle on the screen.
		/// when the user creates a new zone on the screen.
		/// when the user resizes the zone on the screen.
		/// </summary>
		internal int ZoneTop
		{
			get
			{
				return this.zoneTop;
			}

			set
			{
				// Negative top coordinates are clamped to 0. For example, -15 becomes 0.
				if (value >= 0)
				{
					this.zoneTop = value;
				}
				else if (value < 0)
				{
					this.zoneTop = 0;
				}
			}
		}

		/// <summary>
		/// get/set ZoneLeft. It is the left coordinate of the 
		/// zone rectangle. We set this :-
		/// when the zone information is read from the Ini file.
		/// when the scan window gets loaded.
		/// when the user moves the rectangle on the screen.
		/// when the user creates a new zone on the screen.
		/// when the user resizes the zone on the screen.
		/// </summary>
		internal int ZoneLeft
		{
			get
			{
				return this.zoneLeft;
			}

			set
			{
				// Negative left coordinates are clamped to 0, the same as ZoneTop.
				if (value >= 0)
				{
					this.zoneLeft = value;
				}
				else if (value < 0)
				{
					this.zoneLeft = 0;
				}
			}
		}

		/// <summary>
		/// get/set ZoneWidth. It is the width of the 
		/// zone rectangle. We set this :-
		/// when the zone information is read from the Ini file.
		/// when the user moves the rectangle on the screen.
		/// when the user creates a new zone on the screen.
		/// when the user resizes the zone on the screen.
		/// </summary>
		internal int ZoneWidth
		{
			get
			{
				return this.zoneWidth;
			}

			set
			{
				// Width is clamped to a minimum of 2. For example, 0 or -5 becomes 2.
				if (value >= 2)
				{
					this.zoneWidth = value;
				}
				else if (value < 2)
				{
					this.zoneWidth = 2;
				}
			}
		}

		/// <summary>
		/// get/set ZoneHeight. It is the height of the 
		/// zone rectangle. We set this :-
		/// when the zone information is read from the Ini file.
		/// when the user moves the rectangle on the screen.
		/// when the user creates a new zone on the screen.
		/// when the user resizes the zone on the screen.
		/// </summary>
		internal int ZoneHeight
		{
			get
			{
				return this.zoneHeight;
			}

			set
			{
				// Height is clamped to a minimum of 2, like width.
				if (value >= 2)
				{
					this.zoneHeight = value;
				}
				else if (value < 2)
				{
					this.zoneHeight = 2;
				}
			}
		}

		/// <summary>
		/// get/set the OpiZoneType. It can be TEXT, 
		/// BARCODE, MICR or OMR. We set this :-
		/// when the zone information is read from the Ini file.
		/// when the user creates a new zone on the screen.
		/// </summary>
		internal string OpiZoneType
		{
			get
			{
				return this.opiZoneType;
			}

			set
			{
				// Setting the type also resets ZoneType, ZoneFillingMethod and
				// ZoneRecognitionModule. Set those three after OpiZoneType if they need
				// overriding.
				if (value != null)
				{
					this.opiZoneType = value;

					switch (this.opiZoneType.ToUpper())
					{
						case "TEXT" : 
							this.ZoneType = ZoneType.WT_FLOW;
							this.ZoneFillingMethod = ZoneFillingMethod.FM_DEFAULT;
							this.ZoneRecognitionModule = RecognitionModule.RM_AUTO;
							break;
						case "BARCODE" : 
							this.ZoneType = ZoneType.WT_FLOW;
							this.ZoneFillingMethod = ZoneFillingMethod.FM_BARCODE;
							this.ZoneRecognitionModule = RecognitionModule.RM_BAR;
							break;
						case "BARCODE1D" : 
							this.ZoneType = ZoneType.WT_FLOW;
							this.ZoneFillingMethod = ZoneFillingMethod.FM_BARCODE;
							this.ZoneRecognitionModule = RecognitionModule.RM_BAR;
							break;
						case "BARCODE2D" : 
							this.ZoneType = ZoneType.WT_FLOW;
							this.ZoneFillingMethod = ZoneFillingMethod.FM_BARCODE2D;
							this.ZoneRecognitionModule = RecognitionModule.RM_BAR;
							break;
						case "MICR" : 
							this.ZoneType = ZoneType.WT_FLOW;
							this.ZoneFillingMethod = ZoneFillingMethod.FM_MICR;
							this.ZoneRecognitionModule = RecognitionModule.RM_MAT;
							break;
						case "OMR" : 
							this.ZoneType = ZoneType.WT_FLOW;
							this.ZoneFillingMethod = ZoneFillingMethod.FM_OMR;
							this.ZoneRecognitionModule = RecognitionModule.RM_OMR;
							break;
						default:
							// This recursive assignment matches the "TEXT" case on its second
							// pass, so it ends after one extra call.
							this.OpiZoneType = "Text";
							this.ZoneType = ZoneType.WT_FLOW;
							this.ZoneFillingMethod = ZoneFillingMethod.FM_DEFAULT;
							this.ZoneRecognitionModule = RecognitionModule.RM_AUTO;
							break;
					}
				}
			}
		}

		internal int NuanceUserZoneIndex
		{
			get
			{
				return this.userZoneIndex;
			}

			set
			{
				this.userZoneIndex = value;
			}
		}

		internal ZoneFillingMethod ZoneFillingMethod
		{
			get
			{
				return this.zoneFillingMethod;
			}

			set
			{
				this.zoneFillingMethod = value;
			}
		}

		internal ZoneType ZoneType
		{
			get
			{
				return this.zoneType;
			}

			set
			{
				this.zoneType = value;
			}
		}

		internal RecognitionModule ZoneRecognitionModule
		{
			get
			{
				return this.zoneRecognitionModule;
			}

			set
			{
				this.zoneRecognitionModule = value;
			}
		}
		// ============================ End ================================
		// Properties Ends.
		// =================================================================
	}
}
