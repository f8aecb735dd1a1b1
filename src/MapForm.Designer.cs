using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Service.Mapping.Forms;

namespace Service.Mapping.Brivirix.QuataLix
{
    /// <summary>
    /// Main Form Implementation
    /// </summary>
    internal partial class MapForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnTransfer;
        private System.Windows.Forms.Timer transferTimer;
        private System.Windows.Forms.Button btnSavePreferences;
        private System.Windows.Forms.Button btnRestoreOriginalPreferences;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.CheckBox chkCloseOnTransfer;
        private System.Windows.Forms.CheckBox chkTransferAddresses;
        private System.Windows.Forms.Label lblZoom;
        private TickedZoomTrackBarControl tckZoom;

        /// <summary>
        /// Instantiate the Form Components and Controls
        /// </summary>
        /// <remarks>
        /// Only modify using Visual Studio designer.
        /// </remarks>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnTransfer = new System.Windows.Forms.Button();
            this.transferTimer = new System.Windows.Forms.Timer(this.components);
            this.btnSavePreferences = new System.Windows.Forms.Button();
            this.btnRestoreOriginalPreferences = new System.Windows.Forms.Button();
            this.lblVersion = new System.Windows.Forms.Label();
            this.chkCloseOnTransfer = new System.Windows.Forms.CheckBox();
            this.chkTransferAddresses = new System.Windows.Forms.CheckBox();
            this.lblZoom = new System.Windows.Forms.Label();
            this.tckZoom = new TickedZoomTrackBarControl();
            this.pnlRight.SuspendLayout();
            this.tabPreferences.SuspendLayout();
            this.grpTransferOptions.SuspendLayout();
            this.pnlTransfer.SuspendLayout();
            this.grpGeocodeOptions.SuspendLayout();
            this.pnlMapControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tckZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tckZoom.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRight
            // 
            this.pnlRight.Location = new System.Drawing.Point(608, 34);
            this.pnlRight.Size = new System.Drawing.Size(159, 409);
            this.pnlRight.Controls.SetChildIndex(this.pnlTransfer, 0);
            // 
            // mapLayout
            // 
            this.mapLayout.Size = new System.Drawing.Size(605, 364);
            this.mapLayout.ZoomChanged += new System.EventHandler<Lib.ZoomChangedEventArgs>(this.HandleZoomChanged);
            // 
            // tabPreferences
            // 
            this.tabPreferences.Controls.Add(this.lblVersion);
            this.tabPreferences.Controls.Add(this.btnRestoreOriginalPreferences);
            this.tabPreferences.Controls.Add(this.btnSavePreferences);
            this.tabPreferences.Controls.SetChildIndex(this.grpGeocodeOptions, 0);
            this.tabPreferences.Controls.SetChildIndex(this.grpTransferOptions, 0);
            this.tabPreferences.Controls.SetChildIndex(this.btnSavePreferences, 0);
            this.tabPreferences.Controls.SetChildIndex(this.btnRestoreOriginalPreferences, 0);
            this.tabPreferences.Controls.SetChildIndex(this.lblVersion, 0);
            // 
            // grpTransferOptions
            // 
            this.grpTransferOptions.Controls.Add(this.chkTransferAddresses);
            this.grpTransferOptions.Controls.SetChildIndex(this.chkTransferAddresses, 0);
            // 
            // pnlTransfer
            // 
            this.pnlTransfer.Controls.Add(this.chkCloseOnTransfer);
            this.pnlTransfer.Controls.Add(this.btnTransfer);
            this.pnlTransfer.Size = new System.Drawing.Size(159, 119);
            this.pnlTransfer.Controls.SetChildIndex(this.btnCopy, 0);
            this.pnlTransfer.Controls.SetChildIndex(this.btnTransfer, 0);
            this.pnlTransfer.Controls.SetChildIndex(this.btnSave, 0);
            this.pnlTransfer.Controls.SetChildIndex(this.chkCloseOnTransfer, 0);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(14, 94);
            this.btnSave.Size = new System.Drawing.Size(132, 22);
            this.btnSave.TabIndex = 4;
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(14, 65);
            this.btnCopy.Size = new System.Drawing.Size(132, 24);
            this.btnCopy.TabIndex = 3;
            // 
            // pnlMapControls
            // 
            this.pnlMapControls.Controls.Add(this.tckZoom);
            this.pnlMapControls.Controls.Add(this.lblZoom);
            this.pnlMapControls.Size = new System.Drawing.Size(764, 31);
            this.pnlMapControls.Controls.SetChildIndex(this.lblZoom, 0);
            this.pnlMapControls.Controls.SetChildIndex(this.tckZoom, 0);
            // 
            // btnTransfer
            // 
            this.btnTransfer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.btnTransfer.Location = new System.Drawing.Point(12, 13);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Size = new System.Drawing.Size(134, 23);
            this.btnTransfer.TabIndex = 1;
            this.btnTransfer.Text = "&Transfer To Report";
            this.btnTransfer.UseVisualStyleBackColor = true;
            this.btnTransfer.Click += new System.EventHandler(this.HandleTransferButtonClick);
            // 
            // transferTimer
            // 
            this.transferTimer.Interval = 2000;
            this.transferTimer.Tick += new System.EventHandler(this.HandleTransferTimerTick);
            // 
            // btnSavePreferences
            // 
            this.btnSavePreferences.Location = new System.Drawing.Point(283, 322);
            this.btnSavePreferences.Name = "btnSavePreferences";
            this.btnSavePreferences.Size = new System.Drawing.Size(153, 23);
            this.btnSavePreferences.TabIndex = 6;
            this.btnSavePreferences.Text = "&Save As Default";
            this.btnSavePreferences.UseVisualStyleBackColor = true;
            this.btnSavePreferences.Click += new System.EventHandler(this.HandleSavePreferencesButtonClick);
            // 
            // btnRestoreOriginalPreferences
            // 
            this.btnRestoreOriginalPreferences.Location = new System.Drawing.Point(442, 322);
            this.btnRestoreOriginalPreferences.Name = "btnRestoreOriginalPreferences";
            this.btnRestoreOriginalPreferences.Size = new System.Drawing.Size(160, 23);
            this.btnRestoreOriginalPreferences.TabIndex = 7;
            this.btnRestoreOriginalPreferences.Text = "&Restore Original Settings";
            this.btnRestoreOriginalPreferences.UseVisualStyleBackColor = true;
            this.btnRestoreOriginalPreferences.Click += new System.EventHandler(this.HandleRestoreOriginalPreferencesButtonClick);
            // 
            // lblVersion
            // 
            this.lblVersion.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblVersion.Enabled = false;
            this.lblVersion.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.Location = new System.Drawing.Point(3, 419);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(770, 13);
            this.lblVersion.TabIndex = 7;
            this.lblVersion.Text = "Version";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkCloseOnTransfer
            // 
            this.chkCloseOnTransfer.AutoSize = true;
            this.chkCloseOnTransfer.Checked = true;
            this.chkCloseOnTransfer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCloseOnTransfer.Location = new System.Drawing.Point(12, 42);
            this.chkCloseOnTransfer.Name = "chkCloseOnTransfer";
            this.chkCloseOnTransfer.Size = new System.Drawing.Size(114, 17);
            this.chkCloseOnTransfer.TabIndex = 2;
            this.chkCloseOnTransfer.Text = "C&lose after transfer";
            this.chkCloseOnTransfer.UseVisualStyleBackColor = true;
            this.chkCloseOnTransfer.Click += new System.EventHandler(this.HandleCloseOnTransferCheckboxClick);
            // 
            // chkTransferAddresses
            // 
            this.chkTransferAddresses.AutoSize = true;
            this.chkTransferAddresses.Location = new System.Drawing.Point(159, 19);
            this.chkTransferAddresses.Name = "chkTransferAddresses";
            this.chkTransferAddresses.Size = new System.Drawing.Size(117, 17);
            this.chkTransferAddresses.TabIndex = 2;
            this.chkTransferAddresses.Text = "Tra&nsfer Addresses";
            this.chkTransferAddresses.UseVisualStyleBackColor = true;
            this.chkTransferAddresses.Visible = false;
            this.chkTransferAddresses.Click += new System.EventHandler(this.HandleTransferAddressesCheckBoxClick);
            // 
            // lblZoom
            // 
            this.lblZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblZoom.AutoSize = true;
            this.lblZoom.Location = new System.Drawing.Point(200, 8);
            this.lblZoom.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblZoom.Name = "lblZoom";
            this.lblZoom.Size = new System.Drawing.Size(34, 13);
            this.lblZoom.TabIndex = 3;
            this.lblZoom.Text = "&Zoom";
            // 
            // tckZoom
            // 
            this.tckZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tckZoom.EditValue = 1;
            this.tckZoom.Location = new System.Drawing.Point(237, 4);
            this.tckZoom.Name = "tckZoom";
            this.tckZoom.Properties.Maximum = 21;
            this.tckZoom.Properties.Minimum = 1;
            this.tckZoom.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.tckZoom.Properties.ShowValueToolTip = true;
            this.tckZoom.Size = new System.Drawing.Size(270, 18);
            this.tckZoom.TabIndex = 4;
            this.tckZoom.Value = 1;
            this.tckZoom.EditValueChanged += new System.EventHandler(this.HandleZoomScroll);
            // 
            // MapForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(784, 490);
            this.Name = "MapForm";
            this.Padding = new System.Windows.Forms.Padding(3, 3, 3, 15);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            this.tabPreferences.ResumeLayout(false);
            this.grpTransferOptions.ResumeLayout(false);
            this.grpTransferOptions.PerformLayout();
            this.pnlTransfer.ResumeLayout(false);
            this.pnlTransfer.PerformLayout();
            this.grpGeocodeOptions.ResumeLayout(false);
            this.grpGeocodeOptions.PerformLayout();
            this.pnlMapControls.ResumeLayout(false);
            this.pnlMapControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tckZoom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tckZoom)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
