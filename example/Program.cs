// The example host: plays the report program's part and no more. It creates LocationMapService, connects a sink
// to the events of ILocationMapServiceEvents as COM's connection points would, initializes the map against the
// web application at the URL given, adds the labels of a labels file, shows the map as a dialog, writes each
// capture into the output folder, and prints each label as GetAddressLabel returns it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Service.Mapping.Brivirix.QuataLix.Example
{
    /// <summary>
    /// The example host.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Runs the example: ExampleHost.exe applicationURL labelsFile outputFolder [mapStateFile]
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: ExampleHost.exe applicationURL labelsFile outputFolder [mapStateFile]");
                return 2;
            }
            Directory.CreateDirectory(args[2]);
            LocationMapService service = new LocationMapService();
            Connect(service, new CaptureWriter(args[2]));
            string mapState = args.Length > 3 ? File.ReadAllText(args[3]) : null;
            service.Initialize(@"Software\Location Maps Example", args[0], "example-application", "example-token",
                mapState, 640, 480);
            List<string> ids = new List<string>();
            foreach (string line in File.ReadAllLines(args[1]))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                    continue;
                string[] c = line.Split('\t');
                string thumbnail = c.Length > 12 && c[12].Length > 0 ? Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[1])), c[12]) : null;
                service.AddAddressLabel(c[0], int.Parse(c[1]), c[2], c[3], c[4], c[5], c[6], c[7], c[8],
                    ParseCoordinate(c[9]), ParseCoordinate(c[10]), c[11], thumbnail != null ? ReadDib(thumbnail) : null);
                ids.Add(c[0]);
            }
            Console.WriteLine("ShowDialog returned {0}", service.ShowDialog());
            foreach (string id in ids)
            {
                int type;
                string caption, address, locality, adminDistrict, postalCode, country, information, confidence;
                double latitude, longitude;
                bool found = service.GetAddressLabel(id, out type, out caption, out address, out locality, out adminDistrict,
                    out postalCode, out country, out information, out latitude, out longitude, out confidence);
                Console.WriteLine(String.Join("\t", id, found, type, caption, address, locality, adminDistrict, postalCode,
                    country, information, latitude.ToString(CultureInfo.InvariantCulture),
                    longitude.ToString(CultureInfo.InvariantCulture), confidence));
            }
            return 0;
        }

        /// <summary>
        /// Connects each method of the sink to the source's event of the same name, as COM's connection points
        /// connect a sink of the source interface.
        /// </summary>
        public static void Connect(object source, ILocationMapServiceEvents sink)
        {
            foreach (MethodInfo method in typeof(ILocationMapServiceEvents).GetMethods())
            {
                EventInfo sourceEvent = source.GetType().GetEvent(method.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                Delegate handler = Delegate.CreateDelegate(sourceEvent.EventHandlerType, sink, sink.GetType().GetMethod(method.Name));
                sourceEvent.GetAddMethod(true).Invoke(source, new object[] { handler });
            }
        }

        private static double ParseCoordinate(string text)
        {
            return text.Length > 0 ? double.Parse(text, CultureInfo.InvariantCulture) : 0;
        }

        /// <summary>
        /// The thumbnail as the host hands it on: a BMP file without its 14-byte file header.
        /// </summary>
        private static byte[] ReadDib(string bmpFile)
        {
            byte[] file = File.ReadAllBytes(bmpFile);
            byte[] dib = new byte[file.Length - 14];
            Array.Copy(file, 14, dib, 0, dib.Length);
            return dib;
        }

        /// <summary>
        /// The host's sink: writes each captured map state and picture into the output folder.
        /// </summary>
        private class CaptureWriter : ILocationMapServiceEvents
        {
            private readonly string folder;
            private int captures;

            public CaptureWriter(string folder)
            {
                this.folder = folder;
            }

            public void OnFormClosed()
            {
                Console.WriteLine("OnFormClosed");
            }

            public void OnMapCaptured(string mapState, byte[] mapImage)
            {
                captures++;
                string name = Path.Combine(folder, "capture-" + captures);
                File.WriteAllText(name + ".xml", mapState);
                File.WriteAllBytes(name + ".bmp", mapImage);
                Console.WriteLine("OnMapCaptured: {0}.xml, {0}.bmp", name);
            }
        }
    }
}
