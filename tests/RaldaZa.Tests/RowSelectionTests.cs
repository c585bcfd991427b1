using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The consumption and material summary pages select several rows, as their commands (批量删除, the 清空 and mark commands) act on every selected row: rows picked by the user's clicks and keys in the main window, then the command run from the page.
    /// </summary>
    public class RowSelectionTests
    {
        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XFlush(IntPtr display);
        [DllImport("libX11.so.6")] private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool press, IntPtr delay);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, IntPtr delay);

        internal const int XkControl = 0xffe3, XkShift = 0xffe1, XkDown = 0xff54;

        internal static void Pump()
        {
            for (int i = 0; i < 15; i++)
            {
                Thread.Sleep(20);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Pumps the window's messages until the condition holds (a loaded machine delivers X events late), at most ten seconds.
        /// </summary>
        private static void PumpUntil(Func<bool> done)
        {
            for (int i = 0; i < 500 && !done(); i++)
            {
                Thread.Sleep(20);
                Application.DoEvents();
            }
            Pump();
        }

        private static Keys Modifiers(int[] held)
        {
            return held.Aggregate(Keys.None, (keys, key) => keys | (key == XkControl ? Keys.Control : key == XkShift ? Keys.Shift : Keys.None));
        }

        /// <summary>
        /// Sends the X server of the test run what the keyboard and the mouse send: the held keys pressed, then the
        /// others (a keysym) or, for 0, the left button pressed and let go, then, once the window shows what they did, the held keys let go.
        /// </summary>
        private static void Send(int[] held, Func<bool> done, params int[] keys)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            try
            {
                foreach (int key in held) XTestFakeKeyEvent(display, XKeysymToKeycode(display, (IntPtr)key), true, IntPtr.Zero);
                XFlush(display);
                PumpUntil(() => (Control.ModifierKeys & Modifiers(held)) == Modifiers(held));
                foreach (int key in keys)
                {
                    if (key == 0)
                    {
                        XTestFakeButtonEvent(display, 1, true, IntPtr.Zero);
                        XTestFakeButtonEvent(display, 1, false, IntPtr.Zero);
                    }
                    else
                    {
                        XTestFakeKeyEvent(display, XKeysymToKeycode(display, (IntPtr)key), true, IntPtr.Zero);
                        XTestFakeKeyEvent(display, XKeysymToKeycode(display, (IntPtr)key), false, IntPtr.Zero);
                    }
                    XFlush(display);
                    Pump();
                }
                PumpUntil(done);
                foreach (int key in held) XTestFakeKeyEvent(display, XKeysymToKeycode(display, (IntPtr)key), false, IntPtr.Zero);
                XFlush(display);
                PumpUntil(() => (Control.ModifierKeys & Modifiers(held)) == Keys.None);
            }
            finally
            {
                XCloseDisplay(display);
            }
        }

        /// <summary>
        /// The user clicks the shown row of the node with the left button, holding the given keys (keysyms).
        /// </summary>
        internal static void Click(TreeListNode node, params int[] held)
        {
            var tree = (cxTreeList)node.TreeList;
            Point point = Point.Empty;
            for (int y = 0; y < tree.ClientSize.Height && point.IsEmpty; y++)
                if (tree.CalcHitInfo(new Point(tree.ClientSize.Width / 2, y)).Node == node)
                    point = new Point(tree.ClientSize.Width / 2, y + 2);
            Assert.False(point.IsEmpty, "the row is not shown");
            Click(tree, point, () => tree.FocusedNode == node, held);
            Assert.True(tree.FocusedNode == node, "the click did not reach the row: a window left open may lie over it");
        }

        /// <summary>
        /// The user clicks the point of the control with the left button, holding the given keys (keysyms), until
        /// done tells that the window shows the click.
        /// </summary>
        internal static void Click(Control control, Point point, Func<bool> done, params int[] held)
        {
            // A window another test left open may lie over the control: its own window comes to the top first.
            control.FindForm().BringToFront();
            control.FindForm().Activate();
            Cursor.Position = control.PointToScreen(point);
            PumpUntil(() => Cursor.Position == control.PointToScreen(point));
            Send(held, done, 0);
        }

        private static object[] Shown(cxTreeList tree)
        {
            return tree.Nodes.Cast<TreeListNode>().Select(node => node.GetValue("MC")).ToArray();
        }

        /// <summary>
        /// A project in the main window whose unit 单位2, chosen, holds a wall of cement, sand and labour.
        /// </summary>
        private static DocumentWorkspace ShownWallOfThreeLines(AppWorkspace app, out XmItem wall)
        {
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位2", out wall);
            wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", SL = 1.2, DJ = 80 });
            wall.HLItems.Add(new HLItem { BH = "00010101", MC = "综合工日", DW = "工日", SL = 2.5, DJ = 120 });
            workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "单位2");
            return workspace;
        }

        [Fact]
        public void BatchDelete_OfTwoLinesClickedWithCtrl_DeletesBoth_AndUndoBringsBothBack()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ShownWallOfThreeLines(app, out wall);
            try
            {
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                var lines = (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
                // The user brings the 消耗量 page to the front, clicks the cement line and the labour line with CTRL.
                var page = (XtraTabPage)lines.Parent.Parent;
                ((XtraTabControl)page.Parent).SelectedTabPage = page;
                Pump();
                Click(lines.Nodes[0]);
                Click(lines.Nodes[2], XkControl);

                Assert.True(((BaseDocumentExpansionView)lines.Parent).InvokeAction((object)"消耗量.批量删除"));

                Assert.Equal(new object[] { "中砂" }, Shown(lines));
                Assert.Equal(new[] { "中砂" }, wall.HLItems.Cast<HLItem>().Select(line => line.MC));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new object[] { "水泥", "中砂", "综合工日" }, Shown(lines));
                Assert.Equal(new[] { "水泥", "中砂", "综合工日" }, wall.HLItems.Cast<HLItem>().Select(line => line.MC));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void SetMainMaterials_OnTwoRowsPickedByClickAndShiftDown_MarksTheLinesOfBoth_NotOfTheOther()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ShownWallOfThreeLines(app, out wall);
            try
            {
                ProjectPagesTests.ClickTab<object>(workspace, "材料汇总");
                var view = (MaterialSummaryForm)workspace.ActiveExpansionView;
                var tree = view.OperatingTreeList;
                // Every row's 是 cell (HelpCategory, which no column of the built page shows) is set; the user clicks
                // the cement row (labour, cement, sand are shown) and presses SHIFT+Down.
                view.ClHzList.ForEach(item => item.HelpCategory = "是");
                Assert.Equal(new object[] { "综合工日", "水泥", "中砂" }, Shown(tree));
                Click(tree.Nodes[1]);
                Send(new[] { XkShift }, () => tree.FocusedNode == tree.Nodes[2], XkDown);

                Assert.True(view.InvokeAction((object)"材料汇总.设置主要材料"));

                Assert.Equal(new[] { "水泥", "中砂" }, wall.HLItems.Cast<HLItem>().Where(line => line.IsMainMaterial).Select(line => line.MC));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.All(wall.HLItems.Cast<HLItem>(), line => Assert.False(line.IsMainMaterial));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    }
}
