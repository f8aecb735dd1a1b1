/*
 * Defines a DevExpress zoom track bar editor that draws one mark per track point when a skin is
 * active. Registration adds an EditorClassInfo to the default editor registry that links the
 * editor name to the control, its repository item, the ticked view info and a stock painter. The
 * control's static constructor is one place that triggers this registration. The view info chooses
 * a track painter from the active look-and-feel style. Only the Skin style gets the ticked
 * painter, which replaces the middle track line with a rotated skin element drawn at each tick,
 * spaced by the view info's point delta.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.XtraEditors.Repository;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace Service.Mapping.Brivirix.QuataLix
{
    [Description("Implements a zoom track bar control with tick marks showing the various zoom levels.")]
    [ToolboxItem(true)]
    [ToolboxTabName("DX.11.1: Common Controls")]
    [ToolboxBitmap(typeof(BaseEdit), "tickedzoomtrackbar.bmp")]
    [Designer("DevExpress.XtraEditors.Design.TrackBarDesigner, DevExpress.XtraEditors.v11.1.Design")]
    internal class TickedZoomTrackBarControl : ZoomTrackBarControl
    {
        [Description("Initializes Service.Mapping.Lib.TickedZoomTrackBarControl.")]
        static TickedZoomTrackBarControl()
        {
            // Runs registration so the editor name from ClassName is mapped to these types in the
            // default registry before control instances need it.
            RepositoryItemTickedZoomTrackBar.RegisterRepositoryItem();
        }

        [Description("Gets the class name of the control.")]
        public static string ClassName
        {
            get
            {
                // The class name is the registry key; both EditorTypeName overrides return it, so
                // the control and its repository item always agree on the key.
                return typeof(TickedZoomTrackBarControl).Name;
            }
        }

        [Description("Gets the editor type name of the control.")]
        [Browsable(false)]
        public override string EditorTypeName
        {
            get
            {
                return ClassName;
            }
        }

        [Description("Gets an object which contains properties, methods and events specific to the TickedZoomTrackBarControl control.")]
        [Category("Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTickedZoomTrackBar Properties
        {
            // The as cast yields null if the base holds any other repository item type;
            // registration pairs this control with RepositoryItemTickedZoomTrackBar.
            get { return base.Properties as RepositoryItemTickedZoomTrackBar; }
        }
    }

    [Description("Repository item for the TickedZoomTrackBarControl.")]
    [UserRepositoryItem("RegisterRepositoryItem")]
    internal class RepositoryItemTickedZoomTrackBar : RepositoryItemZoomTrackBar
    {
        [Description("Initializes Service.Mapping.Lib.RepositoryItemTickedZoomTrackBar.")]
        static RepositoryItemTickedZoomTrackBar()
        {
            RegisterRepositoryItem();
        }

        [Description("Registers the class with the repository registrar.")]
        public static void RegisterRepositoryItem()
        {
            // The painter passed here is the plain ZoomTrackBarPainter; tick marks come from the
            // track painter that TickedZoomTrackBarViewInfo selects, not from this painter.
            EditorClassInfo classInfo = new EditorClassInfo(TickedZoomTrackBarControl.ClassName,
                typeof(TickedZoomTrackBarControl), typeof(RepositoryItemTickedZoomTrackBar),
                typeof(TickedZoomTrackBarViewInfo), new ZoomTrackBarPainter(), true,
                EditImageIndexes.ZoomTrackBar, typeof(DevExpress.Accessibility.ZoomTrackBarAccessible));
            EditorRegistrationInfo.Default.Editors.Add(classInfo);
        }

        [Description("Gets the editor type name of the control.")]
        [Browsable(false)]
        public override string EditorTypeName
        {
            get
            {
                return TickedZoomTrackBarControl.ClassName;
            }
        }

        protected internal ZoomTrackBarViewInfo CreateViewInfo()
        {
            return new ZoomTrackBarViewInfo(this);
        }
    }

    [Description("ViewInfo for the TickedZoomTrackBarControl.")]
    internal class TickedZoomTrackBarViewInfo : ZoomTrackBarViewInfo
    {
        [Description("Initializes a new instance of Service.Mapping.Lib.TickedZoomTrackBarViewInfo.")]
        public TickedZoomTrackBarViewInfo(RepositoryItem item)
            : base(item)
        {
        }

        [Description("Creates a new instance of TrackBarObjectPainter for the control.")]
        public override TrackBarObjectPainter GetTrackPainter()
        {
            // Printing, WindowsXP, Office2003 and any unlisted style all fall back to painters
            // without ticks; the Skin check below is the only path to tick marks.
            if (IsPrinting)
                return new ZoomTrackBarObjectPainter();

            if (LookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.WindowsXP)
                return new ZoomTrackBarObjectPainter();

            if (LookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Skin)
                return new SkinTickedZoomTrackBarObjectPainter(LookAndFeel);

            if (LookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Office2003)
                return new Office2003ZoomTrackBarObjectPainter();

            return new ZoomTrackBarObjectPainter();
        }
    }

    [Description("A ViewInfo object painter for a skinned TickedZoomTrackBarControl.")]
    internal class SkinTickedZoomTrackBarObjectPainter : SkinZoomTrackBarObjectPainter
    {
        [Description("Initializes a new instance of Service.Mapping.Lib.TickedZoomTrackBarViewInfo.")]
        public SkinTickedZoomTrackBarObjectPainter(ISkinProvider provider)
            : base(provider)
        {
        }

        /// <summary>
        /// Replacing the middle-line drawing means skinned bars show separate tick marks instead of
        /// one continuous middle line.
        /// </summary>
        protected override void DrawTrackLineMiddleLine(TrackBarObjectInfoArgs e)
        {
            DrawTrackPointLines(e);
        }

        protected virtual void DrawTrackPointLines(TrackBarObjectInfoArgs e)
        {
            // x is the running offset from PointsRect.X, advanced by PointsDelta after each tick.
            float x = 0;
            Rectangle r = Rectangle.Empty;
            SkinElementInfo ei = GetTrackLineMiddleLineInfo(e);
            RotateObjectPaintHelper helper = new RotateObjectPaintHelper();

            // If the skin supplies no middle-line element, the loop is skipped and no ticks are
            // drawn.
            if (ei != null)
            {
                r = ei.Bounds;
                for (int i = 0; i < e.ViewInfo.TickCount; i++)
                {
                    // The added 0.01 lifts values such as 50.999 to 51 before the int cast
                    // truncates. Example: with PointsRect.X 10 and PointsDelta 25.5, the ticks
                    // land at 10, 35 (35.51) and 61 (61.01).
                    r.X = (int)(e.ViewInfo.PointsRect.X + x + 0.01f);
                    // The same element's bounds are moved for each tick and stay at the last
                    // tick's position after the loop.
                    ei.Bounds = r;
                    // The rotation angle from the view info makes the marks follow the track's
                    // orientation.
                    helper.DrawRotated(e.Cache, ei, SkinElementPainter.Default, GetTrackLineRotateAngle(e.ViewInfo));
                    x += e.ViewInfo.PointsDelta;
                }
            }
        }
    }
}
