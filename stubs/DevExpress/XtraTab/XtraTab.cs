// Stands in for the DevExpress library (DevExpress.XtraTab, .XtraTabbedMdi): the called members only, written
// from the program's callers, over the WinForms TabControl.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    /// <summary>What a painter or view-info registrator gets to know of a tab control.</summary>
    public interface IXtraTab
    {
        XtraTabPageCollection TabPages { get; }
        XtraTabPage SelectedTabPage { get; set; }
    }

    /// <summary>One page of an <see cref="XtraTabControl"/>.</summary>
    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;
        private XtraTabControl hiddenFrom;
        private int hiddenIndex;

        public XtraTabPage() { Appearance = new PageAppearance(); }

        public PageAppearance Appearance { get; private set; }
        public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }

        /// <summary>A WinForms tab page cannot hide its header, so a hidden page leaves its control and comes back at its place.</summary>
        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                if (pageVisible == value) return;
                pageVisible = value;
                // This stub takes a hidden page out of TabPages, so Count, IndexOf and enumeration
                // skip it until it is shown again. DevExpress instead keeps the page in the
                // collection and hides only its header.
                if (!value && Parent is XtraTabControl owner)
                {
                    hiddenFrom = owner;
                    hiddenIndex = owner.TabPages.IndexOf(this);
                    owner.TabPages.Remove(this);
                }
                else if (value && hiddenFrom != null)
                {
                    var owner2 = hiddenFrom;
                    hiddenFrom = null;
                    owner2.TabPages.Insert(Math.Min(hiddenIndex, owner2.TabPages.Count), this);
                }
            }
        }
    }

    /// <summary>The pages of an <see cref="XtraTabControl"/>, typed.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>, System.Collections.IEnumerable
    {
        private readonly XtraTabControl owner;
        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        private TabControl.TabPageCollection Pages { get { return ((TabControl)owner).TabPages; } }
        public int Count { get { return Pages.Count; } }
        public XtraTabPage this[int index] { get { return (XtraTabPage)Pages[index]; } }
        public XtraTabPage this[string key] { get { return Pages[key] as XtraTabPage; } }
        public void Add(XtraTabPage page) { Pages.Add(page); }
        public void AddRange(XtraTabPage[] pages) { Pages.AddRange(pages); }
        public void Insert(int index, XtraTabPage page) { Pages.Insert(index, page); }
        public void Remove(XtraTabPage page) { Pages.Remove(page); }
        public void RemoveAt(int index) { Pages.RemoveAt(index); }
        public void Clear() { Pages.Clear(); }
        public bool Contains(XtraTabPage page) { return Pages.Contains(page); }
        public bool ContainsKey(string key) { return Pages.ContainsKey(key); }
        public int IndexOf(XtraTabPage page) { return Pages.IndexOf(page); }
        public IEnumerator<XtraTabPage> GetEnumerator() { foreach (TabPage page in Pages) yield return (XtraTabPage)page; }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Appearances of the tab headers and page area.</summary>
    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    /// <summary>A tab control whose pages are <see cref="XtraTabPage"/>s.</summary>
    public class XtraTabControl : TabControl, IXtraTab, ISupportInitialize
    {
        private XtraTabPage previous;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            AppearancePage = new PageAppearance();
            Appearance = new PageAppearance();
        }

        public new XtraTabPageCollection TabPages { get; private set; }
        public PageAppearance AppearancePage { get; private set; }
        public new PageAppearance Appearance { get; private set; }
        public DefaultBoolean MultiLine { get { return Multiline ? DefaultBoolean.True : DefaultBoolean.False; } set { Multiline = value == DefaultBoolean.True; } }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        public int SelectedTabPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            var args = new TabPageChangingEventArgs(SelectedTabPage, e.TabPage as XtraTabPage);
            SelectedPageChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var page = SelectedTabPage;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, page));
            previous = page;
        }

        /// <summary>
        /// This does nothing in the stub. DevExpress holds back layout updates between BeginInit
        /// and EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { previous = SelectedTabPage; }
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangingEventArgs : CancelEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);
}

namespace DevExpress.XtraTab.Drawing
{
    /// <summary>Draws a tab control; the stand-in leaves the drawing to WinForms.</summary>
    public class BaseTabPainter
    {
        public BaseTabPainter(IXtraTab tabControl) { TabControl = tabControl; }
        public IXtraTab TabControl { get; private set; }
    }

    public class SkinTabPainter : BaseTabPainter
    {
        public SkinTabPainter(IXtraTab tabControl) : base(tabControl) { }
    }
}

namespace DevExpress.XtraTab.Registrator
{
    using DevExpress.XtraTab.Drawing;

    /// <summary>Names a tab view and makes its painter.</summary>
    public class SkinViewInfoRegistrator
    {
        public virtual string ViewName { get { return "Skin"; } }
        public virtual BaseTabPainter CreatePainter(IXtraTab tabControl) { return new SkinTabPainter(tabControl); }
    }
}
