using Service.Mapping.Lib.Forms;

namespace Service.Mapping.Forms
{
    public partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabMap;
        private System.Windows.Forms.Panel pnlMap;
        private System.Windows.Forms.GroupBox grpLabelOptions;
        private System.Windows.Forms.CheckBox chkShowGuidanceForNonGeocodedLabels;
        private System.Windows.Forms.CheckBox chkTransferProximities;
        private System.Windows.Forms.CheckBox chkShowProximityOnLabels;
        private System.Windows.Forms.CheckBox chkShowThumbnailOnLabels;

        /// <summary>
        /// The preferences tab.
        /// </summary>
        protected System.Windows.Forms.TabPage tabPreferences;

        /// <summary>
        /// The strip above the map.
        /// </summary>
        protected System.Windows.Forms.Panel pnlMapControls;

        /// <summary>
        /// The map.
        /// </summary>
        protected MapControl mapLayout;

        /// <summary>
        /// The panel right of the map.
        /// </summary>
        protected System.Windows.Forms.Panel pnlRight;

        /// <summary>
        /// The transfer panel at the top of the right panel.
        /// </summary>
        protected System.Windows.Forms.Panel pnlTransfer;

        /// <summary>
        /// Saves the map picture to a file.
        /// </summary>
        protected System.Windows.Forms.Button btnSave;

        /// <summary>
        /// Copies the map picture to the clipboard.
        /// </summary>
        protected System.Windows.Forms.Button btnCopy;

        /// <summary>
        /// The geocoding options.
        /// </summary>
        protected System.Windows.Forms.GroupBox grpGeocodeOptions;

        /// <summary>
        /// The transfer options.
        /// </summary>
        protected System.Windows.Forms.GroupBox grpTransferOptions;

