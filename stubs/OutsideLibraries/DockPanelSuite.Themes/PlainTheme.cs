// Stand-in for a DockPanelSuite 3.x theme package (ThemeVS2005, ThemeVS2012, ThemeVS2015, ...), none of which a
// registry serves: DockPanelSuite 3.1.1 holds no public theme and a DockPanel refuses to show a DockContent until
// its Theme is set. PlainTheme fills every factory of the theme's DockPanelExtender with plain WinForms parts: a
// caption with the pane's text, a strip of text tabs, no auto-hide strip, plain splitters, and drag indicators and
// an outline that show nothing.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            Extender.AutoHideStripFactory = new Factory();
            Extender.AutoHideWindowFactory = new Factory();
            Extender.DockIndicatorFactory = new Factory();
            Extender.DockOutlineFactory = new Factory();
            Extender.DockPaneCaptionFactory = new Factory();
            Extender.DockPaneSplitterControlFactory = new Factory();
            Extender.DockPaneStripFactory = new Factory();
            Extender.DockWindowFactory = new Factory();
            Extender.PaneIndicatorFactory = new Factory();
            Extender.PanelIndicatorFactory = new Factory();
            Extender.WindowSplitterControlFactory = new Factory();
        }

        private sealed class Factory : DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockWindowFactory,
            DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory, DockPanelExtender.IWindowSplitterControlFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new PlainAutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new DockPanel.AutoHideWindowControl(panel); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler) { return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler); }
            public DockOutlineBase CreateDockOutline() { return new PlainOutline(); }
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new PlainCaption(pane); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new PlainStrip(pane); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new PlainDockWindow(dockPanel, dockState); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new PlainIndicator(); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new PlainIndicator(); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new SplitterBase(); }
        }

        /// <summary>No auto-hide tabs: the strip takes no room.</summary>
        private sealed class PlainAutoHideStrip : AutoHideStripBase
        {
            public PlainAutoHideStrip(DockPanel panel) : base(panel) { }
            protected override int MeasureHeight() { return 0; }
            protected override IDockContent HitTest(Point point) { return null; }
            protected override Rectangle GetTabBounds(Tab tab) { return Rectangle.Empty; }
        }

        /// <summary>The window of one dock state, as the library lays it out.</summary>
        private sealed class PlainDockWindow : DockWindow
        {
            public PlainDockWindow(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }

        /// <summary>The outline shown while a content is dragged: none.</summary>
        private sealed class PlainOutline : DockOutlineBase
        {
            protected override void OnShow() { }
            protected override void OnClose() { }
        }

        /// <summary>A drop indicator that is never hit.</summary>
        private sealed class PlainIndicator : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
        {
            public GraphicsPath DisplayingGraphicsPath { get { return new GraphicsPath(); } }
            public DockStyle Status { get; set; }
            public DockStyle HitTest(Point pt) { return DockStyle.None; }
        }

        /// <summary>The pane's caption: its text on one line.</summary>
        private sealed class PlainCaption : DockPaneCaptionBase
        {
            public PlainCaption(DockPane pane) : base(pane) { }
            protected override int MeasureHeight() { return Font.Height + 4; }
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, ClientRectangle, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        /// <summary>The pane's tabs: each content's tab text, side by side.</summary>
        private sealed class PlainStrip : DockPaneStripBase
        {
            public PlainStrip(DockPane pane) : base(pane) { }
            protected override int MeasureHeight() { return Font.Height + 6; }
            protected override void EnsureTabVisible(IDockContent content) { }
            /// <summary>A content added, taken out or brought in front: the tabs are drawn again.</summary>
            protected override void OnRefreshChanges() { Invalidate(); }
            /// <summary>
            /// A tab clicked makes its content the pane's active one, which brings a document's MDI child form in
            /// front; Windows activates the MDI child brought in front, Mono does not, so the form is activated here.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                Form form = DockPane.ActiveContent == null ? null : DockPane.ActiveContent.DockHandler.Form;
                if (form != null && form.IsMdiChild)
                    form.Activate();
            }
            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                    if (GetTabBounds(Tabs[i]).Contains(point))
                        return i;
                return -1;
            }
            public override GraphicsPath GetOutline(int index)
            {
                var path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(GetTabBounds(Tabs[index])));
                return path;
            }
            protected override Rectangle GetTabBounds(Tab tab)
            {
                int left = 0;
                foreach (var each in Tabs)
                {
                    int width = TextRenderer.MeasureText(each.Content.DockHandler.TabText ?? string.Empty, Font).Width + 12;
                    if (each == tab)
                        return new Rectangle(left, 0, width, Height);
                    left += width;
                }
                return Rectangle.Empty;
            }
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                foreach (var tab in Tabs)
                {
                    var bounds = GetTabBounds(tab);
                    if (tab.Content == DockPane.ActiveContent)
                        e.Graphics.FillRectangle(SystemBrushes.ControlLightLight, bounds);
                    TextRenderer.DrawText(e.Graphics, tab.Content.DockHandler.TabText, Font, bounds, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
        }
    }
}
