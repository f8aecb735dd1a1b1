using System.ComponentModel;
using System.Net;

namespace Service.Mapping.Lib
{
    /// <summary>
    /// The settings that the main form and the map use.
    /// </summary>
    [Description("The settings that the main form and the map use.")]
    public interface SettingsProvider
    {
        /// <summary>
        /// Gets the vendor-specific name of the application.
        /// </summary>
        [Description("Gets the vendor-specific name of the application.")]
        string ApplicationName { get; }

        /// <summary>
        /// Gets the proxy server configuration for use with web service calls.
        /// </summary>
        [Description("Gets the proxy server configuration for use with web service calls.")]
        IWebProxy Proxy { get; }

        /// <summary>
        /// Gets or sets the application window's X-position when the last application session was terminated.
        /// </summary>
        [Description("Gets or sets the application window's X-position when the last application session was terminated.")]
        int LastWindowX { get; set; }

        /// <summary>
        /// Gets or sets the application window's Y-position when the last application session was terminated.
        /// </summary>
        [Description("Gets or sets the application window's Y-position when the last application session was terminated.")]
        int LastWindowY { get; set; }

        /// <summary>
        /// Gets or sets the application window's width when the last application session was terminated.
        /// </summary>
        [Description("Gets or sets the application window's width when the last application session was terminated.")]
        int LastWindowWidth { get; set; }

        /// <summary>
        /// Gets or sets the application window's height when the last application session was terminated.
        /// </summary>
        [Description("Gets or sets the application window's height when the last application session was terminated.")]
        int LastWindowHeight { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether guidance should be shown for non-geocoded labels.
        /// </summary>
        [Description("Gets or sets a flag indicating whether guidance should be shown for non-geocoded labels.")]
        bool ShowGuidanceForNonGeocodedLabels { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether proximity information should be transferred to the report.
        /// </summary>
        [Description("Gets or sets a value indicating whether proximity information should be transferred to the report.")]
        bool TransferProximities { get; set; }

        /// <summary>
        /// Indicates whether proximities are shown on the labels.
        /// </summary>
        [Description("Indicates whether proximities are shown on the labels.")]
        bool ShowProximityOnLabels { get; set; }

        /// <summary>
        /// Indicates whether thumbnail images are shown on the labels.
        /// </summary>
        [Description("Indicates whether thumbnail images are shown on the labels.")]
        bool ShowThumbnailOnLabels { get; set; }
    }
}
