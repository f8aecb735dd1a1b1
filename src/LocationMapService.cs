namespace Service.Mapping.Brivirix.QuataLix
{
	using System;
	using Microsoft.Win32;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using System.Data;
	using System.Drawing;
	using System.IO;
	using System.Xml;

	/// <summary>
	/// COM automation class for the location map service.
	/// </summary>
	[Guid("33CC5481-1B8E-49cf-A109-BD3B414ED540")]
	[System.ComponentModel.Description("COM automation class for the location map service.")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ILocationMapService))]
	[ComSourceInterfaces(typeof(ILocationMapServiceEvents))]
	[ProgId("Service.Mapping.Brivirix.QuataLix")]
	public class LocationMapService : ILocationMapService
	{
		/// <summary>
		/// This stays null until Initialize succeeds and is set back to null when initialization
		/// fails. CheckInitialized depends on that.
		/// </summary>
		private MapForm m_MapForm = null;
		private QuataLixSettingsProvider m_Settings;

		/// <summary>
		/// Initializes a new instance of the LocationMapService COM automation class.
		/// </summary>
		[System.ComponentModel.Description("Initializes a new instance of the LocationMapService COM automation class.")]
		public LocationMapService()
		{
			// Called before any form is created, because visual styles only apply to controls
			// created afterwards.
			Application.EnableVisualStyles();
		}

		/// <summary>
		/// Adds an address label to the map labels collection.
		/// </summary>
		/// <param name="id">The unique identifier of the label.</param>
		/// <param name="type">The label type (0=Address, 1=Address Request, 2=Comp, 3=Subject, 4=Hospital, 5=Library, 6=Police, 7=Fire, 8=School, 
		/// 9=Other, 10=Retail, 12=Employment, 13=Storage, 14=Resales, 15=Rental Listing).</param>
		/// <param name="caption">The caption of the label.</param>
		/// <param name="address">The street address of the label.</param>
		/// <param name="locality">The locality (typically a city) of the label.</param>
		/// <param name="adminDistrict">The administrative district (typically a state) of the label.</param>
		/// <param name="postalCode">The postal code (typically a ZIP code) of the label.</param>
		/// <param name="country">The country of the label.</param>
		/// <param name="information">The information text of the label.</param>
		/// <param name="latitude">The geodetic latitude, in decimal degrees, of the geocoded location. Set to 0 if unknown.</param>
		/// <param name="longitude">The geodetic longitude, in decimal degrees, of the geocoded location. Set to 0 if unknown.</param>
		/// <param name="confidence">The geocoding confidence level.</param>
		/// <param name="bitmap">The label thumbnail bitmap (bitmap bytes must be in BITMAPINFOHEADER/BI_RGB format; typical width and height is 32x32).</param>
		[System.ComponentModel.Description("Adds an address label to the map labels collection.")]
		public void AddAddressLabel(
			string id,
			int type,
			string caption,
			string address,
			string locality,
			string adminDistrict,
			string postalCode,
			string country,
			string information,
			double latitude,
			double longitude,
			string confidence,
			byte[] bitmap)
		{
			try
			{
				// Throws before the table is touched, so nothing is added unless initialization
				// succeeded.
				CheckInitialized();
				DataRow row = m_MapForm.AddressesTable.NewRow();
				row["ID"] = id;
				row["Visible"] = true;
				row["Type"] = type;
				row["Caption"] = caption;
				row["Address"] = address;
				row["Locality"] = locality;
				row["AdminDistrict"] = adminDistrict;
				row["PostalCode"] = postalCode;
				row["Country"] = country;
				row["Information"] = information;
				// Zero means unknown and is stored as DBNull, so an exact 0 coordinate cannot be
				// kept. For example, latitude 0 with longitude -97.5 stores a null latitude and
				// -97.5. GetAddressLabel maps DBNull back to 0.
				row["Latitude"] = (latitude != 0 ? (object)latitude : DBNull.Value);
				row["Longitude"] = (longitude != 0 ? (object)longitude : DBNull.Value);
				row["Confidence"] = confidence;
				row["Bitmap"] = bitmap;
				m_MapForm.AddressesTable.Rows.Add(row);
			}
			catch (Exception ex)
			{
				// The message is shown to the user, then rethrown with its stack intact so the COM
				// caller still receives the failure.
				MessageBox.Show(ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Checks if the class has been initialized.
		/// </summary>
		/// <exception cref="Exception">Thrown if the class is not initialized.</exception>
		private void CheckInitialized()
		{
			// Both the form and the settings must exist, and the form must report Initialized.
			// Every other state, including Initializing, throws.
			if (m_MapForm != null && m_Settings != null)
			{
				if (m_MapForm.InitializationState == InitializationState.Initialized)
				{
					return;
				}
			}
			throw new Exception("Not initialized");
		}

		/// <summary>
		/// Gets the attributes of an address label from the map labels collection.
		/// </summary>
		/// <param name="id">The unique identifier of the label.</param>
		/// <param name="type">The label type (0=Address, 1=Address Request, 2=Comp, 3=Subject, 4=Hospital, 5=Library, 6=Police, 7=Fire, 8=School, 
		/// 9=Other, 10=Retail, 12=Employment, 13=Storage, 14=Resales, 15=Rental Listing).</param>
		/// <param name="caption">The caption of the label.</param>
		/// <param name="address">The street address of the label.</param>
		/// <param name="locality">The locality (typically a city) of the label.</param>
		/// <param name="adminDistrict">The administrative district (typically a state) of the label.</param>
		/// <param name="postalCode">The postal code (typically a ZIP code) of the label.</param>
		/// <param name="country">The country of the label.</param>
		/// <param name="information">The information text of the label.</param>
		/// <param name="latitude">The geodetic latitude, in decimal degrees, of the geocoded location. Set to 0 if unknown.</param>
		/// <param name="longitude">The geodetic longitude, in decimal degrees, of the geocoded location. Set to 0 if unknown.</param>
		/// <param name="confidence">The geocoding confidence level.</param>
		[System.ComponentModel.Description("Gets the attributes of an address label from the map labels collection.")]
		public bool GetAddressLabel(
			string id,
			out int type,
			out string caption,
			out string address,
			out string locality,
			out string adminDistrict,
			out string postalCode,
			out string country,
			out string information,
			out double latitude,
			out double longitude,
			out string confidence)
		{
			CheckInitialized();
			// Single quotes are doubled to escape them inside the Select expression literal. For
			// example, O'Brien becomes [ID] = 'O''Brien'. A null id is searched as an empty
			// string. With duplicate IDs only the first match is returned.
			DataRow[] rows = m_MapForm.AddressesTable.Select("[ID] = '" + (id ?? String.Empty).Replace("'", "''") + "'");
			if (rows.Length > 0)
			{
				DataRow row = rows[0];
				// This cast unboxes, so it only succeeds if the Type column holds Int16 values.
				type = (short)row["Type"];
				caption = (row["Caption"] != DBNull.Value ? (string)row["Caption"] : String.Empty);
				address = (row["Address"] != DBNull.Value ? (string)row["Address"] : String.Empty);
				locality = (row["Locality"] != DBNull.Value ? (string)row["Locality"] : String.Empty);
				adminDistrict = (row["AdminDistrict"] != DBNull.Value ? (string)row["AdminDistrict"] : String.Empty);
				postalCode = (row["PostalCode"] != DBNull.Value ? (string)row["PostalCode"] : String.Empty);
				country = (row["Country"] != DBNull.Value ? (string)row["Country"] : String.Empty);
				information = (row["Information"] != DBNull.Value ? (string)row["Information"] : String.Empty);
				latitude = (row["Latitude"] != DBNull.Value ? (double)row["Latitude"] : 0);
				longitude = (row["Longitude"] != DBNull.Value ? (double)row["Longitude"] : 0);
				confidence = (row["Confidence"] != DBNull.Value ? (string)row["Confidence"] : String.Empty);
				return true;
			}
			else
			{
				// Out parameters must all be assigned, so a missing ID yields zeros and empty
				// strings with a false result.
				type = 0;
				caption = String.Empty;
				address = String.Empty;
				locality = String.Empty;
				adminDistrict = String.Empty;
				postalCode = String.Empty;
				country = String.Empty;
				information = String.Empty;
				latitude = 0;
				longitude = 0;
				confidence = String.Empty;
				return false;
			}
		}

		/// <summary>
		/// Handles the map form closed event.
		/// </summary>
		private void HandleMapFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// An exception from the host's handler is shown and swallowed so it does not propagate
			// into the form's close sequence.
			if (OnFormClosed != null)
			{
				try
				{
					OnFormClosed();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		/// <summary>
		/// Handles the map form transfer event.
		/// </summary>
		private void HandleMapTransfer(object sender, EventArgs e)
		{
			if (OnMapCaptured != null)
			{
				String mapState = String.Empty;
				Image sourceImage = null;
				MemoryStream imageStream = null;
				StringWriter stringWriter = null;
				try
				{
					// When proximities are not transferred, each label's Proximity element is
					// removed from a copy of the map state. The form's own state is left
					// unchanged.
					if (m_Settings.TransferProximities == false)
					{
						XmlDocument xmlDocument = new XmlDocument();
						// With no resolver, external DTDs and entities in the state XML are not
						// fetched.
						xmlDocument.XmlResolver = null;
						xmlDocument.LoadXml(m_MapForm.MapState);
						XmlNodeList nodes = xmlDocument.DocumentElement.SelectNodes("/SerializableMapState/Labels/SerializableLabelManagerState");
						foreach (XmlNode node in nodes)
						{
							node.RemoveChild(node.SelectSingleNode("Proximity"));
						}
						stringWriter = new StringWriter();
						xmlDocument.WriteTo(new XmlTextWriter(stringWriter));
						mapState = stringWriter.ToString();
					}
					else
					{
						mapState = m_MapForm.MapState;
					}
					// The image is disposed in the finally block, so this handler owns it once it
					// is fetched.
					sourceImage = m_MapForm.MapImage;
					imageStream = new MemoryStream();
					// The host receives the picture as BMP-encoded bytes.
					sourceImage.Save(imageStream, System.Drawing.Imaging.ImageFormat.Bmp);
					// The host receives the state XML and image bytes only if every step above
					// succeeded.
					OnMapCaptured(mapState, imageStream.ToArray());
				}
				catch (Exception ex)
				{
					// Failures are shown and swallowed, so the host gets no capture event for this
					// transfer.
					MessageBox.Show(ex.Message);
				}
				finally
				{
					if (stringWriter != null)
					{
						stringWriter.Dispose();
					}
					if (imageStream != null)
					{
						imageStream.Dispose();
					}
					if (sourceImage != null)
					{
						sourceImage.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Initializes the application.
		/// </summary>
		/// <param name="settingsRegistryPath">The registry path under the local machine key for storing application settings.</param>
		/// <param name="applicationURL">The URL of the web application under which to establish the session.</param>
		/// <param name="applicationId">The unique identifier of this mapping application in the QuataLix Report Services database.</param>
		/// <param name="securityToken">The security token to validate the session request.</param>
		/// <param name="mapState">The input map state.</param>
		/// <param name="mapWidth">The map width (in pixels).</param>
		/// <param name="mapHeight">The map height (in pixels).</param>
		[System.ComponentModel.Description("Initializes the application.")]
		public void Initialize(
			string settingsRegistryPath,
			string applicationURL,
			string applicationId,
			string securityToken,
			string mapState,
			int mapWidth,
			int mapHeight)
		{
			SplashForm splash = new SplashForm();
			try
			{
				splash.Show();
				m_Settings = new QuataLixSettingsProvider(settingsRegistryPath);
				m_MapForm = new MapForm(m_Settings, applicationURL, applicationId, securityToken, mapState);
				m_MapForm.FormClosed += new FormClosedEventHandler(HandleMapFormClosed);
				m_MapForm.Transfer += new EventHandler(HandleMapTransfer);
				m_MapForm.MapSize = new Size(mapWidth, mapHeight);
				// Messages are pumped on the calling thread until the form leaves Initializing.
				// This blocks the caller while the splash keeps painting.
				while (m_MapForm.InitializationState == InitializationState.Initializing)
				{
					Application.DoEvents();
				}
				// A failed form is disposed and cleared, so CheckInitialized below throws "Not
				// initialized" to the caller.
				if (m_MapForm.InitializationState == InitializationState.InitializationFailure)
				{
					m_MapForm.Dispose();
					m_MapForm = null;
				}
				CheckInitialized();
			}
			finally
			{
				// The splash is closed and released whether initialization succeeded or threw.
				splash.Close();
				splash.Dispose();
			}
		}

		/// <summary>
		/// Occurs after the map form is closed.
		/// </summary>
		[System.ComponentModel.Description("Occurs after the map form is closed.")]
		private event MapFormClosedEventHandler OnFormClosed;
		
		/// <summary>
		/// Occurs when a map has been captured.
		/// </summary>
		[System.ComponentModel.Description("Occurs when a map has been captured.")]
		private event MapCapturedEventHandler OnMapCaptured;

		/// <summary>
		/// Shows the map form.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I4)]
		[System.ComponentModel.Description("Shows the map form.")]
		public void Show()
		{
			CheckInitialized();
			m_MapForm.ShowInTaskbar = true;
			m_MapForm.Show();
		}

		/// <summary>
		/// Shows the map form as a modal dialog box.
		/// </summary>
		/// <returns>An integer value (C-style Boolean, where non-zero = true, and zero = false) indicating if the report was transferred.</returns>
		[return: MarshalAs(UnmanagedType.I4)]
		[System.ComponentModel.Description("Shows the map form as a modal dialog box.")]
		public int ShowDialog()
		{
			CheckInitialized();
			m_MapForm.MinimizeBox = false;
			// The DialogResult is returned as its numeric value, where None is 0.
			return (int)m_MapForm.ShowDialog();
		}

		/// <summary>
		/// Closes the map form.
		/// </summary>
		[System.ComponentModel.Description("Closes the map form.")]
		public void Close()
		{
			CheckInitialized();
			m_MapForm.Close();
		}
	}
}
