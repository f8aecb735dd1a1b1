namespace Service.Mapping.Brivirix.QuataLix
{
	using System;
	using System.Windows.Forms;
	using Microsoft.Win32;

	/// <summary>
	/// Implements configuration settings used by the mapping application as read-only.
	/// </summary>
	[System.ComponentModel.Description("Implements configuration settings used by the mapping application as read-only.")]
	internal class QuataLixSettingsReader : QuataLixSettings
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Service.Mapping.Brivirix.QuataLix.QuataLixSettingsReader">QuataLixSettingsReader</see> class.
		/// </summary>
		/// <param name="registryPath">The registry path under the local machine key for storing application settings.</param>
		[System.ComponentModel.Description("Initializes a new instance of the QuataLixSettingsReader class.")]
		public QuataLixSettingsReader(string registryPath) : base(registryPath)
		{
		}

		/// <summary>
		/// Reads a boolean value from the registry.
		/// </summary>
		/// <param name="name">The name of the registry value.</param>
		/// <param name="defaultValue">The default value of the registry value.</param>
		/// <returns>
		/// The registry value if it exists; otherwise, the default value.
		/// </returns>
		[System.ComponentModel.Description("Reads a boolean value from the registry.")]
		protected override bool ReadBool(string name, bool defaultValue)
		{
			// Convert.ToBoolean accepts both a stored number (0 = false) and a "True"/"False"
			// string. Any failure, such as an unparsable string, falls back to the default. The
			// default is also passed to GetValue for a missing value.
			try
			{
				return Convert.ToBoolean(m_Registry.GetValue(name, defaultValue));
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Reads an integer value from the registry.
		/// </summary>
		/// <param name="name">The name of the registry value.</param>
		/// <param name="defaultValue">The default value of the registry value.</param>
		/// <returns>
		/// The registry value if it exists; otherwise, the default value.
		/// </returns>
		[System.ComponentModel.Description("Reads an integer value from the registry.")]
		protected override int ReadInt(string name, int defaultValue)
		{
			try
			{
				// This is an unboxing cast, so it only succeeds when the stored value is a boxed
				// int. A value saved as a string, such as "800", throws and the default is
				// returned.
				return (int)m_Registry.GetValue(name, defaultValue);
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Reads a string value from the registry.
		/// </summary>
		/// <param name="name">The name of the registry value.</param>
		/// <param name="defaultValue">The default value of the registry value.</param>
		/// <returns>
		/// The registry value if it exists; otherwise, the default value.
		/// </returns>
		[System.ComponentModel.Description("Reads a string value from the registry.")]
		protected override string ReadString(string name, string defaultValue)
		{
			try
			{
				// A stored value of any non-string type fails the cast and yields the default.
				return (string)m_Registry.GetValue(name, defaultValue);
			}
			catch
			{
				return defaultValue;
			}
		}
	}

	/// <summary>
	/// Implements configuration settings used by the mapping application as write-only.
	/// </summary>
	[System.ComponentModel.Description("Implements configuration settings used by the mapping application as write-only.")]
	internal class QuataLixSettingsWriter : QuataLixSettings
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Service.Mapping.Brivirix.QuataLix.QuataLixSettingsWriter">QuataLixSettingsWriter</see> class.
		/// </summary>
		/// <param name="registryPath">The registry path under the local machine key for storing application settings.</param>
		[System.ComponentModel.Description("Initializes a new instance of the QuataLixSettingsWriter class.")]
		public QuataLixSettingsWriter(string registryPath) : base(registryPath)
		{
		}

		/// <summary>
		/// Writes a boolean value to the registry.
		/// </summary>
		/// <param name="name">The name of the registry value.</param>
		/// <param name="value">The value of the registry value.</param>
		[System.ComponentModel.Description("Writes a boolean value to the registry.")]
		protected override void WriteBool(string name, bool value)
		{
			// Each write is flushed at once, so a reader over the same path sees it without
			// waiting for the key to close.
			m_Registry.SetValue(name, value);
			m_Registry.Flush();
		}

		/// <summary>
		/// Writes an integer value to the registry.
		/// </summary>
		/// <param name="name">The name of the registry value.</param>
		/// <param name="value">The value of the registry value.</param>
		[System.ComponentModel.Description("Writes an integer value to the registry.")]
		protected override void WriteInt(string name, int value)
		{
			m_Registry.SetValue(name, value);
			m_Registry.Flush();
		}

		/// <summary>
		/// Writes a string value to the registry.
		/// </summary>
		/// <param name="name">The name of the registry value.</param>
		/// <param name="value">The value of the registry value.</param>
		[System.ComponentModel.Description("Writes a string value to the registry.")]
		protected override void WriteString(string name, string value)
		{
			m_Registry.SetValue(name, value);
			m_Registry.Flush();
		}
	}

	/// <summary>
	/// Implements configuration settings used by the mapping application as write-only.
	/// </summary>
	[System.ComponentModel.Description("Implements configuration settings used by the mapping application as write-only.")]
	internal class QuataLixSettingsProvider : QuataLixSettingsReader
	{
		/// <summary>
		/// This writer is created only in the RegistryPath setter. Every property setter below goes
		/// through it, so RegistryPath must be assigned through this class before any setting is
		/// written.
		/// </summary>
		private QuataLixSettingsWriter settingsWriter;

		/// <summary>
		/// Initializes a new instance of the <see cref="Service.Mapping.Brivirix.QuataLix.QuataLixSettingsProvider">QuataLixSettingsProvider</see> class.
		/// </summary>
		/// <param name="registryPath">The registry path under the local machine key for storing application settings.</param>
		[System.ComponentModel.Description("Initializes a new instance of the QuataLixSettingsProvider class.")]
		public QuataLixSettingsProvider(string registryPath) : base(registryPath)
		{
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// true if managed resources should be disposed; otherwise, false.
		/// </param>
		[System.ComponentModel.Description("Cleans up any resources being used.")]
		protected override void Dispose(bool disposing)
		{
			// The writer is released here, and the reader's own key by the base.
			if (disposing)
			{
				if (settingsWriter != null)
				{
					settingsWriter.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	
		/// <summary>
		/// Gets or sets the registry path for storing application settings.
		/// </summary>
		[System.ComponentModel.Description("Gets or sets the registry path for storing application settings.")]
		public override string RegistryPath
		{
			get
			{
				return base.RegistryPath;
			}
			set
			{
				// The writer is created on the first assignment. Later assignments reuse it and
				// point it at the new path.
				if (settingsWriter == null)
				{
					settingsWriter = new QuataLixSettingsWriter(value);
				}
				// The reader base and the writer are kept on the same path, so each getter reads
				// back what the matching setter stored.
				base.RegistryPath = value;
				settingsWriter.RegistryPath = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the map application should close after transferring a map.
		/// </summary>
        [System.ComponentModel.Description("Gets or sets a value indicating whether the map application should close after transferring a map.")]
        public override bool CloseOnTransfer
        {
			get
			{
				return base.CloseOnTransfer;
			}
			set
			{
				// Writes go through the writer and reads come from the reader base, so the getter
				// returns the flushed registry value, not a cached field.
				settingsWriter.CloseOnTransfer = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether label addresses should be transferred to the report.
		/// </summary>
		[System.ComponentModel.Description("Gets or sets a value indicating whether label addresses should be transferred to the report.")]
		public override bool TransferAddresses
		{
			get
			{
				return base.TransferAddresses;
			}
			set
			{
				settingsWriter.TransferAddresses = value;
			}
		}

		/// <summary>
		/// Gets or sets a flag indicating whether addresses should be scrubbed into USPS standardized format.
		/// </summary>
		[System.ComponentModel.Description("Gets or sets a flag indicating whether addresses should be scrubbed into USPS standardized format.")]
		public override bool ScrubAddresses
		{
			get
			{
				return base.ScrubAddresses;
			}
			set
			{
				settingsWriter.ScrubAddresses = value;
			}
		}

		/// <summary>
		/// Gets or sets a flag indicating whether guidance should be shown for non-geocoded labels.
		/// </summary>
		[System.ComponentModel.Description("Gets or sets a flag indicating whether guidance should be shown for non-geocoded labels.")]
		public override bool ShowGuidanceForNonGeocodedLabels
		{
			get
			{
				return base.ShowGuidanceForNonGeocodedLabels;
			}
			set
			{
				settingsWriter.ShowGuidanceForNonGeocodedLabels = value;
			}
		}

		/// <summary>
		/// Indicates whether caption of a comparable sale label is "Sale" or "Comp"
		/// </summary>
		[System.ComponentModel.Description("Indicates whether caption of a comparable sale label is \"Sale\" or \"Comp\"")]
		public override bool UseCompForSalesCaptions
		{
			get
			{
				return base.UseCompForSalesCaptions;
			}
			set
			{
				settingsWriter.UseCompForSalesCaptions = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether proximity information should be transferred to the report.
		/// </summary>
		[System.ComponentModel.Description("Gets or sets a value indicating whether proximity information should be transferred to the report.")]
		public override bool TransferProximities
		{
			get
			{
				return base.TransferProximities;
			}
			set
			{
				settingsWriter.TransferProximities = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the application window's width when the last application session was terminated.
		/// </summary>
		[System.ComponentModel.Description("Gets or sets the value of the application window's width when the last application session was terminated.")]
		public override int LastWindowWidth
		{
			get
			{
				return base.LastWindowWidth;
			}
			set
			{
				settingsWriter.LastWindowWidth = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the application window's height when the last application session was terminated.
		/// </summary>
		[System.ComponentModel.Description("Gets or sets the value of the application window's height when the last application session was terminated.")]
		public override int LastWindowHeight
		{
			get
			{
				return base.LastWindowHeight;
			}
			set
			{
				settingsWriter.LastWindowHeight = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the application window's X-position when the last application session was terminated.
		/// </summary>
		[System.ComponentModel.Description("Gets or sets the value of the application window's X-position when the last application session was terminated.")]
		public override int LastWindowX
		{
			get
			{
				return base.LastWindowX;
			}
			set
			{
				settingsWriter.LastWindowX = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the application window's Y-position when the last application session was terminated.
		/// </summary>
		[System.ComponentModel.Description("Gets or sets the value of the application window's Y-position when the last application session was terminated.")]
		public override int LastWindowY
		{
			get
			{
				return base.LastWindowY;
			}
			set
			{
				settingsWriter.LastWindowY = value;
			}
		}
	}
}
