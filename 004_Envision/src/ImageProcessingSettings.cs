using System;
using System.Runtime.InteropServices;

namespace Envision
{
	/// <summary>
	/// Controls image processing
	/// </summary>
	[ComVisible(true),
	ClassInterface(ClassInterfaceType.AutoDual),
	Guid("57df3089-63b3-415a-bf4f-e89c3af67962")]
	public class ImageProcessingSettings
	{
		private OCREnum.ConversionColor m_eImageConversionColor;
		private bool m_Enabled;

		/// <summary>
		/// ****** Constructor ImageProcessingSettings. Initializes all settings
		/// to their defaults.
		/// </summary>
		/// ***********************************************************************
		public ImageProcessingSettings()
		{
			Reset();
		}

		/// <summary>
		/// ****** Gets or sets the m_eImageConversionColor
		/// </summary>
		/// 
		/// <value> 
		/// <para>Ref: OCREnum.ConversionColor Color Input</para>
		/// <para>Default: Monochrome</para>
		/// </value>
		/// ***********************************************************************
		public OCREnum.ConversionColor Color
		{
			get { return m_eImageConversionColor; }
			set { m_eImageConversionColor = value; }
		}

		/// <summary>
		/// Whether or not to perform image processing.
		/// </summary>
		public bool Enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		/// <summary>
		/// ****** Reset to initial defaults 
		/// </summary>
		/// *********************************************************************** 
		public void Reset()
		{
			// Image inputs are recognized by default, like PDF inputs; Recognize rejects them
			// with OCRERR_IMG_PROC_DISABLED once this is turned off.
			Enabled = true;
			Color = OCREnum.ConversionColor.Monochrome;
		}
	}
}
