using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using Service.Mapping.Lib;

namespace Service.Mapping.Forms
{
    /// <summary>
    /// The map window: the map of the address labels with its transfer panel, and the preferences.
    /// </summary>
    [Description("The map window: the map of the address labels with its transfer panel, and the preferences.")]
    public partial class MainForm : Form
    {
        /// <summary>
        /// The settings the form reads and writes.
        /// </summary>
        [Description("The settings the form reads and writes.")]
        protected SettingsProvider settings;

        private readonly DataTable addressesTable = CreateAddressesTable();

        /// <summary>
        /// Initializes the form, applies the map state (or the settings' label options when there is none) and
        /// starts loading the map.
        /// </summary>
        /// <param name="settings">The settings the form reads and writes.</param>
        /// <param name="applicationUrl">The URL of the web application under which to establish the session.</param>
        /// <param name="applicationId">The unique identifier of this mapping application.</param>
        /// <param name="securityToken">The security token to validate the session request.</param>
        /// <param name="mapState">The input map state, or an empty string.</param>
        [Description("Initializes the form, applies the map state and starts loading the map.")]
        public MainForm(SettingsProvider settings, string applicationUrl, string applicationId, string securityToken, string mapState)
        {
            this.settings = settings;
            InitializeComponents();
            Text = settings.ApplicationName;
            chkShowGuidanceForNonGeocodedLabels.Checked = settings.ShowGuidanceForNonGeocodedLabels;
            chkTransferProximities.Checked = settings.TransferProximities;
            mapLayout.Settings = settings;
            mapLayout.Addresses = addressesTable;
            if (!String.IsNullOrEmpty(mapState))
                SetMapXml(mapState);
            else
                SynchronizeMapStateWithSettingsProvider(settings);
            SynchronizeUiWithMapState();
            mapLayout.BeginLoad(applicationUrl, applicationId, securityToken);
        }

        /// <summary>
        /// Gets the address labels: one row per label, which the map shows.
        /// </summary>
        [Description("Gets the address labels: one row per label, which the map shows.")]
        public DataTable AddressesTable
        {
            get { return addressesTable; }
        }

        /// <summary>
        /// Gets or sets the map's size in pixels, which is also the size of its picture.
        /// </summary>
        [Description("Gets or sets the map's size in pixels, which is also the size of its picture.")]
        public Size MapSize
        {
            get { return mapLayout.Size; }
            set { mapLayout.Size = value; }
        }

        /// <summary>
        /// Gets or sets whether the user can work with the form; while not, the busy label is shown.
        /// </summary>
        [Description("Gets or sets whether the user can work with the form; while not, the busy label is shown.")]
        public bool UserInputEnabled
        {
            get
            {
                return tabControl.Enabled;
            }
            set
            {
                tabControl.Enabled = value;
                UseWaitCursor = !value;
                if (value)
                    busyLabel.Text = String.Empty;
                busyLabel.Visible = !value;
            }
        }

