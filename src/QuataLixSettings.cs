using System;
using System.ComponentModel;
using System.Net;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

using Microsoft.Win32;

using DevExpress.Utils;
using DevExpress.XtraEditors;

using Service.Mapping.Lib;
using Service.Mapping.Forms;
using Service.Mapping.Lib.Forms;
using Service.Mapping.Lib.Net;

namespace Service.Mapping.Brivirix.QuataLix
{
	#region Class QuataLixSettings
	/// <summary>
	/// Implements default configuration settings used by the mapping application.
	/// </summary>
	/// <remarks>
	/// This class is typically subclassed in order to change the default settings per company of the application.
	/// </remarks>
	[Description("Implements default configuration settings used by the mapping application.")]
	internal class QuataLixSettings : SettingsProvider, IDisposable
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the QuataLixSettings class.
		/// </summary>
		[Description("Initializes a new instance of the QuataLixSettings class.")]
		public QuataLixSettings(string registryPath)
		{
			// use the assembly namespace if no path is specified
			if (registryPath != null)
				RegistryPath = registryPath;
			else
				RegistryPath = "Software\\" + this.GetType().Namespace;
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		~QuataLixSettings()
		{
			// A false argument keeps the finalizer from touching m_Registry, which is a managed
			// object with its own finalization.
			Dispose(false);
		}

		#endregion
		#region Methods

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		[Description("Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.")]
		public virtual void Dispose()
		{
			// GC.SuppressFinalize runs only after the explicit cleanup, so the finalizer does not
			// repeat it.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		[Description("Cleans up any resources being used.")]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The key is flushed, not closed: Mono shares one handle among all keys open on the
				// same path, and closing one breaks the others, such as the provider's own. The
				// handle is left to the key's finalizer.
				if (m_Registry != null)
					m_Registry.Flush();
			}
		}

		/// <summary>
		/// Reads a boolean value from the registry.
		/// </summary>
		[Description("Reads a boolean value from the registry.")]
		protected virtual bool ReadBool(string name, bool defaultValue)
		{
			// This returns the default unchanged, and every property getter reads through here.
			// Stored values only come back through an override.
			return defaultValue;
		}

		/// <summary>
		/// Reads an integer value from the registry.
		/// </summary>
		[Description("Reads an integer value from the registry.")]
		protected virtual int ReadInt(string name, int defaultValue)
		{
			// Like ReadBool, this returns the default unless overridden.
			return defaultValue;
		}

		/// <summary>
		/// Reads a string value from the registry.
		/// </summary>
		[Description("Reads a string value from the registry.")]
		protected virtual string ReadString(string name, string defaultValue)
		{
			// Like ReadBool, this returns the default unless overridden.
			return defaultValue;
		}

		/// <summary>
		/// Writes a boolean value to the registry.
		/// </summary>
		[Description("Writes a boolean value to the registry.")]
		protected virtual void WriteBool(string name, bool value)
		{
		}

		/// <summary>
		/// Writes an integer value to the registry.
		/// </summary>
		[Description("Writes an integer value to the registry.")]
		protected virtual void WriteInt(string name, int value)
		{
		}

		/// <summary>
		/// Writes a string value to the registry.
		/// </summary>
		[Description("Writes a string value to the registry.")]
		protected virtual void WriteString(string name, string value)
		{
		}

		#endregion
		#region Properties

