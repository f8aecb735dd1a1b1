using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Service.Mapping.Forms;
using Service.Mapping.Lib;

namespace Service.Mapping.Brivirix.QuataLix
{
    internal partial class MapForm : MainForm
    {
        private InitializationState initializationState;

        public InitializationState InitializationState
        {
            get
            {
                // An Abort dialog result always reports failure, and writing it to the field makes
                // it stick even if the map later reports ready.
                if (DialogResult == DialogResult.Abort)
                    initializationState = InitializationState.InitializationFailure;
                return initializationState;
            }
        }

        /// <summary>
        /// Used both as the key in Events and as the lock for it. It is assigned in the
        /// constructor, and locking on it before then would throw ArgumentNullException.
        /// </summary>
        private readonly object TransferEvent;

        /// <summary>
        /// Raised when the button "TransferToReport" is clicked.
        /// </summary>
        public event EventHandler Transfer
        {
            add
            {
                lock (TransferEvent)
                    Events.AddHandler(TransferEvent, value);
            }
            remove
            {
                lock (TransferEvent)
                    Events.RemoveHandler(TransferEvent, value);
            }
        }

        /// <summary>
        /// Raises the Transfer event
        /// </summary>
        /// <param name="e">Event Arguments</param>
        protected void OnTransfer(EventArgs e)
        {
            EventHandler handler;
            // The handler is copied under the lock and invoked outside it, so subscribers never
            // run while the lock is held.
            lock (TransferEvent)
                handler = (EventHandler)Events[TransferEvent];
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Returns a bitmap clone of the map control.
        /// </summary>
        /// <returns>
        /// A bitmap clone of the map control.
        /// </returns>
        public Image MapImage
        {
            get
            {
                return GetMapImage();
            }
        }

        /// <summary>
        /// Returns a serialized version of the current map state.
        /// </summary>
        /// <returns>
        /// A serialized version of the current map state.
        /// </returns>
        public String MapState
        {
            get
            {
                return GetMapXml();
            }
            set
            {
                SetMapXml(value);
            }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <remarks>
        /// Do not use the Visual Inheritance designer on this form!
        /// </remarks>
        public MapForm(QuataLixSettings settings, String applicationUrl, string applicationId, String securityToken, String mapState)
            : base(settings, applicationUrl, applicationId, securityToken, mapState)
        {
            // Set before the map events are hooked, so a later loading error or ready event always
            // overwrites Initializing.
            this.initializationState = InitializationState.Initializing;

            this.mapLayout.OnLoadingError += new EventHandler<OnLoadingErrorEventArgs>(this.HandleMapOnLoadingError);
            this.mapLayout.OnReady += new EventHandler<OnReadyEventArgs>(this.HandleMapOnReady);

            this.TransferEvent = new object();

            this.chkCloseOnTransfer.Checked = settings.CloseOnTransfer;
            this.chkTransferAddresses.Checked = settings.TransferAddresses;
            // These take effect because the designer sets StartPosition to Manual.
            this.Location = new Point(settings.LastWindowX, settings.LastWindowY);
            this.Size = new Size(settings.LastWindowWidth, settings.LastWindowHeight);
        }

        /// <summary>
        /// Initializes form controls.
        /// </summary>
        protected override void InitializeComponents()
        {
            SuspendLayout();
            try
            {
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                // The base controls must exist first, because the designer code below configures
                // pnlRight, mapLayout and the other inherited panels.
                base.InitializeComponents();
                InitializeComponent();
                lblVersion.Text = string.Format(CultureInfo.CurrentCulture,
                    "Version {0}.{1}.{2}", version.Major, version.Minor, version.Build);
            }
            finally
            {
                ResumeLayout(false);
            }
        }

        private void HandleCloseOnTransferCheckboxClick(object sender, EventArgs e)
        {
            // Settings of any other type are left unchanged, and the checkbox state is then not
            // persisted.
            if (sender is CheckBox && this.settings is QuataLixSettings)
                (this.settings as QuataLixSettings).CloseOnTransfer = (sender as CheckBox).Checked;
        }

        /// <summary>
        /// Handle OnLoadingError Event from Map Control
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void HandleMapOnLoadingError(object sender, OnLoadingErrorEventArgs e)
        {
            this.initializationState = InitializationState.InitializationFailure;
        }

        /// <summary>
        /// Handle OnReady Event from Map Control
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void HandleMapOnReady(object sender, OnReadyEventArgs e)
        {
            try
            {
                if (e.HasError)
                    this.initializationState = InitializationState.InitializationFailure;
                else
                    this.initializationState = InitializationState.Initialized;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Handle Click on Restore Original Preferences button
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void HandleRestoreOriginalPreferencesButtonClick(object sender, EventArgs e)
        {
            if (this.settings is QuataLixSettings)
            {
                QuataLixSettings originalSettings = (QuataLixSettings)this.settings;
                // A separate settings object read from the same registry path. The map state is
                // applied before the UI so that the UI mirrors the reloaded map. It is disposed
                // even if syncing throws.
                QuataLixSettings defaultSettings =
                    new QuataLixSettings(originalSettings.RegistryPath);
                try
                {
                    SynchronizeMapStateWithSettingsProvider(defaultSettings);
                    SynchronizeUiWithMapState();
                }
                finally
                {
                    defaultSettings.Dispose();
                }
            }
        }

        /// <summary>
        /// Handle Click on Save Settings as Defaults button
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void HandleSavePreferencesButtonClick(object sender, EventArgs e)
        {
            if (this.settings is QuataLixSettings)
            {
                QuataLixSettings originalSettings = (QuataLixSettings)this.settings;
                QuataLixSettingsWriter writableSettings =
                    new QuataLixSettingsWriter(originalSettings.RegistryPath);
                try
                {
                    // The writer is disposed even if syncing fails, so the registry handle does
                    // not outlive the click.
                    SynchronizeSettingsProviderWithMapState(writableSettings);
                }
                finally
                {
                    writableSettings.Dispose();
                }
            }
        }

        private void HandleTransferAddressesCheckBoxClick(object sender, EventArgs e)
        {
            if (sender is CheckBox && this.settings is QuataLixSettings)
                (this.settings as QuataLixSettings).TransferAddresses = (sender as CheckBox).Checked;
        }

        /// <summary>
        /// Handle Click on Transfer button
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        /// <remarks>
        /// Sets BusyLabel.Text to Transferring Data, disables user input, and starts the
        /// transfer timer.  There will be a slight delay between the start of the transfer
        /// timer and the OnTransfer call because the code invoking the Timer.Start Method
        /// in this method is still on the stack when OnTransfer is called.
        /// </remarks>
        private void HandleTransferButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The work is deferred to the timer (Interval 2000 ms) so the busy text and
                // disabled input appear before the transfer. If the start fails, input is
                // re-enabled here, because no tick will do it.
                this.busyLabel.Text = "Transferring data...";
                this.UserInputEnabled = false;
                this.transferTimer.Start();
            }
            catch(Exception ex)
            {
                HandleException(ex);
                this.UserInputEnabled = true;
            }
        }

        /// <summary>
        /// Handle Transfer Timer Interval
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void HandleTransferTimerTick(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // Stopping first makes each click produce exactly one transfer.
                    this.transferTimer.Stop();
                    // Addresses are synced before the event is raised so that subscribers read
                    // current data. Closing happens only after they return.
                    SynchronizeAddressesWithMapState();
                    OnTransfer(new EventArgs());
                    if (this.chkCloseOnTransfer.Checked)
                        Close();
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
            }
            finally
            {
                // Input is restored in every case, including a failed transfer or a closed form.
                this.UserInputEnabled = true;
            }
        }

        /// <summary>
        /// Handle Zoom Changed Event from Map Control
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void HandleZoomChanged(object sender, ZoomChangedEventArgs e)
        {
            try
            {
                // Math.Round uses banker's rounding, so 2.5 becomes 2. The result is then clamped
                // to the track bar range 1–21: 21.6 gives 22 and then 21, and 0.4 gives 0 and then
                // 1.
                int zoom = (int)Math.Round(e.Zoom);
                zoom = Math.Min(zoom, this.tckZoom.Properties.Maximum);
                zoom = Math.Max(zoom, this.tckZoom.Properties.Minimum);
                this.tckZoom.Value = zoom;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Zoom Scroll Event handler
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void HandleZoomScroll(Object sender, EventArgs e)
        {
            try
            {
                // Events from any other sender are ignored.
                if (sender is TickedZoomTrackBarControl)
                {
                    TickedZoomTrackBarControl trackBar = (TickedZoomTrackBarControl)sender;
                    this.mapLayout.SetZoom(trackBar.Value);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
    }
}
