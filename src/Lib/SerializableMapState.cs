using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Service.Mapping.Lib
{
    /// <summary>
    /// The map state that the host keeps: the view, the label options and one state per label. It is written
    /// and read with XmlSerializer.
    /// </summary>
    [Description("The map state that the host keeps, written and read with XmlSerializer.")]
    [Serializable]
    public class SerializableMapState
    {
        /// <summary>
        /// Gets or sets the zoom level, 1 to 21.
        /// </summary>
        [Description("Gets or sets the zoom level, 1 to 21.")]
        public int Zoom { get; set; }

        /// <summary>
        /// Gets or sets the latitude of the map's centre; null when the map has none.
        /// </summary>
        [Description("Gets or sets the latitude of the map's centre; null when the map has none.")]
        public double? CenterLatitude { get; set; }

        /// <summary>
        /// Gets or sets the longitude of the map's centre; null when the map has none.
        /// </summary>
        [Description("Gets or sets the longitude of the map's centre; null when the map has none.")]
        public double? CenterLongitude { get; set; }

        /// <summary>
        /// Indicates whether proximities are shown on the labels.
        /// </summary>
        [Description("Indicates whether proximities are shown on the labels.")]
        public bool ShowProximityOnLabels { get; set; }

        /// <summary>
        /// Indicates whether thumbnail images are shown on the labels.
        /// </summary>
        [Description("Indicates whether thumbnail images are shown on the labels.")]
        public bool ShowThumbnailOnLabels { get; set; }

        /// <summary>
        /// Gets or sets the state of each label.
        /// </summary>
        [Description("Gets or sets the state of each label.")]
        public List<SerializableLabelManagerState> Labels { get; set; } = new List<SerializableLabelManagerState>();
    }

    /// <summary>
    /// The state of one label on the map.
    /// </summary>
    [Description("The state of one label on the map.")]
    [Serializable]
    public class SerializableLabelManagerState
    {
        /// <summary>
        /// Gets or sets the unique identifier of the label.
        /// </summary>
        [Description("Gets or sets the unique identifier of the label.")]
        public string ID { get; set; }

        /// <summary>
        /// Gets or sets the caption of the label.
        /// </summary>
        [Description("Gets or sets the caption of the label.")]
        public string Caption { get; set; }

        /// <summary>
        /// Gets or sets the latitude where the label stands; null when it has none.
        /// </summary>
        [Description("Gets or sets the latitude where the label stands; null when it has none.")]
        public double? Latitude { get; set; }

        /// <summary>
        /// Gets or sets the longitude where the label stands; null when it has none.
        /// </summary>
        [Description("Gets or sets the longitude where the label stands; null when it has none.")]
        public double? Longitude { get; set; }

        /// <summary>
        /// Gets or sets the distance and direction from the subject; always written, empty when there is none.
        /// </summary>
        [Description("Gets or sets the distance and direction from the subject; empty when there is none.")]
        public string Proximity { get; set; } = String.Empty;
    }
}