		/// <summary>
		/// Gets or sets a value indicating whether the map application should close after transferring a map.
		/// </summary>
		[Description("Gets or sets a value indicating whether the map application should close after transferring a map.")]
		public virtual bool CloseOnTransfer
		{
			// This defaults to true, so the application closes after a transfer unless the user
			// turns it off.
			get { return ReadBool("CloseOnTransfer", true); }
			set { WriteBool("CloseOnTransfer", value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether label addresses should be transferred to the report.
		/// </summary>
		[Description("Gets or sets a value indicating whether label addresses should be transferred to the report.")]
		public virtual bool TransferAddresses
		{
			get	{ return ReadBool("TransferAddresses", false); }
			set	{ WriteBool("TransferAddresses", value); }
		}

		/// <summary>
		/// Gets the proxy server configuration for use with web service calls.
		/// </summary>
		[Description("Gets the proxy server configuration for use with web service calls.")]
		public virtual IWebProxy Proxy
		{
			// This is read on each access, so later changes to the process-wide default proxy are
			// seen. Nothing is stored in the registry.
			get { return WebRequest.DefaultWebProxy; }
		}

		/// <summary>
		/// Gets or sets the registry path for storing application settings.
		/// </summary>
		[Description("Gets or sets the registry path for storing application settings.")]
		public virtual string RegistryPath
		{
			// This is null only if CreateSubKey failed in the constructor, because m_Subkey is
			// assigned only together with m_Registry.
			get { return m_Subkey; }
			set
			{
				// CreateSubKey opens the key under HKEY_CURRENT_USER, or creates it if absent, and
				// returns it writable.
				RegistryKey key = Registry.CurrentUser.CreateSubKey(value);
				// If the key cannot be opened, the previous key and path stay in use. The old key
				// is flushed, not closed (see Dispose), only after the new one is open.
				if (key != null)
				{
					if (m_Registry != null)
						m_Registry.Flush();
					m_Subkey = value;
					m_Registry = key;
				}
			}
		}

		/// <summary>
		/// Gets or sets a flag indicating whether addresses should be scrubbed into USPS standardized format.
		/// </summary>
		[Description("Gets or sets a flag indicating whether addresses should be scrubbed into USPS standardized format.")]
		public virtual bool ScrubAddresses
		{
			get { return ReadBool("ScrubAddresses", false); }
			set { WriteBool("ScrubAddresses", value); }
		}

		/// <summary>
		/// Gets or sets a flag indicating whether guidance should be shown for non-geocoded labels.
		/// </summary>
		[Description("Gets or sets a flag indicating whether guidance should be shown for non-geocoded labels.")]
		public virtual bool ShowGuidanceForNonGeocodedLabels
		{
			get { return ReadBool("ShowGuidanceForNonGeocodedLabels", true); }
			set { WriteBool("ShowGuidanceForNonGeocodedLabels", value); }
		}

		/// <summary>
		/// Indicates whether caption of a comparable sale label is "Sale" or "Comp"
		/// </summary>
		[Description("Indicates whether caption of a comparable sale label is \"Sale\" or \"Comp\"")]
		public virtual bool UseCompForSalesCaptions
		{
			get { return ReadBool("UseCompForSalesCaptions", true); }
			set { WriteBool("UseCompForSalesCaptions", value); }
		}

		/// <summary>
		/// Indicates whether property prices are shown on labels.
		/// </summary>
		[Description("Indicates whether property prices are shown on labels.")]
		public virtual bool ShowPriceOnLabels
		{
			get { return ReadBool("ShowPriceOnLabels", true); }
			set { WriteBool("ShowPriceOnLabels", value); }
		}

		/// <summary>
		/// Indicates whether the assessor's parcel number is shown on the subject label.
		/// </summary>
		[Description("Indicates whether the assessor's parcel number is shown on the subject label.")]
		public virtual bool ShowApnOnLabels
		{
			get { return ReadBool("ShowApnOnLabels", true); }
			set { WriteBool("ShowApnOnLabels", value); }
		}

		/// <summary>
		/// Indicates whether proximities are shown on the labels.
		/// </summary>
		[Description("Indicates whether proximities are shown on the labels.")]
		public virtual bool ShowProximityOnLabels
		{
			get { return ReadBool("ShowProximityOnLabels", true); }
			set { WriteBool("ShowProximityOnLabels", value); }
		}

		/// <summary>
		/// Indicates whether thumbnail images are shown on the labels.
		/// </summary>
		[Description("Indicates whether thumbnail images are shown on the labels.")]
		public virtual bool ShowThumbnailOnLabels
		{
			get { return ReadBool("ShowThumbnailOnLabels", true); }
			set { WriteBool("ShowThumbnailOnLabels", value); }
		}

		/// <summary>
		/// Indicates whether arrow or balloon labels are used.
		/// </summary>
		[Description("Indicates whether arrow or balloon labels are used.")]
		public virtual bool UseArrowLabels
		{
			get { return ReadBool("UseArrowLabels", false); }
			set { WriteBool("UseArrowLabels", value); }
		}

		/// <summary>
		/// Gets or sets the label scale factor.
		/// </summary>
		[Description("Gets or sets the label scale factor.")]
		public virtual int LabelScale
		{
			// The registry value name is LabelScaleTrackbar, not the property name. Renaming the
			// property does not move the stored value.
			get { return ReadInt("LabelScaleTrackbar", 2); }
			set { WriteInt("LabelScaleTrackbar", value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether proximity information should be transferred to the report.
		/// </summary>
		[Description("Gets or sets a value indicating whether proximity information should be transferred to the report.")]
		public virtual bool TransferProximities
		{
			get	{ return ReadBool("TransferProximities", true); }
			set	{ WriteBool("TransferProximities", value); }
		}

		/// <summary>
		/// Gets or sets the value of the application window's width when the last application session was terminated.
		/// </summary>
		[Description("Gets or sets the value of the application window's width when the last application session was terminated.")]
		public virtual int LastWindowWidth
		{
			get { return ReadInt("LastWindowWidth", 800); }
			set { WriteInt("LastWindowWidth", value); }
		}

		/// <summary>
		/// Gets or sets the value of the application window's height when the last application session was terminated.
		/// </summary>
		[Description("Gets or sets the value of the application window's height when the last application session was terminated.")]
		public virtual int LastWindowHeight
		{
			get { return ReadInt("LastWindowHeight", 526); }
			set { WriteInt("LastWindowHeight", value); }
		}

		/// <summary>
		/// Gets or sets the value of the application window's X-position when the last application session was terminated.
		/// </summary>
		[Description("Gets or sets the value of the application window's X-position when the last application session was terminated.")]
		public virtual int LastWindowX
		{
			get 
			{ 
				// Default centres the window on the primary screen using integer division, e.g. a
				// working area 1920 wide and a width of 800 give 960 - 400 = 560. A stored or
				// default value below 0 or beyond the working area width comes back as 0, not
				// recentred, so a position on a monitor left of the primary one returns 0.
				int x = ReadInt("LastWindowX", Screen.PrimaryScreen.WorkingArea.Width / 2 - LastWindowWidth / 2);
				if ((x < 0) || (x > SystemInformation.WorkingArea.Width))
					return 0;
				return x;
			}
			set { WriteInt("LastWindowX", value); }
		}

		/// <summary>
		/// Gets or sets the value of the application window's Y-position when the last application session was terminated.
		/// </summary>
		[Description("Gets or sets the value of the application window's Y-position when the last application session was terminated.")]
		public virtual int LastWindowY
		{
			get
			{
				// Same rule as LastWindowX, e.g. a working area 1040 high and a height of 526 give
				// 520 - 263 = 257. Anything below 0 or past the working area height returns 0.
				int y = ReadInt("LastWindowY", Screen.PrimaryScreen.WorkingArea.Height / 2 - LastWindowHeight / 2);
				if ((y < 0) || (y > SystemInformation.WorkingArea.Height))
					return 0;
				return y;
			}
			set { WriteInt("LastWindowY", value); }
		}

		/// <summary>
		/// Gets or sets the border color to use for subject labels.
		/// </summary>
		[Description("Gets or sets the border color to use for subject labels.")]
		public virtual Color SubjectLabelBorderColor
		{
			// Colors are stored as 32-bit ARGB integers with alpha in the high byte, so opaque
			// colors are negative numbers. FromArgb returns an unnamed color, so == against a
			// named color such as Color.Red is false even when the ARGB values match.
			get { return Color.FromArgb(ReadInt("SubjectLabelBorderColor", Color.Red.ToArgb())); }
			set { WriteInt("SubjectLabelBorderColor", value.ToArgb()); }
		}

		/// <summary>
		/// Gets or sets the text color to use for subject labels.
		/// </summary>
		[Description("Gets or sets the text color to use for subject labels.")]
		public virtual Color SubjectLabelTextColor
		{
			get { return Color.FromArgb(ReadInt("SubjectLabelTextColor", Color.Black.ToArgb())); }
			set { WriteInt("SubjectLabelTextColor", value.ToArgb()); }
		}

		/// <summary>
		/// Gets or sets the back color to use for subject labels.
		/// </summary>
		[Description("Gets or sets the back color to use for subject labels.")]
		public virtual Color SubjectLabelBackColor
		{
			get { return Color.FromArgb(ReadInt("SubjectLabelBackColor", Color.White.ToArgb())); }
			set { WriteInt("SubjectLabelBackColor", value.ToArgb()); }
		}

		/// <summary>
		/// Gets or sets the border color to use for comparable labels.
		/// </summary>
		[Description("Gets or sets the border color to use for comparable labels.")]
		public virtual Color ComparableLabelBorderColor
		{
			get { return Color.FromArgb(ReadInt("ComparableLabelBorderColor", Color.Green.ToArgb())); }
			set { WriteInt("ComparableLabelBorderColor", value.ToArgb()); }
		}

		/// <summary>
		/// Gets or sets the text color to use for comparable labels.
		/// </summary>
		[Description("Gets or sets the text color to use for comparable labels.")]
		public virtual Color ComparableLabelTextColor
		{
			get { return Color.FromArgb(ReadInt("ComparableLabelTextColor", Color.Black.ToArgb())); }
			set { WriteInt("ComparableLabelTextColor", value.ToArgb()); }
		}

		/// <summary>
		/// Gets or sets the back color to use for comparable labels.
		/// </summary>
		[Description("Gets or sets the back color to use for comparable labels.")]
		public virtual Color ComparableLabelBackColor
		{
			get { return Color.FromArgb(ReadInt("ComparableLabelBackColor", Color.White.ToArgb())); }
			set { WriteInt("ComparableLabelBackColor", value.ToArgb()); }
		}

		/// <summary>
		/// Gets or sets the border color to use for listing labels.
		/// </summary>
		[Description("Gets or sets the border color to use for listing labels.")]
		public virtual Color ListingLabelBorderColor
		{
			get { return Color.FromArgb(ReadInt("ListingLabelBorderColor", Color.Blue.ToArgb())); }
			set { WriteInt("ListingLabelBorderColor", value.ToArgb()); }
		}

		/// <summary>
		/// Gets or sets the text color to use for listing labels.
		/// </summary>
		[Description("Gets or sets the text color to use for listing labels.")]
		public virtual Color ListingLabelTextColor
		{
			get { return Color.FromArgb(ReadInt("ListingLabelTextColor", Color.Black.ToArgb())); }
			set { WriteInt("ListingLabelTextColor", value.ToArgb()); }
		}

		/// <summary>
		/// Gets or sets the back color to use for listing labels.
		/// </summary>
		[Description("Gets or sets the back color to use for listing labels.")]
		public virtual Color ListingLabelBackColor
		{
			get { return Color.FromArgb(ReadInt("ListingLabelBackColor", Color.White.ToArgb())); }
			set { WriteInt("ListingLabelBackColor", value.ToArgb()); }
		}

		/// <summary>
		/// Gets or sets the border color to use for rental labels.
		/// </summary>
		[Description("Gets or sets the border color to use for rental labels.")]
		public virtual Color RentalLabelBorderColor
		{
			get { return Color.FromArgb(ReadInt("RentalLabelBorderColor", Color.Purple.ToArgb())); }
			set { WriteInt("RentalLabelBorderColor", value.ToArgb()); }
		}

		/// <summary>
		/// Gets or sets the text color to use for rental labels.
		/// </summary>
		[Description("Gets or sets the text color to use for rental labels.")]
		public virtual Color RentalLabelTextColor
		{
			get { return Color.FromArgb(ReadInt("RentalLabelTextColor", Color.Black.ToArgb())); }
			set { WriteInt("RentalLabelTextColor", value.ToArgb()); }
		}

		/// <summary>
		/// Gets or sets the back color to use for rental labels.
		/// </summary>
		[Description("Gets or sets the back color to use for rental labels.")]
		public virtual Color RentalLabelBackColor
		{
			get { return Color.FromArgb(ReadInt("RentalLabelBackColor", Color.White.ToArgb())); }
			set { WriteInt("RentalLabelBackColor", value.ToArgb()); }
		}

		/// <summary>
		/// Gets or sets the border color to use for markups.
		/// </summary>
		[Description("Gets or sets the border color to use for markups.")]
		public Color MarkupBorderColor
		{
			// Unlike the label colors, the markup properties are not virtual and cannot be
			// overridden.
			get { return Color.FromArgb(ReadInt("MarkupBorderColor", Color.Black.ToArgb())); }
			set { WriteInt("MarkupBorderColor", value.ToArgb()); }
		}

		/// <summary>
		/// Gets or sets the back color to use for markups.
		/// </summary>
		[Description("Gets or sets the back color to use for markups.")]
		public Color MarkupBackColor
		{
			get { return Color.FromArgb(ReadInt("MarkupBackColor", Color.Yellow.ToArgb())); }
			set { WriteInt("MarkupBackColor", value.ToArgb()); }
		}

		/// <summary>
		/// Gets or sets the border size for markups.
		/// </summary>
		[Description("Gets or sets the border size for markups.")]
		public double MarkupBorderSize
		{
			get { return Convert.ToDouble(ReadString("MarkupBorderSize", "1")); }
			set { WriteString("MarkupBorderSize", value.ToString()); }
		}

		/// <summary>
		/// Gets or sets the opacity for markups.
		/// </summary>
		[Description("Gets or sets the opacity for markups.")]
		public double MarkupOpacity
		{
			// The getter does not read the stored value, so the setter's write has no effect on
			// what is returned.
			get { return 0.25; }
			set { WriteString("MarkupOpacity", value.ToString()); }
		}

		/// <summary>
		/// Gets the vendor-specific name of the application.
		/// </summary>
		[Description("Gets the vendor-specific name of the application.")]
		public virtual string ApplicationName
		{
			// This is a fixed name. Subclasses override it to change it.
			get { return "Location Maps"; }
		}

		#endregion
		#region Registry

		/// <summary>
		/// The registry key where settings are stored and retrieved.
		/// </summary>
		[Description("The registry key where settings are stored and retrieved.")]
		protected RegistryKey m_Registry;

		/// <summary>
		/// This is kept in step with m_Registry by the RegistryPath setter.
		/// </summary>
		private string m_Subkey;

		#endregion

		#region ISettings Members

		/// <summary>
		/// Resets the configuration settings to their default values.
		/// </summary>
		[Description("Resets the configuration settings to their default values.")]
		public virtual void Reset()
		{
			string[] names = {
				"CloseOnTransfer",
				"TransferAddresses",
				"ScrubAddresses",
				"ShowGuidanceForNonGeocodedLabels",
				"UseCompForSalesCaptions",
				"ShowPriceOnLabels",
				"ShowApnOnLabels",
				"ShowProximityOnLabels",
				"ShowThumbnailOnLabels",
				"UseArrowLabels",
				"LabelScaleTrackbar",
				"TransferProximities",
				"LastWindowWidth",
				"LastWindowHeight",
				"LastWindowX",
				"LastWindowY",
				"SubjectLabelBorderColor",
				"SubjectLabelTextColor",
				"SubjectLabelBackColor", 
				"ComparableLabelBorderColor", 
				"ComparableLabelTextColor",
				"ComparableLabelBackColor", 
				"ListingLabelBorderColor", 
				"ListingLabelTextColor",
				"ListingLabelBackColor", 
				"RentalLabelBorderColor", 
				"RentalLabelTextColor",
				"RentalLabelBackColor",
				"MarkupBorderColor", 
				"MarkupBackColor", 
				"MarkupBorderSize", 
				"MarkupOpacity"
			};

			// This deletes each value so the next read falls back to the getter's default. The key
			// itself stays, and values not listed here are left alone.
			foreach (string name in names)
			{
				// DeleteValue with false already tolerates a missing value. The GetValue check
				// only skips the call.
				if (m_Registry.GetValue(name) != null)
					m_Registry.DeleteValue(name, false);
			}
		}

		/// <summary>
		/// Saves the configuration settings.
		/// </summary>
		[Description("Saves the configuration settings.")]
		public virtual void Save()
		{
			// Flush forces pending registry writes to disk instead of leaving them to the system's
			// lazy write. It needs m_Registry to be open.
			m_Registry.Flush();
		}

		#endregion
	}
	#endregion
}
