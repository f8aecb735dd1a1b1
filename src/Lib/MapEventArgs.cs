using System;
using System.ComponentModel;

namespace Service.Mapping.Lib
{
    /// <summary>
    /// Data of the map's OnLoadingError event: the map's session could not be had.
    /// </summary>
    [Description("Data of the map's OnLoadingError event.")]
    public class OnLoadingErrorEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Data of the map's OnReady event.
    /// </summary>
    [Description("Data of the map's OnReady event.")]
    public class OnReadyEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the OnReadyEventArgs class.
        /// </summary>
        [Description("Initializes a new instance of the OnReadyEventArgs class.")]
        public OnReadyEventArgs(bool hasError)
        {
            HasError = hasError;
        }

        /// <summary>
        /// Gets whether the map became ready with an error.
        /// </summary>
        [Description("Gets whether the map became ready with an error.")]
        public bool HasError { get; private set; }
    }

    /// <summary>
    /// Data of the map's ZoomChanged event.
    /// </summary>
    [Description("Data of the map's ZoomChanged event.")]
    public class ZoomChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ZoomChangedEventArgs class.
        /// </summary>
        [Description("Initializes a new instance of the ZoomChangedEventArgs class.")]
        public ZoomChangedEventArgs(double zoom)
        {
            Zoom = zoom;
        }

        /// <summary>
        /// Gets the map's new zoom level.
        /// </summary>
        [Description("Gets the map's new zoom level.")]
        public double Zoom { get; private set; }
    }
}