        /// <summary>
        /// Tells what the form is busy with while user input is disabled.
        /// </summary>
        protected System.Windows.Forms.Label busyLabel;

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Instantiate the Form Components and Controls
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabMap = new System.Windows.Forms.TabPage();
            this.pnlMap = new System.Windows.Forms.Panel();
            this.mapLayout = new MapControl();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlTransfer = new System.Windows.Forms.Panel();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlMapControls = new System.Windows.Forms.Panel();
            this.tabPreferences = new System.Windows.Forms.TabPage();
            this.grpGeocodeOptions = new System.Windows.Forms.GroupBox();
            this.chkShowGuidanceForNonGeocodedLabels = new System.Windows.Forms.CheckBox();
            this.grpTransferOptions = new System.Windows.Forms.GroupBox();
            this.chkTransferProximities = new System.Windows.Forms.CheckBox();
            this.grpLabelOptions = new System.Windows.Forms.GroupBox();
            this.chkShowProximityOnLabels = new System.Windows.Forms.CheckBox();
            this.chkShowThumbnailOnLabels = new System.Windows.Forms.CheckBox();
            this.busyLabel = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tabMap.SuspendLayout();
            this.pnlMap.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlTransfer.SuspendLayout();
            this.tabPreferences.SuspendLayout();
            this.grpGeocodeOptions.SuspendLayout();
            this.grpTransferOptions.SuspendLayout();
            this.grpLabelOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabMap);
            this.tabControl.Controls.Add(this.tabPreferences);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(3, 3);
            this.tabControl.Size = new System.Drawing.Size(778, 472);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.TabIndex = 0;
            // 
            // tabMap
            // 
            this.tabMap.Controls.Add(this.pnlMap);
            this.tabMap.Controls.Add(this.pnlRight);
            this.tabMap.Controls.Add(this.pnlMapControls);
            this.tabMap.Location = new System.Drawing.Point(4, 22);
            this.tabMap.Size = new System.Drawing.Size(770, 446);
            this.tabMap.Name = "tabMap";
            this.tabMap.Padding = new System.Windows.Forms.Padding(3);
            this.tabMap.Text = "Map";
            this.tabMap.UseVisualStyleBackColor = true;
            // 
            // pnlMap
            // 
            this.pnlMap.AutoScroll = true;
            this.pnlMap.Controls.Add(this.mapLayout);
            this.pnlMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMap.Location = new System.Drawing.Point(3, 34);
            this.pnlMap.Size = new System.Drawing.Size(605, 409);
            this.pnlMap.Name = "pnlMap";
            // 
            // mapLayout
            // 
            this.mapLayout.Location = new System.Drawing.Point(0, 0);
            this.mapLayout.Name = "mapLayout";
            this.mapLayout.TabIndex = 0;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.pnlTransfer);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(608, 34);
            this.pnlRight.Size = new System.Drawing.Size(159, 409);
            this.pnlRight.Name = "pnlRight";
            // 
            // pnlTransfer
            // 
            this.pnlTransfer.Controls.Add(this.btnCopy);
            this.pnlTransfer.Controls.Add(this.btnSave);
            this.pnlTransfer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTransfer.Location = new System.Drawing.Point(0, 0);
            this.pnlTransfer.Size = new System.Drawing.Size(159, 119);
            this.pnlTransfer.Name = "pnlTransfer";
            // 
            // btnCopy
            // 
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Text = "&Copy";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.HandleCopyButtonClick);
            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Sa&ve...";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.HandleSaveButtonClick);
            // 
            // pnlMapControls
            // 
            this.pnlMapControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMapControls.Location = new System.Drawing.Point(3, 3);
            this.pnlMapControls.Name = "pnlMapControls";
            this.pnlMapControls.Size = new System.Drawing.Size(764, 31);
            // 
            // tabPreferences
            // 
            this.tabPreferences.Controls.Add(this.grpGeocodeOptions);
            this.tabPreferences.Controls.Add(this.grpTransferOptions);
            this.tabPreferences.Controls.Add(this.grpLabelOptions);
            this.tabPreferences.Location = new System.Drawing.Point(4, 22);
            this.tabPreferences.Size = new System.Drawing.Size(770, 446);
            this.tabPreferences.Name = "tabPreferences";
            this.tabPreferences.Padding = new System.Windows.Forms.Padding(3);
            this.tabPreferences.Text = "Preferences";
            this.tabPreferences.UseVisualStyleBackColor = true;
            // 
            // grpGeocodeOptions
            // 
            this.grpGeocodeOptions.Controls.Add(this.chkShowGuidanceForNonGeocodedLabels);
            this.grpGeocodeOptions.Location = new System.Drawing.Point(8, 8);
            this.grpGeocodeOptions.Name = "grpGeocodeOptions";
            this.grpGeocodeOptions.Size = new System.Drawing.Size(300, 48);
            this.grpGeocodeOptions.TabIndex = 0;
            this.grpGeocodeOptions.TabStop = false;
            this.grpGeocodeOptions.Text = "Geocoding";
            // 
            // chkShowGuidanceForNonGeocodedLabels
            // 
            this.chkShowGuidanceForNonGeocodedLabels.AutoSize = true;
            this.chkShowGuidanceForNonGeocodedLabels.Location = new System.Drawing.Point(12, 19);
            this.chkShowGuidanceForNonGeocodedLabels.Name = "chkShowGuidanceForNonGeocodedLabels";
            this.chkShowGuidanceForNonGeocodedLabels.TabIndex = 0;
            this.chkShowGuidanceForNonGeocodedLabels.Text = "Show &guidance for non-geocoded labels";
            this.chkShowGuidanceForNonGeocodedLabels.UseVisualStyleBackColor = true;
            this.chkShowGuidanceForNonGeocodedLabels.Click += new System.EventHandler(this.HandleShowGuidanceCheckBoxClick);
            // 
            // grpTransferOptions
            // 
            this.grpTransferOptions.Controls.Add(this.chkTransferProximities);
            this.grpTransferOptions.Location = new System.Drawing.Point(8, 62);
            this.grpTransferOptions.Name = "grpTransferOptions";
            this.grpTransferOptions.Size = new System.Drawing.Size(300, 48);
            this.grpTransferOptions.TabIndex = 1;
            this.grpTransferOptions.TabStop = false;
            this.grpTransferOptions.Text = "Transfer";
            // 
            // chkTransferProximities
            // 
            this.chkTransferProximities.AutoSize = true;
            this.chkTransferProximities.Location = new System.Drawing.Point(12, 19);
            this.chkTransferProximities.Name = "chkTransferProximities";
            this.chkTransferProximities.TabIndex = 0;
            this.chkTransferProximities.Text = "Transfer &proximities";
            this.chkTransferProximities.UseVisualStyleBackColor = true;
            this.chkTransferProximities.Click += new System.EventHandler(this.HandleTransferProximitiesCheckBoxClick);
            // 
            // grpLabelOptions
            // 
            this.grpLabelOptions.Controls.Add(this.chkShowProximityOnLabels);
            this.grpLabelOptions.Controls.Add(this.chkShowThumbnailOnLabels);
            this.grpLabelOptions.Location = new System.Drawing.Point(8, 116);
            this.grpLabelOptions.Name = "grpLabelOptions";
            this.grpLabelOptions.Size = new System.Drawing.Size(300, 70);
            this.grpLabelOptions.TabIndex = 2;
            this.grpLabelOptions.TabStop = false;
            this.grpLabelOptions.Text = "Labels";
            // 
            // chkShowProximityOnLabels
            // 
            this.chkShowProximityOnLabels.AutoSize = true;
            this.chkShowProximityOnLabels.Location = new System.Drawing.Point(12, 19);
            this.chkShowProximityOnLabels.Name = "chkShowProximityOnLabels";
            this.chkShowProximityOnLabels.TabIndex = 0;
            this.chkShowProximityOnLabels.Text = "Show pro&ximity on labels";
            this.chkShowProximityOnLabels.UseVisualStyleBackColor = true;
            this.chkShowProximityOnLabels.Click += new System.EventHandler(this.HandleShowProximityCheckBoxClick);
            // 
            // chkShowThumbnailOnLabels
            // 
            this.chkShowThumbnailOnLabels.AutoSize = true;
            this.chkShowThumbnailOnLabels.Location = new System.Drawing.Point(12, 42);
            this.chkShowThumbnailOnLabels.Name = "chkShowThumbnailOnLabels";
            this.chkShowThumbnailOnLabels.TabIndex = 1;
            this.chkShowThumbnailOnLabels.Text = "Show t&humbnail on labels";
            this.chkShowThumbnailOnLabels.UseVisualStyleBackColor = true;
            this.chkShowThumbnailOnLabels.Click += new System.EventHandler(this.HandleShowThumbnailCheckBoxClick);
            // 
            // busyLabel
            // 
            this.busyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.busyLabel.Location = new System.Drawing.Point(3, 476);
            this.busyLabel.Name = "busyLabel";
            this.busyLabel.Size = new System.Drawing.Size(600, 13);
            this.busyLabel.Visible = false;
            // 
            // MainForm
            // 
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.busyLabel);
            this.ClientSize = new System.Drawing.Size(784, 490);
            this.Name = "MainForm";
            this.Padding = new System.Windows.Forms.Padding(3, 3, 3, 15);
            this.tabControl.ResumeLayout(false);
            this.tabMap.ResumeLayout(false);
            this.pnlMap.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlTransfer.ResumeLayout(false);
            this.tabPreferences.ResumeLayout(false);
            this.grpGeocodeOptions.ResumeLayout(false);
            this.grpGeocodeOptions.PerformLayout();
            this.grpTransferOptions.ResumeLayout(false);
            this.grpTransferOptions.PerformLayout();
            this.grpLabelOptions.ResumeLayout(false);
            this.grpLabelOptions.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
