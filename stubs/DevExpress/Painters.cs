// Stand-in for the DevExpress track bar view info and painters (not the vendor's code): the layout of the ticks
// and thumb, and the plain and skinned painters, with only the members TickedZoomTrackBarControl.cs calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>
    /// The layout of a zoom track bar: the ticks' rectangle and spacing, and the thumb's position.
    /// </summary>
    [Description("The layout of a zoom track bar.")]
    public class ZoomTrackBarViewInfo
    {
        private const int ThumbHalfWidth = 6;

        /// <summary>
        /// Initializes a new instance of the ZoomTrackBarViewInfo class.
        /// </summary>
        [Description("Initializes a new instance of the ZoomTrackBarViewInfo class.")]
        public ZoomTrackBarViewInfo(RepositoryItem item)
        {
            Item = (RepositoryItemZoomTrackBar)item;
            LookAndFeel = new UserLookAndFeel();
        }

        /// <summary>
        /// Gets the track bar's settings.
        /// </summary>
        [Description("Gets the track bar's settings.")]
        public RepositoryItemZoomTrackBar Item { get; private set; }

        /// <summary>
        /// Gets whether the track bar is being printed.
        /// </summary>
        [Description("Gets whether the track bar is being printed.")]
        public bool IsPrinting { get; set; }

        /// <summary>
        /// Gets the look and feel the track bar is painted in.
        /// </summary>
        [Description("Gets the look and feel the track bar is painted in.")]
        public UserLookAndFeel LookAndFeel { get; private set; }

        /// <summary>
        /// Gets the number of ticks: one per value from Minimum to Maximum.
        /// </summary>
        [Description("Gets the number of ticks: one per value from Minimum to Maximum.")]
        public int TickCount
        {
            get { return Item.Maximum - Item.Minimum + 1; }
        }

        /// <summary>
        /// Gets the rectangle the ticks span.
        /// </summary>
        [Description("Gets the rectangle the ticks span.")]
        public Rectangle PointsRect { get; private set; }

        /// <summary>
        /// Gets the distance between two ticks.
        /// </summary>
        [Description("Gets the distance between two ticks.")]
        public float PointsDelta
        {
            get { return TickCount > 1 ? PointsRect.Width / (float)(TickCount - 1) : 0; }
        }

        /// <summary>
        /// Gets the x of the thumb's centre.
        /// </summary>
        [Description("Gets the x of the thumb's centre.")]
        public int ThumbX { get; private set; }

        /// <summary>
        /// Lays the track bar out in bounds for a value.
        /// </summary>
        [Description("Lays the track bar out in bounds for a value.")]
        public void CalcViewInfo(Rectangle bounds, int value)
        {
            PointsRect = new Rectangle(bounds.X + ThumbHalfWidth, bounds.Y + 2,
                Math.Max(0, bounds.Width - 2 * ThumbHalfWidth), Math.Max(0, bounds.Height - 4));
            ThumbX = (int)(PointsRect.X + (value - Item.Minimum) * PointsDelta + 0.5f);
        }

        /// <summary>
        /// Gets the value of the tick nearest to x, within Minimum..Maximum.
        /// </summary>
        [Description("Gets the value of the tick nearest to x, within Minimum..Maximum.")]
        public int ValueFromPoint(int x)
        {
            int value = Item.Minimum + (PointsDelta > 0 ? (int)Math.Round((x - PointsRect.X) / PointsDelta) : 0);
            return Math.Max(Item.Minimum, Math.Min(Item.Maximum, value));
        }

        /// <summary>
        /// Creates the painter of the track.
        /// </summary>
        [Description("Creates the painter of the track.")]
        public virtual TrackBarObjectPainter GetTrackPainter()
        {
            return new ZoomTrackBarObjectPainter();
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    using DevExpress.XtraEditors.ViewInfo;

    /// <summary>
    /// The edit painter registered with the zoom track bar; the control paints through its view info's track painter.
    /// </summary>
    [Description("The edit painter registered with the zoom track bar.")]
    public class ZoomTrackBarPainter
    {
    }

    /// <summary>
    /// What a track painter paints with: the graphics and the layout.
    /// </summary>
    [Description("What a track painter paints with: the graphics and the layout.")]
    public class TrackBarObjectInfoArgs
    {
        /// <summary>
        /// Initializes a new instance of the TrackBarObjectInfoArgs class.
        /// </summary>
        [Description("Initializes a new instance of the TrackBarObjectInfoArgs class.")]
        public TrackBarObjectInfoArgs(GraphicsCache cache, ZoomTrackBarViewInfo viewInfo)
        {
            Cache = cache;
            ViewInfo = viewInfo;
        }

        /// <summary>
        /// Gets the graphics to paint on.
        /// </summary>
        [Description("Gets the graphics to paint on.")]
        public GraphicsCache Cache { get; private set; }

        /// <summary>
        /// Gets the track bar's layout.
        /// </summary>
        [Description("Gets the track bar's layout.")]
        public ZoomTrackBarViewInfo ViewInfo { get; private set; }
    }

    /// <summary>
    /// Paints a track bar: the track line, then the thumb.
    /// </summary>
    [Description("Paints a track bar: the track line, then the thumb.")]
    public class TrackBarObjectPainter
    {
        /// <summary>
        /// Paints the track bar.
        /// </summary>
        [Description("Paints the track bar.")]
        public virtual void DrawObject(TrackBarObjectInfoArgs e)
        {
            DrawTrackLine(e);
            DrawThumb(e);
        }

        /// <summary>
        /// Paints the track line across the ticks' rectangle.
        /// </summary>
        [Description("Paints the track line across the ticks' rectangle.")]
        protected virtual void DrawTrackLine(TrackBarObjectInfoArgs e)
        {
            Rectangle r = e.ViewInfo.PointsRect;
            int y = r.Y + r.Height / 2;
            e.Cache.Graphics.DrawLine(SystemPens.ControlDark, r.Left, y, r.Right, y);
        }

        /// <summary>
        /// Paints the thumb at the value.
        /// </summary>
        [Description("Paints the thumb at the value.")]
        protected virtual void DrawThumb(TrackBarObjectInfoArgs e)
        {
            Rectangle r = e.ViewInfo.PointsRect;
            int x = e.ViewInfo.ThumbX;
            if (e.ViewInfo.Item.ScrollThumbStyle == ScrollThumbStyle.ArrowDownRight)
            {
                Point[] arrow = { new Point(x - 5, r.Top), new Point(x + 5, r.Top), new Point(x + 5, r.Bottom - 5),
                    new Point(x, r.Bottom), new Point(x - 5, r.Bottom - 5) };
                e.Cache.Graphics.FillPolygon(SystemBrushes.Highlight, arrow);
            }
            else
            {
                e.Cache.Graphics.FillRectangle(SystemBrushes.Highlight, x - 5, r.Top, 10, r.Height);
            }
        }
    }

    /// <summary>
    /// Paints a zoom track bar in the plain styles.
    /// </summary>
    [Description("Paints a zoom track bar in the plain styles.")]
    public class ZoomTrackBarObjectPainter : TrackBarObjectPainter
    {
    }

    /// <summary>
    /// Paints a zoom track bar in the Office 2003 style.
    /// </summary>
    [Description("Paints a zoom track bar in the Office 2003 style.")]
    public class Office2003ZoomTrackBarObjectPainter : ZoomTrackBarObjectPainter
    {
    }

    /// <summary>
    /// Paints a zoom track bar in the skin style: the track line with a mark at its middle.
    /// </summary>
    [Description("Paints a zoom track bar in the skin style.")]
    public class SkinZoomTrackBarObjectPainter : ZoomTrackBarObjectPainter
    {
        /// <summary>
        /// Initializes a new instance of the SkinZoomTrackBarObjectPainter class.
        /// </summary>
        [Description("Initializes a new instance of the SkinZoomTrackBarObjectPainter class.")]
        public SkinZoomTrackBarObjectPainter(ISkinProvider provider)
        {
        }

        /// <summary>
        /// Paints the track line and its middle mark.
        /// </summary>
        [Description("Paints the track line and its middle mark.")]
        protected override void DrawTrackLine(TrackBarObjectInfoArgs e)
        {
            base.DrawTrackLine(e);
            DrawTrackLineMiddleLine(e);
        }

        /// <summary>
        /// Paints the mark at the middle of the track line.
        /// </summary>
        [Description("Paints the mark at the middle of the track line.")]
        protected virtual void DrawTrackLineMiddleLine(TrackBarObjectInfoArgs e)
        {
            new RotateObjectPaintHelper().DrawRotated(e.Cache, GetTrackLineMiddleLineInfo(e), SkinElementPainter.Default,
                GetTrackLineRotateAngle(e.ViewInfo));
        }

        /// <summary>
        /// Gets the mark element, placed at the middle of the track line.
        /// </summary>
        [Description("Gets the mark element, placed at the middle of the track line.")]
        protected SkinElementInfo GetTrackLineMiddleLineInfo(TrackBarObjectInfoArgs e)
        {
            Rectangle r = e.ViewInfo.PointsRect;
            return new SkinElementInfo(new Rectangle(r.X + r.Width / 2, r.Y + r.Height / 2 - 4, 1, 9));
        }

        /// <summary>
        /// Gets the angle the track's elements are turned by: 0 for a horizontal track bar.
        /// </summary>
        [Description("Gets the angle the track's elements are turned by.")]
        protected float GetTrackLineRotateAngle(ZoomTrackBarViewInfo viewInfo)
        {
            return 0;
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>
    /// The graphics painters draw on.
    /// </summary>
    [Description("The graphics painters draw on.")]
    public class GraphicsCache
    {
        /// <summary>
        /// Initializes a new instance of the GraphicsCache class.
        /// </summary>
        [Description("Initializes a new instance of the GraphicsCache class.")]
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        /// <summary>
        /// Gets the graphics.
        /// </summary>
        [Description("Gets the graphics.")]
        public Graphics Graphics { get; private set; }
    }
}

namespace DevExpress.Utils.Drawing.Helpers
{
    /// <summary>
    /// Paints an element turned about its centre.
    /// </summary>
    [Description("Paints an element turned about its centre.")]
    public class RotateObjectPaintHelper
    {
        /// <summary>
        /// Paints info with painter, turned by angle degrees about the centre of its bounds.
        /// </summary>
        [Description("Paints info with painter, turned by angle degrees about the centre of its bounds.")]
        public void DrawRotated(GraphicsCache cache, SkinElementInfo info, SkinElementPainter painter, float angle)
        {
            GraphicsState state = cache.Graphics.Save();
            try
            {
                float x = info.Bounds.X + info.Bounds.Width / 2f, y = info.Bounds.Y + info.Bounds.Height / 2f;
                cache.Graphics.TranslateTransform(x, y);
                cache.Graphics.RotateTransform(angle);
                cache.Graphics.TranslateTransform(-x, -y);
                painter.DrawObject(cache, info);
            }
            finally
            {
                cache.Graphics.Restore(state);
            }
        }
    }
}

namespace DevExpress.Skins
{
    /// <summary>
    /// Supplies a skin.
    /// </summary>
    [Description("Supplies a skin.")]
    public interface ISkinProvider
    {
    }

    /// <summary>
    /// One element of a skin and where it is drawn.
    /// </summary>
    [Description("One element of a skin and where it is drawn.")]
    public class SkinElementInfo
    {
        /// <summary>
        /// Initializes a new instance of the SkinElementInfo class.
        /// </summary>
        [Description("Initializes a new instance of the SkinElementInfo class.")]
        public SkinElementInfo(Rectangle bounds)
        {
            Bounds = bounds;
        }

        /// <summary>
        /// Gets or sets where the element is drawn.
        /// </summary>
        [Description("Gets or sets where the element is drawn.")]
        public Rectangle Bounds { get; set; }
    }

    /// <summary>
    /// Draws skin elements.
    /// </summary>
    [Description("Draws skin elements.")]
    public class SkinElementPainter
    {
        /// <summary>
        /// The shared painter.
        /// </summary>
        [Description("The shared painter.")]
        public static readonly SkinElementPainter Default = new SkinElementPainter();

        /// <summary>
        /// Draws an element: the one skin here fills its bounds.
        /// </summary>
        [Description("Draws an element.")]
        public virtual void DrawObject(GraphicsCache cache, SkinElementInfo info)
        {
            cache.Graphics.FillRectangle(SystemBrushes.ControlDarkDark, info.Bounds);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>
    /// The styles controls are painted in.
    /// </summary>
    [Description("The styles controls are painted in.")]
    public enum ActiveLookAndFeelStyle
    {
        /// <summary>The skin style, the default.</summary>
        Skin,
        /// <summary>The Windows XP style.</summary>
        WindowsXP,
        /// <summary>The Office 2003 style.</summary>
        Office2003
    }

    /// <summary>
    /// The look and feel of a control.
    /// </summary>
    [Description("The look and feel of a control.")]
    public class UserLookAndFeel : ISkinProvider
    {
        /// <summary>
        /// Gets or sets the style the control is painted in.
        /// </summary>
        [Description("Gets or sets the style the control is painted in.")]
        public ActiveLookAndFeelStyle ActiveStyle { get; set; }
    }
}
