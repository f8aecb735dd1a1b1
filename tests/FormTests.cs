/*
 * Tests that drive the map form through Host: each test initializes a Host against the web
 * application, pulls private controls out of the form by field name, and acts on them with clicks
 * or events raised through reflection. Settings are checked across runs by handing the first
 * host's RegistryPath to a second Host, whose Initialize then shows what the first one wrote. One
 * test runs the form modally and answers the save dialog from a timer.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Service.Mapping.Brivirix.QuataLix;
using Service.Mapping.Lib.Forms;
using Xunit;

namespace LocationMaps.Tests
{
    public class FormTests
    {
        [Fact]
        public void TheZoomTrackBarAndTheMapFollowEachOther()
        {
            Host host = new Host().Initialize();
            TickedZoomTrackBarControl bar = Host.Get<TickedZoomTrackBarControl>(host.Form, "tckZoom");
            MapControl map = Host.Get<MapControl>(host.Form, "mapLayout");
            // Read before anything changes it, so this is the zoom the form starts with.
            int readyZoom = bar.Value;

            // Setting the bar is expected to push the zoom into the map at once; it is read back
            // here, before the wheel moves it again.
            bar.Value = 5;
            int zoomFromBar = map.State.Zoom;
            // OnMouseWheel is protected on Control, so reflection raises it; a delta of 120 is one
            // wheel notch, which should take the map from 5 to 6 and the bar with it.
            typeof(Control).GetMethod("OnMouseWheel", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(map, new object[] { new MouseEventArgs(MouseButtons.None, 0, 10, 10, 120) });

            Assert.Equal(MapControl.DefaultZoom, readyZoom);
            Assert.Equal(5, zoomFromBar);
            Assert.Equal(6, bar.Value);
        }

        [Fact]
        public void UnderTheSkinStyleTheTrackBarDrawsAMarkPerZoomLevel()
        {
            TickedZoomTrackBarControl bar = Host.Get<TickedZoomTrackBarControl>(new Host().Initialize().Form, "tckZoom");
            int marks = 0;

            using (Bitmap image = new Bitmap(bar.Width, bar.Height))
            {
                bar.DrawToBitmap(image, new Rectangle(Point.Empty, bar.Size));
                // Scans the row 3 pixels above the bar's middle and counts runs of
                // ControlDarkDark: a pixel counts only when its left neighbour differs, so a mark
                // several pixels wide counts once.
                for (int x = 0, y = bar.Height / 2 - 3; x < image.Width; x++)
                    if (image.GetPixel(x, y).ToArgb() == SystemColors.ControlDarkDark.ToArgb()
                        && (x == 0 || image.GetPixel(x - 1, y).ToArgb() != SystemColors.ControlDarkDark.ToArgb()))
                        marks++;
            }

            // The thumb covers the mark of its own value.
            Assert.Equal(21 - 1, marks);
        }

        [Fact]
        public void TheAtOnceCheckboxesAreReadBackByTheNextInitialize()
        {
            // None of these four boxes is followed by a Save click, so they are expected to be
            // stored as soon as they change.
            string[] names = { "chkCloseOnTransfer", "chkTransferAddresses", "chkShowGuidanceForNonGeocodedLabels", "chkTransferProximities" };
            Host first = new Host().Initialize();
            bool[] before = names.Select(name => Host.Get<CheckBox>(first.Form, name).Checked).ToArray();

            foreach (string name in names)
                Host.Click(Host.Get<CheckBox>(first.Form, name));
            // The second host shares only the registry path, so whatever it shows came from the
            // registry.
            Host second = new Host(first.RegistryPath).Initialize();

            // A fresh registry path, so these are the built-in defaults: true, false, true, true.
            Assert.Equal(new[] { true, false, true, true }, before);
            Assert.Equal(before.Select(value => !value), names.Select(name => Host.Get<CheckBox>(second.Form, name).Checked));
        }

        [Fact]
        public void SaveAsDefaultWritesTheLabelOptionsThatTheNextInitializeStartsWith()
        {
            Host first = new Host().Initialize();
            // Unlike the four boxes above, this option is expected to stay unsaved until Save is
            // clicked.
            Host.Click(Host.Get<CheckBox>(first.Form, "chkShowProximityOnLabels"));
            bool writtenAtOnce;
            // A separate reader sees only what is in the registry: had the click been stored, it
            // would read false and writtenAtOnce would be true.
            using (QuataLixSettingsReader reader = new QuataLixSettingsReader(first.RegistryPath))
                writtenAtOnce = !reader.ShowProximityOnLabels;

            Host.Click(Host.Get<Button>(first.Form, "btnSavePreferences"));
            Host second = new Host(first.RegistryPath).Initialize();

            Assert.False(writtenAtOnce);
            Assert.False(Host.Get<MapControl>(second.Form, "mapLayout").ShowProximityOnLabels);
            Assert.False(Host.Get<CheckBox>(second.Form, "chkShowProximityOnLabels").Checked);
            // The untouched thumbnail option still starts on, so Save keeps it at its default.
            Assert.True(Host.Get<MapControl>(second.Form, "mapLayout").ShowThumbnailOnLabels);
        }

        [Fact]
        public void RestoreOriginalSettingsPutsTheBuiltInDefaultsIntoTheMapAndTheCheckboxes()
        {
            Host host = new Host();
            // Both label options are stored as false before Initialize, so the form starts from
            // saved values rather than defaults.
            using (QuataLixSettingsWriter writer = new QuataLixSettingsWriter(host.RegistryPath))
                writer.ShowProximityOnLabels = writer.ShowThumbnailOnLabels = false;
            host.Initialize();
            bool startedFromSaved = !Host.Get<CheckBox>(host.Form, "chkShowThumbnailOnLabels").Checked;

            // Only the map state and the checkboxes are checked afterwards, not the registry.
            Host.Click(Host.Get<Button>(host.Form, "btnRestoreOriginalPreferences"));

            Assert.True(startedFromSaved);
            Assert.Contains("<ShowProximityOnLabels>true</ShowProximityOnLabels>", host.Form.MapState);
            Assert.Contains("<ShowThumbnailOnLabels>true</ShowThumbnailOnLabels>", host.Form.MapState);
            Assert.True(Host.Get<CheckBox>(host.Form, "chkShowProximityOnLabels").Checked);
            Assert.True(Host.Get<CheckBox>(host.Form, "chkShowThumbnailOnLabels").Checked);
        }

        [Fact]
        public void TheWindowReopensWhereAndAsLargeAsItWasClosed()
        {
            Host first = new Host().Initialize();
            // Shown modelessly so the bounds can be set and Close returns at once.
            first.Service.Show();
            first.Form.Bounds = new Rectangle(50, 60, 700, 500);
            // Closing is where the bounds are expected to be stored, since the second host shares
            // nothing but the registry path.
            first.Service.Close();

            Host second = new Host(first.RegistryPath).Initialize();

            Assert.Equal(new Rectangle(50, 60, 700, 500), second.Form.Bounds);
        }

        [Fact]
        public void SaveWritesTheMapPictureToTheChosenFileAndCopyPutsItOnTheClipboard()
        {
            // The map is 320 by 240 here, which the saved picture's size is checked against.
            Host host = new Host().Initialize(null, 320, 240);
            // A unique name, so no earlier file can make the assertion pass.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            // Cleared first so ContainsImage can only pass because of btnCopy.
            Clipboard.Clear();

            host.ShowDialog(() =>
            {
                // The timer is started before btnSave is clicked, because that click is expected
                // to block in a modal save dialog; its ticks then run inside that dialog's message
                // loop.
                Timer choose = new Timer { Interval = 200 };
                choose.Tick += delegate
                {
                    // Any visible open form other than the map form is taken as the dialog; until
                    // one appears, the tick just returns.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form != host.Form && form.Visible);
                    if (dialog == null)
                        return;
                    // Stopped first, so a later tick cannot try to fill the dialog a second time.
                    choose.Stop();
                    // The combo box showing map.png is taken as the file name box; Single throws
                    // if there is not exactly one.
                    dialog.Controls.OfType<ComboBox>().Single(box => box.Text == "map.png").Text = file;
                    dialog.Controls.OfType<Button>().Single(button => button.Text == "Save").PerformClick();
                };
                choose.Start();
                Host.Get<Button>(host.Form, "btnSave").PerformClick();
                choose.Dispose();
                Host.Get<Button>(host.Form, "btnCopy").PerformClick();
                // Closing the form ends Service.ShowDialog, and only then do the assertions run.
                host.Form.Close();
            });

            Assert.True(Clipboard.ContainsImage());
            using (Bitmap saved = new Bitmap(file))
                Assert.Equal(new Size(320, 240), saved.Size);
        }

        [Fact]
        public void ThePreferencesTabShowsTheAssemblyVersion()
        {
            // The label is expected to show the assembly version, 1.0.0.
            Assert.Equal("Version 1.0.0", Host.Get<Label>(new Host().Initialize().Form, "lblVersion").Text);
        }
    }
}
