/*
 * A test harness that plays the host of LocationMapService: the constructor creates the service,
 * connects it to this object as its event sink, and picks a fresh registry subkey unless it is
 * given one to share. Initialize must run before Form or the label and dialog helpers are used.
 * The web application runs as a python3 child process, started lazily once per process on the
 * first read of Url. The events are recorded: OnFormClosed counts closes, and OnMapCaptured stores
 * each state and image, then runs Captured. Parallel test runs are turned off for the assembly,
 * since the tests share the clipboard, Application.OpenForms and that one web application.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Service.Mapping.Brivirix.QuataLix;
using Service.Mapping.Brivirix.QuataLix.Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LocationMaps.Tests
{
    /// <summary>
    /// Plays the host: the web application stand-in, LocationMapService with a sink, and access to the form.
    /// </summary>
    internal class Host : ILocationMapServiceEvents
    {
        /// <summary>
        /// Lazy, so the process starts once, on the first read of Url, and is shared by every test
        /// after that.
        /// </summary>
        private static readonly Lazy<string> url = new Lazy<string>(StartWebApplication);

        public readonly LocationMapService Service = new LocationMapService();
        public readonly string RegistryPath;
        /// <summary>
        /// One entry per OnMapCaptured: the map state XML as Key and the image bytes as Value.
        /// </summary>
        public readonly List<KeyValuePair<string, byte[]>> Captures = new List<KeyValuePair<string, byte[]>>();
        public int Closes;
        /// <summary>
        /// Optional; runs after each capture is stored, so a test can react to a finished transfer.
        /// </summary>
        public Action Captured;

        public Host(string registryPath = null)
        {
            // A new GUID subkey per host keeps each test's settings apart; passing another host's
            // path instead shares its settings.
            RegistryPath = registryPath ?? @"Software\LocationMapsTests\" + Guid.NewGuid().ToString("N");
            Program.Connect(Service, this);
        }

        public static string Url
        {
            get { return url.Value; }
        }

        public MapForm Form
        {
            // The form is read from the service's m_MapForm field by reflection.
            get { return Get<MapForm>(Service, "m_MapForm"); }
        }

        public Host Initialize(string mapState = null, int width = 400, int height = 300)
        {
            // These credentials are accepted by the web application; ServiceTests shows that an
            // empty token is refused.
            Service.Initialize(RegistryPath, Url, "test-application", "test-token", mapState, width, height);
            return this;
        }

        public void AddLabel(string id, int type, double latitude, double longitude, byte[] bitmap = null)
        {
            Service.AddAddressLabel(id, type, "Label " + id, "1 Main St", "Boulder", "CO", "80302", "US", "", latitude, longitude, "High", bitmap);
        }

        /// <summary>
        /// Shows the map as a dialog and, once it is up, runs the action; the dialog closes after 20 s at most.
        /// </summary>
        public int ShowDialog(Action whileShown)
        {
            // A Windows Forms timer, so its ticks run on the UI thread inside Service.ShowDialog's
            // modal loop.
            Timer timer = new Timer { Interval = 100 };
            DateTime start = DateTime.Now;
            timer.Tick += delegate
            {
                if (whileShown != null && Form.Visible)
                {
                    Action action = whileShown;
                    // Cleared before the call, so the action runs once even if it opens a nested
                    // modal dialog in which this timer keeps ticking.
                    whileShown = null;
                    action();
                }
                // A safety net: a test that never closes the form still ends after 20 s.
                if (DateTime.Now - start > TimeSpan.FromSeconds(20) && Form.Visible)
                    Form.Close();
            };
            timer.Start();
            try
            {
                // The service's result as an int; closing through Service.Close is expected to
                // give DialogResult.Cancel.
                return Service.ShowDialog();
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>
        /// Clicks Transfer To Report in the shown dialog.
        /// </summary>
        public void ClickTransfer()
        {
            Get<Button>(Form, "btnTransfer").PerformClick();
        }

        public static T Get<T>(object target, string field)
        {
            // Walks the base types because GetField does not return private fields declared on a
            // base class; if no type has the field, MissingFieldException is thrown.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null)
                    return (T)info.GetValue(target);
            }
            throw new MissingFieldException(field);
        }

        /// <summary>
        /// Clicks a control as the user does, on whichever tab it is: a checkbox toggles, and Click is raised.
        /// </summary>
        public static void Click(Control control)
        {
            // OnClick is protected, so reflection calls it directly rather than going through
            // PerformClick; for a CheckBox, OnClick is where the Checked state flips.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        public void OnFormClosed()
        {
            Closes++;
        }

        public void OnMapCaptured(string mapState, byte[] mapImage)
        {
            Captures.Add(new KeyValuePair<string, byte[]>(mapState, mapImage));
            if (Captured != null)
                Captured();
        }

        /// <summary>
        /// A loopback port that nothing listens on.
        /// </summary>
        public static int FreePort()
        {
            // Port 0 lets the system pick a free port; the probe is stopped so that the port is
            // left with nothing listening.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static string StartWebApplication()
        {
            int port = FreePort();
            string directory = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until it finds the script; TrimEnd makes
            // GetDirectoryName step to the parent rather than just drop a trailing slash.
            while (!File.Exists(Path.Combine(directory, "stubs/WebApplication/webapp.py")))
                directory = Path.GetDirectoryName(directory.TrimEnd('/'));
            Process process = Process.Start(new ProcessStartInfo("python3", "stubs/WebApplication/webapp.py " + port)
            {
                WorkingDirectory = directory,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Standard error is drained asynchronously, so the child cannot block on a full pipe.
            process.BeginErrorReadLine();
            // The first line on standard output is taken as the sign that the server is up;
            // nothing reads standard output after that.
            process.StandardOutput.ReadLine();
            // Kills the server when the test domain unloads.
            AppDomain.CurrentDomain.DomainUnload += delegate { process.Kill(); };
            return "http://127.0.0.1:" + port + "/session";
        }
    }
}
