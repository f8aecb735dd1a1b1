/*
 * Tests of LocationMapService's public calls, run against the web application through Host:
 * whether Initialize succeeds or fails, the "Not initialized" exception, reading labels back, the
 * drawn picture, OnFormClosed on each way of closing, and Transfer handing the host the state and
 * picture. Pixel checks place the labels with Web Mercator through MercatorY and count exact
 * colours with Count. Thumbnails are fed in the form Dib builds.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Service.Mapping.Brivirix.QuataLix;
using Service.Mapping.Lib.Forms;
using Xunit;

namespace LocationMaps.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void InitializeAgainstTheWebApplicationEndsReady()
        {
            Host host = new Host().Initialize();

            Assert.Equal(InitializationState.Initialized, host.Form.InitializationState);
            Assert.Equal("Location Maps", host.Form.Text);
        }

        [Fact]
        public void InitializeThrowsNotInitializedWhenTheSessionIsRefusedOrUnreachable()
        {
            // FreePort gives a port with nothing listening, so the connection itself fails.
            string unreachable = "http://127.0.0.1:" + Host.FreePort() + "/session";
            LocationMapService refused = new LocationMapService(), nothingListening = new LocationMapService();

            // An empty token is refused by the web application; the refusal and the failed
            // connection should both surface as a plain Exception with the same message.
            Exception refusal = Assert.Throws<Exception>(() => refused.Initialize(null, Host.Url, "test-application", "", null, 400, 300));
            Exception unreached = Assert.Throws<Exception>(() => nothingListening.Initialize(null, unreachable, "test-application", "test-token", null, 400, 300));

            Assert.Equal("Not initialized", refusal.Message);
            Assert.Equal("Not initialized", unreached.Message);
            // A failed Initialize leaves the service unusable.
            Assert.Throws<Exception>(() => refused.Show());
        }

        [Fact]
        public void CallsBeforeInitializeThrowNotInitialized()
        {
            LocationMapService service = new LocationMapService();
            int type;
            string text;
            double number;

            Assert.Equal("Not initialized", Assert.Throws<Exception>(() => service.Show()).Message);
            Assert.Throws<Exception>(() => service.GetAddressLabel("S", out type, out text, out text, out text, out text, out text,
                out text, out text, out number, out number, out text));
        }

        [Fact]
        public void AnAddedLabelIsReadBackAndAnUnknownOneIsNot()
        {
            Host host = new Host().Initialize();
            // An id with an apostrophe, and a longitude of exactly 0, are expected to come back
            // unchanged.
            host.Service.AddAddressLabel("O'Brien", 2, "Comp 1", "2045 Walnut St", "Boulder", "CO", "80302", "US", "Sold", 40.0172, 0, "High", null);
            int type;
            string caption, address, locality, district, postalCode, country, information, confidence;
            double latitude, longitude;

            Assert.True(host.Service.GetAddressLabel("O'Brien", out type, out caption, out address, out locality, out district,
                out postalCode, out country, out information, out latitude, out longitude, out confidence));
            Assert.Equal(new object[] { 2, "Comp 1", "2045 Walnut St", "Boulder", "CO", "80302", "US", "Sold", 40.0172, 0.0, "High" },
                new object[] { type, caption, address, locality, district, postalCode, country, information, latitude, longitude, confidence });
            Assert.False(host.Service.GetAddressLabel("C9", out type, out caption, out address, out locality, out district,
                out postalCode, out country, out information, out latitude, out longitude, out confidence));
            // An unknown id returns false and sets the outputs to zero and empty strings, not
            // null.
            Assert.Equal(new object[] { 0, "", 0.0, "" }, new object[] { type, caption, latitude, confidence });
        }

        [Fact]
        public void LabelsAreDrawnAtTheirPlacesWithTheirThumbnails()
        {
            // A thumbnail colour unlikely to appear elsewhere on the map, so counting its pixels
            // finds the thumbnail.
            Color thumbnailColor = Color.FromArgb(10, 200, 30), pinColor = Color.DarkSlateGray;
            Host host = new Host().Initialize();
            host.AddLabel("S", 3, 40, -105, Dib(thumbnailColor));
            host.AddLabel("C", 2, 40.003, -104.996);
            // Web Mercator at the default zoom 14: the comp's pin lies this far from the subject's, at the centre.
            double mapSize = 256 * Math.Pow(2, 14), y = MercatorY(40.003) - MercatorY(40);
            // The default map is 400 by 300 with the subject at its centre, (200, 150). With 256
            // times 2^14, or 4194304 pixels round the world, 0.004 degrees east is 46.6 pixels,
            // rounded to 47, and 0.003 degrees north is about 45.6 pixels up, rounded to 46, so
            // the pin lies near (247, 104).
            Point comp = new Point(200 + (int)Math.Round(0.004 / 360 * mapSize), 150 + (int)Math.Round(y * mapSize));

            using (Bitmap map = (Bitmap)host.Form.MapImage)
            {
                Assert.Equal(pinColor.ToArgb(), map.GetPixel(200, 150).ToArgb());
                Assert.Equal(pinColor.ToArgb(), map.GetPixel(comp.X, comp.Y).ToArgb());
                // The 8 by 8 thumbnail has 64 pixels, so more than 500 means it is drawn scaled
                // up.
                Assert.True(Count(map, thumbnailColor) > 500);
            }
            // With thumbnails off, no pixel of that colour should remain.
            Host.Get<MapControl>(host.Form, "mapLayout").ShowThumbnailOnLabels = false;
            using (Bitmap map = (Bitmap)host.Form.MapImage)
                Assert.Equal(0, Count(map, thumbnailColor));
        }

        [Fact]
        public void ShowShowDialogAndCloseRaiseOnFormClosedOnEveryClose()
        {
            Host host = new Host().Initialize();

            // The first close is Service.Close during the modal dialog; the second closes the
            // modeless Show, so two OnFormClosed calls are expected.
            int result = host.ShowDialog(() => host.Service.Close());
            host.Service.Show();
            bool shown = host.Form.Visible;
            host.Service.Close();

            Assert.Equal((int)DialogResult.Cancel, result);
            Assert.True(shown);
            Assert.Equal(2, host.Closes);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TransferHandsTheHostTheStateAndPicture(bool proximitiesAndClose)
        {
            Host host = new Host();
            using (QuataLixSettingsWriter writer = new QuataLixSettingsWriter(host.RegistryPath))
                writer.CloseOnTransfer = writer.TransferProximities = proximitiesAndClose;
            host.Initialize(null, 320, 240);
            host.AddLabel("S", 3, 40, -105);
            host.AddLabel("C", 2, 40.01, -105);
            string busy = null;
            bool enabledWhileBusy = true, openAfterTransfer = false;

            host.ShowDialog(() =>
            {
                host.ClickTransfer();
                // Read straight after the click, before the capture arrives, to see the busy state
                // of the transfer.
                busy = Host.Get<Label>(host.Form, "busyLabel").Text;
                enabledWhileBusy = host.Form.UserInputEnabled;
                // BeginInvoke defers the check until the capture handling has returned, so Visible
                // tells whether the transfer closed the form; the Close then ends the modal loop
                // in either case.
                host.Captured = () => host.Form.BeginInvoke((Action)(() => { openAfterTransfer = host.Form.Visible; host.Form.Close(); }));
            });

            Assert.Equal("Transferring data...", busy);
            Assert.False(enabledWhileBusy);
            Assert.True(host.Form.UserInputEnabled);
            Assert.Equal(!proximitiesAndClose, openAfterTransfer);
            XmlDocument state = new XmlDocument();
            state.LoadXml(Assert.Single(host.Captures).Key);
            Assert.Equal(2, state.SelectNodes("/SerializableMapState/Labels/SerializableLabelManagerState").Count);
            // With proximities off, the Proximity elements are expected to be missing altogether,
            // not left empty.
            Assert.Equal(proximitiesAndClose ? 2 : 0, state.SelectNodes("//Proximity").Count);
            using (Bitmap picture = new Bitmap(new MemoryStream(host.Captures[0].Value)))
                Assert.Equal(new Size(320, 240), picture.Size);
        }

        internal static double MercatorY(double latitude)
        {
            double sin = Math.Sin(latitude * Math.PI / 180);
            // Web Mercator y on a 0 to 1 scale that grows southward; latitude 0 gives sin 0, log 1
            // = 0 and so 0.5.
            return 0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI);
        }

        internal static int Count(Bitmap bitmap, Color color)
        {
            // Compares exact ARGB values, so blended edge pixels do not count.
            int count = 0;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                        count++;
            return count;
        }

        /// <summary>
        /// An 8 x 8 thumbnail of one colour as the host hands it on: a BMP without its file header.
        /// </summary>
        private static byte[] Dib(Color color)
        {
            using (Bitmap bitmap = new Bitmap(8, 8, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
            using (MemoryStream stream = new MemoryStream())
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    graphics.Clear(color);
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                // A BMP file begins with a 14-byte file header; dropping it leaves the info header
                // and pixels that the service takes as a thumbnail.
                byte[] file = stream.ToArray(), dib = new byte[file.Length - 14];
                Array.Copy(file, 14, dib, 0, dib.Length);
                return dib;
            }
        }
    }
}
