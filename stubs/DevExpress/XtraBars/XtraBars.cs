// Stands in for the DevExpress library (DevExpress.XtraBars, .Alerter, .Navigation): the called members only,
// written from the program's callers, over WinForms menus, panels and forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>Owns the bar items of a form.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { }
        public BarManager(IContainer container) { container?.Add(this); }
        public Control Form { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The strip at one edge of a form where bars dock.</summary>
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
    }

    /// <summary>An item of a bar or menu; shown as a WinForms menu item.</summary>
    public class BarItem : Component
    {

        internal ToolStripMenuItem MenuItem { get; } = new ToolStripMenuItem();
        public string Caption { get { return MenuItem.Text; } set { MenuItem.Text = value; } }
        public bool Enabled { get { return MenuItem.Enabled; } set { MenuItem.Enabled = value; } }
        /// <summary>Whether the item shows in its menu.</summary>
        public bool Visible { get { return MenuItem.Available; } set { MenuItem.Available = value; } }
        public string Name { get; set; }
        public object Tag { get; set; }
    }

    public class BarButtonItem : BarItem { }

    /// <summary>An item's place in a menu.</summary>
    public class BarItemLink
    {
        public BarItemLink(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
        public string Caption { get { return Item.Caption; } }
        public bool Enabled { get { return Item.Enabled; } set { Item.Enabled = value; } }
    }

    /// <summary>A context menu of bar items, shown as a WinForms context menu.</summary>
    public class PopupMenu : Component
    {
        private readonly ContextMenuStrip strip = new ContextMenuStrip();

        public PopupMenu() { }
        public PopupMenu(IContainer container) { container?.Add(this); }

        public BarManager Manager { get; set; }
        public List<BarItemLink> ItemLinks { get; } = new List<BarItemLink>();

        public BarItemLink AddItem(BarItem item)
        {
            var link = new BarItemLink(item);
            ItemLinks.Add(link);
            strip.Items.Add(item.MenuItem);
            return link;
        }

        /// <summary>Shows the menu at a point of the screen.</summary>
        public void ShowPopup(Point screenPoint) { strip.Show(screenPoint); }
    }
}

namespace DevExpress.XtraBars.Alerter
{
    /// <summary>Shows short alert windows at the corner of the screen.</summary>
    public class AlertControl : Component
    {
        public AlertControl() { }
        public AlertControl(IContainer container) { container?.Add(this); }

        public event AlertFormEventHandler BeforeFormShow;

        /// <summary>How long, in milliseconds, an alert window stays while the pointer is not on it (the library's 7000).</summary>
        public int AutoFormDelay { get; set; } = 7000;

        /// <summary>Shows a small window with a caption and text; handlers may move it before it shows. As the
        /// library's, the window closes by itself once the pointer has been off it for AutoFormDelay.</summary>
        public void Show(Form owner, string caption, string text)
        {
            var form = new Form
            {
                Text = caption,
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                StartPosition = FormStartPosition.Manual,
                ShowInTaskbar = false,
                TopMost = true,
                Size = new Size(260, 120),
            };
            var label = new Label { Text = text, Dock = DockStyle.Fill };
            form.Controls.Add(label);
            var area = Screen.PrimaryScreen.WorkingArea;
            form.Location = new Point(area.Right - form.Width, area.Bottom - form.Height);
            var timer = new Timer { Interval = AutoFormDelay };
            timer.Tick += (sender, e) => form.Close();
            label.MouseEnter += (sender, e) => timer.Stop();
            label.MouseLeave += (sender, e) => timer.Start();
            form.FormClosed += (sender, e) => timer.Dispose();
            BeforeFormShow?.Invoke(this, new AlertFormEventArgs(form));
            form.Show(owner);
            timer.Start();
        }
    }

    public class AlertFormEventArgs : EventArgs
    {
        public AlertFormEventArgs(Form alertForm) { AlertForm = alertForm; }
        public Form AlertForm { get; private set; }
    }

    public delegate void AlertFormEventHandler(object sender, AlertFormEventArgs e);
}

namespace DevExpress.XtraBars.Navigation
{
    /// <summary>One page of a <see cref="TabPane"/>.</summary>
    public class TabNavigationPage : TabPage
    {
        public string Caption { get { return Text; } set { Text = value; } }
    }

    /// <summary>A tab control of navigation pages.</summary>
    public class TabPane : TabControl, ISupportInitialize
    {
        public int SelectedPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }
        public event EventHandler SelectedPageIndexChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedPageIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Raised before another page is selected; Cancel keeps the current page.</summary>
        public event SelectedPageChangingEventHandler SelectedPageChanging;

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (SelectedPageChanging == null || e.Cancel) return;
            var changing = new SelectedPageChangingEventArgs(SelectedTab, e.TabPage);
            SelectedPageChanging(this, changing);
            e.Cancel = changing.Cancel;
        }
    }

    public class SelectedPageChangingEventArgs : CancelEventArgs
    {
        public SelectedPageChangingEventArgs(TabPage oldPage, TabPage page) { OldPage = oldPage; Page = page; }
        public TabPage OldPage { get; private set; }
        public TabPage Page { get; private set; }
    }

    public delegate void SelectedPageChangingEventHandler(object sender, SelectedPageChangingEventArgs e);
}
