namespace Envision
{
	using System;

	using Envision;
	using static Envision.OCREnum;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Image Settings.
	/// </summary>
	[Guid("364968c8-f8ab-11db-8314-0800200c9a66")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class ImageOutputSettings
	{
		// Variables
		private ImageResolution m_eResolution;
		private ImageCompressionType m_eCompression;
		private bool m_blnMerge;
		private bool m_blnPreserveAspectRatio;
		private bool m_blnPreserveAnnotations;
		private int m_intImageSizeX;
		private int m_intImageSizeY;
		private bool m_blnJPEGProgressive;
		private bool m_blnPNGInterlaced;
		private bool m_blnDebugMode;
		private string m_strDebugLogPath;
		private ImageOutputType m_eOutputType;

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public ImageOutputSettings()
		{
			this.Reset();
		}

		/// <summary>
		/// Destructor.
		/// </summary>
		~ImageOutputSettings()
		{
		}

		/// <summary>
		/// Image Output Type.
		/// </summary>
		public ImageOutputType OutputType
		{
			get
			{
				return this.m_eOutputType;
			}

			set
			{
				this.m_eOutputType = value;
			}
		}

		/// <summary>
		/// Path of the debug log.
		/// </summary>
		public string DebugLogPath
		{
			get
			{
				return this.m_strDebugLogPath;
			}

			set
			{
				if (value != null) this.m_strDebugLogPath = value;
			}
		}

		/// <summary>
		/// Debug mode.
		/// </summary>
		public bool DebugMode
		{
			get
			{
				return this.m_blnDebugMode;
			}

			set
			{
				this.m_blnDebugMode = value;
			}
		}

		/// <summary>
		/// PNG Interlaced.
		/// </summary>
		public bool PNGInterlaced
		{
			get
			{
				return this.m_blnPNGInterlaced;
			}
			set
			{
				this.m_blnPNGInterlaced = value;
			}
		}

		/// <summary>
		/// Jpeg Progressive.
		/// </summary>
		public bool JPEGProgressive
		{
			get
			{
				return this.m_blnJPEGProgressive;
			}
			set
			{
				this.m_blnJPEGProgressive = value;
			}
		}

		/// <summary>
		/// Vertical size of the Output Image.
		/// </summary>
		public int ImageSizeY
		{
			get
			{
				return this.m_intImageSizeY;
			}

			set
			{
				if (value >= 0) this.m_intImageSizeY = value;
			}
		}

		/// <summary>
		/// Horizontal size of the Output Image.
		/// </summary>
		public int ImageSizeX
		{
			get
			{
				return this.m_intImageSizeX;
			}

			set
			{
				if (value >= 0) this.m_intImageSizeX = value;
			}
		}

		/// <summary>
		/// Enables the preservation of the annotations in a markup layer.
		/// </summary>
		public bool PreserveAnnotations
		{
			get
			{
				return this.m_blnPreserveAnnotations;
			}

			set
			{
				this.m_blnPreserveAnnotations = value;
			}
		}

		/// <summary>
		/// Specifies the image size is scaled up / scaled down while maintaining
		/// aspect ratio. 
		/// </summary>
		public bool PreserveAspectRatio
		{
			get
			{
				return this.m_blnPreserveAspectRatio;
			}

			set
			{
				this.m_blnPreserveAspectRatio = value;
			}
		}

		/// <summary>
		/// Specific to PDF output type.
		/// </summary>
		public bool Merge
		{
			get
			{
				return this.m_blnMerge;
			}

			set
			{
				this.m_blnMerge = value;
			}
		}

		/// <summary>
		/// Image compression.
		/// </summary>
		public ImageCompressionType Compression
		{
			get 
			{
				return this.m_eCompression;
			}

			set
			{
				this.m_eCompression = value;
			}
		}

		/// <summary>
		/// Image Resolution.
		/// </summary>
		public ImageResolution Resolution
		{
			get
			{
				return this.m_eResolution;
			}

			set
			{
				this.m_eResolution = value;
			}
		}

		/// <summary>
		/// Resets the image settings to its default value.
		/// </summary>
		public void Reset()
		{
			this.Resolution = ImageResolution.DPI_300;
			this.OutputType = ImageOutputType.TIFF;
			this.Compression = ImageCompressionType.TIFF_CCITT_G4;
			// A size of 0 is the default for both dimensions. Negative values are rejected by the
			// setters.
			this.ImageSizeX = 0;
			this.ImageSizeY = 0;
			// The debug log path defaults to an empty string, not null. The setter also ignores
			// null.
			this.DebugLogPath = string.Empty;
			this.DebugMode = false;
			// Merging, annotation preservation and aspect ratio are on by default. Progressive and
			// interlaced encoding are off.
			this.Merge = true;
			this.PreserveAnnotations = true;
			this.PreserveAspectRatio = true;
			this.JPEGProgressive = false;
			this.PNGInterlaced = false;
		}
	}
}
