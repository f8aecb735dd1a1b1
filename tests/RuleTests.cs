/*
 * Tests for the settings classes and the rules of the map. The settings tests write through
 * QuataLixSettingsWriter, QuataLixSettingsProvider or raw registry values and read back through
 * QuataLixSettingsReader or a plain QuataLixSettings. The map tests build labels through Host,
 * then parse Form.MapState as XML with State and Texts to check proximities, the centre, zoom
 * limits, and how a captured state is restored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Microsoft.Win32;
using Service.Mapping.Brivirix.QuataLix;
using Service.Mapping.Lib.Forms;
using Xunit;

namespace LocationMaps.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own subkey.
        /// </summary>
        private readonly string path = @"Software\LocationMapsTests\" + Guid.NewGuid().ToString("N");

        [Fact]
        public void TheWriterStoresWhatTheReaderReadsBackWhileAPlainSettingsObjectReadsOnlyDefaults()
        {
            // The writer is disposed before the reader opens, so the values are expected to be
            // stored by the end of the using block.
            using (QuataLixSettingsWriter writer = new QuataLixSettingsWriter(path))
            {
                writer.TransferAddresses = true;
                writer.LastWindowWidth = 640;
                writer.ShowThumbnailOnLabels = false;
            }

            using (QuataLixSettingsReader reader = new QuataLixSettingsReader(path))
                Assert.Equal(new object[] { true, 640, false }, new object[] { reader.TransferAddresses, reader.LastWindowWidth, reader.ShowThumbnailOnLabels });
            // The same path read through the plain class gives the defaults false, 800 and true,
            // not the stored values.
            using (QuataLixSettings plain = new QuataLixSettings(path))
                Assert.Equal(new object[] { false, 800, true }, new object[] { plain.TransferAddresses, plain.LastWindowWidth, plain.ShowThumbnailOnLabels });
        }

        [Fact]
        public void TheReaderFallsBackToDefaultsForValuesItCannotUse()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
            {
                // None of these values can be used as stored: "maybe" is not a boolean and the
                // height is a string, so the reader is expected to give the defaults true and 526,
                // and an X of 100000 comes back as 0.
                key.SetValue("CloseOnTransfer", "maybe");
                key.SetValue("LastWindowHeight", "600");
                key.SetValue("LastWindowX", 100000);
            }

            using (QuataLixSettingsReader reader = new QuataLixSettingsReader(path))
                Assert.Equal(new object[] { true, 526, 0 }, new object[] { reader.CloseOnTransfer, reader.LastWindowHeight, reader.LastWindowX });
        }

        [Fact]
        public void TheProviderWritesTheAtOnceSettingsThroughButNotTheLabelOptions()
        {
            using (QuataLixSettingsProvider provider = new QuataLixSettingsProvider(path))
            {
                // CloseOnTransfer and LastWindowY are expected to reach the registry;
                // ShowProximityOnLabels is set but should still read back as true.
                provider.CloseOnTransfer = false;
                provider.LastWindowY = 42;
                provider.ShowProximityOnLabels = false;
                Assert.False(provider.CloseOnTransfer);
            }

            using (QuataLixSettingsReader reader = new QuataLixSettingsReader(path))
                Assert.Equal(new object[] { false, 42, true }, new object[] { reader.CloseOnTransfer, reader.LastWindowY, reader.ShowProximityOnLabels });
        }

        [Fact]
        public void ProximityIsTheDistanceAndDirectionFromTheSubjectAndEmptyWithoutOne()
        {
            Host host = new Host().Initialize();
            // Type 2 labels first; the type 3 label added later is taken as the subject.
            host.AddLabel("N", 2, 41, -105);
            host.AddLabel("W", 2, 40, -106);
            host.AddLabel("SE", 2, 39.9, -104.87);
            host.AddLabel("X", 2, 0, 0);
            // With no subject, every proximity is empty.
            XmlDocument withoutSubject = State(host);

            host.AddLabel("S", 3, 40, -105);
            XmlDocument withSubject = State(host);

            Assert.Equal(new[] { "", "", "", "" }, Texts(withoutSubject, "//Proximity"));
            // N lies 1 degree of latitude north of the subject, about 69.09 miles; W lies 1 degree
            // of longitude west at latitude 40, about 69.09 times cos 40, which is 52.93 miles. X
            // at 0, 0 and the subject itself get empty proximities.
            Assert.Equal(new[] { "69.09 miles N", "52.93 miles W", "9.75 miles SE", "", "" }, Texts(withSubject, "//Proximity"));
            // The centre: the first label with coordinates, then the subject.
            Assert.Equal(new[] { "41", "-105" }, Texts(withoutSubject, "//CenterLatitude|//CenterLongitude"));
            Assert.Equal(new[] { "40", "-105" }, Texts(withSubject, "//CenterLatitude|//CenterLongitude"));
        }

        [Fact]
        public void SetZoomKeepsToOneToTwentyOneAndRaisesZoomChangedOnlyOnAChange()
        {
            MapControl map = Host.Get<MapControl>(new Host().Initialize().Form, "mapLayout");
            List<double> raised = new List<double>();
            map.ZoomChanged += (sender, e) => raised.Add(e.Zoom);

            foreach (int zoom in new[] { 30, 21, -3, 1 })
                map.SetZoom(zoom);

            Assert.Equal(new[] { 21.0, 1.0 }, raised);
        }

        [Fact]
        public void AStateCapturedOnceRestoresTheZoomTheCentreAndTheCoordinatesOfLabelsAddedAgainWithout()
        {
            Host first = new Host().Initialize();
            first.AddLabel("C", 2, 39.5, -104.5);
            first.AddLabel("S", 3, 40, -105);
            Host.Get<MapControl>(first.Form, "mapLayout").SetZoom(16);
            // Clicking Transfer raises OnMapCaptured, which stores the map state that the second
            // host starts from.
            first.ShowDialog(first.ClickTransfer);

            Host second = new Host().Initialize(first.Captures.Single().Key);
            // The subject moves and C comes back at 0, 0; the saved state is expected to win for
            // the zoom, the centre and C's coordinates.
            second.AddLabel("S", 3, 41, -106);
            second.AddLabel("C", 2, 0, 0);
            second.ShowDialog(second.ClickTransfer);
            int type;
            string text;
            double latitude, longitude;
            // Only the coordinates are checked, so every string output goes into one variable.
            second.Service.GetAddressLabel("C", out type, out text, out text, out text, out text, out text, out text, out text,
                out latitude, out longitude, out text);

            Assert.Equal(16, Host.Get<TickedZoomTrackBarControl>(second.Form, "tckZoom").Value);
            // The centre is still the first subject's 40, -105, not the new 41, -106.
            Assert.Equal(new[] { "40", "-105" }, Texts(State(second), "//CenterLatitude|//CenterLongitude"));
            Assert.Equal(new[] { 39.5, -104.5 }, new[] { latitude, longitude });
        }

        private static XmlDocument State(Host host)
        {
            XmlDocument state = new XmlDocument();
            // Parses the form's current map state as XML.
            state.LoadXml(host.Form.MapState);
            return state;
        }

        private static string[] Texts(XmlDocument document, string xpath)
        {
            // Gives the inner text of each matched node in document order, so a union such as
            // latitude|longitude comes back in the order the XML holds them.
            return document.SelectNodes(xpath).Cast<XmlNode>().Select(node => node.InnerText).ToArray();
        }
    }
}