        /// <summary>
        /// Initializes form controls.
        /// </summary>
        [Description("Initializes form controls.")]
        protected virtual void InitializeComponents()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows an exception's message to the user.
        /// </summary>
        [Description("Shows an exception's message to the user.")]
        public void HandleException(Exception ex)
        {
            MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Returns a new bitmap of the map, which the caller disposes.
        /// </summary>
        [Description("Returns a new bitmap of the map, which the caller disposes.")]
        public Bitmap GetMapImage()
        {
            Bitmap bitmap = new Bitmap(mapLayout.Width, mapLayout.Height);
            mapLayout.DrawToBitmap(bitmap, new Rectangle(Point.Empty, mapLayout.Size));
            return bitmap;
        }

        /// <summary>
        /// Returns the map state as XML.
        /// </summary>
        [Description("Returns the map state as XML.")]
        public string GetMapXml()
        {
            using (StringWriter writer = new StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(writer, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true }))
                    new XmlSerializer(typeof(SerializableMapState)).Serialize(xmlWriter, mapLayout.State);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Applies a map state given as XML.
        /// </summary>
        [Description("Applies a map state given as XML.")]
        public void SetMapXml(string mapXml)
        {
            using (StringReader reader = new StringReader(mapXml))
                mapLayout.State = (SerializableMapState)new XmlSerializer(typeof(SerializableMapState)).Deserialize(reader);
        }

        /// <summary>
        /// Puts the settings' label options into the map state.
        /// </summary>
        [Description("Puts the settings' label options into the map state.")]
        public void SynchronizeMapStateWithSettingsProvider(SettingsProvider settingsProvider)
        {
            mapLayout.ShowProximityOnLabels = settingsProvider.ShowProximityOnLabels;
            mapLayout.ShowThumbnailOnLabels = settingsProvider.ShowThumbnailOnLabels;
        }

        /// <summary>
        /// Puts the map state's label options into the settings.
        /// </summary>
        [Description("Puts the map state's label options into the settings.")]
        public void SynchronizeSettingsProviderWithMapState(SettingsProvider settingsProvider)
        {
            settingsProvider.ShowProximityOnLabels = mapLayout.ShowProximityOnLabels;
            settingsProvider.ShowThumbnailOnLabels = mapLayout.ShowThumbnailOnLabels;
        }

        /// <summary>
        /// Sets the label option checkboxes from the map state.
        /// </summary>
        [Description("Sets the label option checkboxes from the map state.")]
        public void SynchronizeUiWithMapState()
        {
            chkShowProximityOnLabels.Checked = mapLayout.ShowProximityOnLabels;
            chkShowThumbnailOnLabels.Checked = mapLayout.ShowThumbnailOnLabels;
        }

        /// <summary>
        /// Gives each address row without a latitude or longitude the one the map state holds for its ID.
        /// </summary>
        [Description("Gives each address row without a latitude or longitude the one the map state holds for its ID.")]
        public void SynchronizeAddressesWithMapState()
        {
            SerializableMapState state = mapLayout.State;
            foreach (DataRow row in addressesTable.Rows)
            {
                SerializableLabelManagerState label = state.Labels.Find(l => l.ID == row["ID"] as string);
                if (label == null)
                    continue;
                if (row["Latitude"] == DBNull.Value && label.Latitude.HasValue)
                    row["Latitude"] = label.Latitude.Value;
                if (row["Longitude"] == DBNull.Value && label.Longitude.HasValue)
                    row["Longitude"] = label.Longitude.Value;
            }
        }

        /// <summary>
        /// Writes the window's position and size to the settings.
        /// </summary>
        [Description("Writes the window's position and size to the settings.")]
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            settings.LastWindowX = bounds.X;
            settings.LastWindowY = bounds.Y;
            settings.LastWindowWidth = bounds.Width;
            settings.LastWindowHeight = bounds.Height;
            base.OnFormClosed(e);
        }

        private static DataTable CreateAddressesTable()
        {
            DataTable table = new DataTable("Addresses");
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("Visible", typeof(bool));
            table.Columns.Add("Type", typeof(short));
            foreach (string name in new[] { "Caption", "Address", "Locality", "AdminDistrict", "PostalCode", "Country", "Information" })
                table.Columns.Add(name, typeof(string));
            table.Columns.Add("Latitude", typeof(double));
            table.Columns.Add("Longitude", typeof(double));
            table.Columns.Add("Confidence", typeof(string));
            table.Columns.Add("Bitmap", typeof(byte[]));
            return table;
        }

        private void HandleShowGuidanceCheckBoxClick(object sender, EventArgs e)
        {
            settings.ShowGuidanceForNonGeocodedLabels = chkShowGuidanceForNonGeocodedLabels.Checked;
            mapLayout.Invalidate();
        }

        private void HandleTransferProximitiesCheckBoxClick(object sender, EventArgs e)
        {
            settings.TransferProximities = chkTransferProximities.Checked;
        }

        private void HandleShowProximityCheckBoxClick(object sender, EventArgs e)
        {
            mapLayout.ShowProximityOnLabels = chkShowProximityOnLabels.Checked;
        }

        private void HandleShowThumbnailCheckBoxClick(object sender, EventArgs e)
        {
            mapLayout.ShowThumbnailOnLabels = chkShowThumbnailOnLabels.Checked;
        }

        private void HandleSaveButtonClick(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Filter = "PNG image (*.png)|*.png|Bitmap (*.bmp)|*.bmp|JPEG image (*.jpg)|*.jpg";
                    dialog.FileName = "map.png";
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                        return;
                    ImageFormat[] formats = { ImageFormat.Png, ImageFormat.Bmp, ImageFormat.Jpeg };
                    using (Bitmap image = GetMapImage())
                        image.Save(dialog.FileName, formats[Math.Max(0, dialog.FilterIndex - 1)]);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void HandleCopyButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The clipboard keeps the bitmap: Mono's does not copy it.
                Clipboard.SetImage(GetMapImage());
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
    }
}
