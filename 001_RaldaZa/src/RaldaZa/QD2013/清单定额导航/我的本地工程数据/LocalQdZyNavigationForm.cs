/*
 * Bill-guide pane that lists local project bills in a LocalListDataNavigationForm and calls
 * rations into the current bill through a SelectRationFrm picker. Init builds the list into
 * pnlClient, wires the search callback and two message subscriptions, and arms the list's
 * SelectionChanged handler. Choosing a row makes the row's XmItem document this pane's Document,
 * points the picker's GclRationNavigationForm at it, and hands the picker the new document. The
 * toolbar, shown only when Global.CurrentUserIsAdmin or Jyglj.我的服务.是否是集团版本() holds, moves focus to
 * the first, previous, next or last bill item. QdItem, the first XmItem under Document, is the
 * target for rations from ActiveDe and "导入定额".
 */
namespace RaldaZa.QD2013.清单定额导航.我的本地工程数据
{
    using RaldaZa.Framework.Core;
    using RaldaZa.QD2013.BaseNavigation;
    using RaldaZa.QD2013.清单定额导航.定额导航;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDBusiness.工程历史数据查询;
    using RaldaZa.QD2013.QDCommon;
    using RaldaZa.QD2013.QdViewShare.我的本地工程数据;
    using RaldaZa.QD2013.清单定额导航.Base;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class LocalQdZyNavigationForm : BaseGclNavigationForm
    {
        /// <summary>
        /// The list view; CreateView replaces it, and the navigation and selection handlers read
        /// it.
        /// </summary>
        private RaldaZa.QD2013.QdViewShare.我的本地工程数据.LocalListDataNavigationForm _view;
        /// <summary>
        /// The picker is created with the pane. Its GclRationNavigationForm is kept as
        /// Navigation_dedh, and its Parent.Parent.Parent is shown as a dialog for "导入定额".
        /// </summary>
        private SelectRationFrm _view_dedh = new SelectRationFrm();
        private RaldaZa.QD2013.清单定额导航.定额导航.GclRationNavigationForm Navigation_dedh;
        /// <summary>
        /// Whether the list view is shown; Notify refreshes only when this flips from hidden to
        /// shown.
        /// </summary>
        private bool _initViewed;
        private IContainer components;
        private Panel pnlClient;
        private ToolStrip tsTools;
        private ToolStripButton tsbGoFirst;
        private ToolStripButton tsbGoPrev;
        private ToolStripButton tsbGoNext;
        private ToolStripButton tsbGoLast;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbInvokeDefaultData;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripLabel toolStripLabel1;
        private SplitContainer splitContainer1;
        private Label label1;
        private Panel panel1;

        public LocalQdZyNavigationForm()
        {
            this.InitializeComponent();
        }

        public override void Notify(ViewNotifyState state)
        {
            // The state is compared with the stored flag, so repeated notices do nothing. For
            // example, a stored false and a non-hidden state set the flag to true and refresh,
            // while a later hidden state only clears it.
            if ((state != null) && (this._initViewed != (state != ViewNotifyState.ViewHidden)))
            {
                this._initViewed = (state != ViewNotifyState.ViewHidden);
                if (this._initViewed)
                {
                    this.RefreshData();
                }
            }
        }

        public override void Init(IDocumentWorkspace workspace)
        {
            base.Init(workspace);
            this.label1.Text = "";
            this.tsTools.Visible = Global.CurrentUserIsAdmin || Jyglj.我的服务.是否是集团版本();
            // CreateView must come first because the lines below use _view and its Ray_List.
            this.CreateView();
            base.HideDyDeAction();
            this.UnLockDyDeAction();
            // The list's search passes its results to ShowListAction.
            this._view.SearchEx = new Action<IEnumerable<IXmInfo>>(this.ShowListAction);
            this.toolTip1.SetToolTip(this.tsbInvokeDefaultData, "代入数据");
            // "OneKeyChangeRationForm_TreeListItemClick" messages go to OnInvokeDataHandler, and
            // each "LocalQdZyNavigationForm_View_OnAfterShow" message arms the selection handler
            // again.
            MessageCenter.RegisterToReceiveMessages("OneKeyChangeRationForm_TreeListItemClick", this, new CommandSubscriber(this.OnInvokeDataHandler));
            MessageCenter.RegisterToReceiveMessages("LocalQdZyNavigationForm_View_OnAfterShow", this, delegate (IMessage o) {
                this.UnLockDyDeAction();
            });
        }

        private void UnLockDyDeAction()
        {
            // The handler is detached while SelectedIndex is reset to -1, so clearing the
            // selection does not run OnNextQdHandler. Removing it before adding it also keeps it
            // from being attached twice.
            this._view.Ray_List.SelectionChanged -= new EventHandler(this.OnNextQdHandler);
            base.ShowDyDeAction();
            this._view.Ray_List.SelectedIndex = -1;
            this._view.Ray_List.SelectionChanged += new EventHandler(this.OnNextQdHandler);
        }

        private void ShowListAction(IEnumerable<IXmInfo> xmInfos)
        {
            if (xmInfos.Count<IXmInfo>() > 0)
            {
                Action action = delegate {
                    // Each bound row takes the MC of the first result with the same TstId, and
                    // unmatched rows keep theirs. For example, rows with TstId 1 and 2 and a
                    // single result for 2 update only row 2.
                    foreach (object obj2 in this._view.Ray_List.BindItems)
                    {
                        foreach (IXmInfo current in xmInfos)
                        {
                            if (current.TstId == ((IXmInfo) obj2).TstId)
                            {
                                ((IXmInfo) obj2).MC = current.MC;
                                break;
                            }
                        }
                    }
                    this._view.Ray_List.RefreshData();
                    this._view.Ray_List.Select();
                    this._view.ChkUserNode(null);
                    this._view.Ray_List.SelectedIndex = 0;
                };
                action.SafeInvoke();
            }
        }

        public XmItem QdItem
        {
            get
            {
                // Only an XmItemDocument is searched; the first XmItem in the LocalNodeMgr walk is
                // returned, or null if there is none.
                if (this.Document is XmItemDocument)
                {
                    return (from x in RaldaZa.QD2013.根处理.Global.Instance.LocalNodeMgr.GetElementsRecursively(this.Document as XmItemDocument)
                        where x is XmItem
                        select x).FirstOrDefault<Element>() as XmItem;
                }
                return null;
            }
        }

        public override void RefreshData()
        {
            this._view.BindingList_ToJson(true);
        }

        protected virtual IBaseDataNavigation GenerateNavigationView()
        {
            // The visibility callback keeps _initViewed in step with the view, so Notify compares
            // against the view's real state.
            return (IBaseDataNavigation) BuilderExtraFunctionHelper.GenerateNavigationView<LocalListDataNavigationForm>(DataViewPosition.BottomLeftSide, delegate (object sender, ViewNotifyState e) {
                this._initViewed = (e != ViewNotifyState.ViewHidden);
            });
        }

        public void CreateView()
        {
            // Disposing a control removes it from pnlClient, so taking index 0 on each pass
            // empties the panel.
            while (this.pnlClient.Controls.Count > 0)
            {
                this.pnlClient.Controls[0].Dispose();
            }
            // GenerateNavigationView is virtual, and an override must still return a
            // LocalListDataNavigationForm because the lines below use it.
            this._view = this.GenerateNavigationView() as RaldaZa.QD2013.QdViewShare.我的本地工程数据.LocalListDataNavigationForm;
            this._view.CurrentWorkspace = RaldaZa.QD2013.Global.AppWorkspace;
            base.ListLookupEdit = this._view.ListLookupEdit;
            this._view.Document = this.Document;
            this._view.TopLevel = false;
            this._view.Dock = DockStyle.Fill;
            this._view.FormBorderStyle = FormBorderStyle.None;
            this._view.Size = new Size(this.Size.Width - 2, this.Size.Height - 50);
            this.pnlClient.Controls.Add(this._view);
            this._view.Show();
            this._view.Search();
            // The picker's own GclRationNavigationForm, which OnNextQdHandler and
            // ChangeSpecialtyNameHandler call.
            this.Navigation_dedh = this._view_dedh.GclRationNavigationForm;
            // A zero-height client panel collapses the lower split panel; DyDe opens it again.
            if (this.pnlClient.Height == 0)
            {
                this.splitContainer1.Panel2Collapsed = true;
            }
        }

        private void FocusElement(Element element)
        {
            // Rows are matched by their "内部ID" field against the element's Ident.
            this._view.Ray_List.FocusedNode = this._view.Ray_List.FindNodeByFieldValue("内部ID", element.Ident);
        }

        public override bool PerformExpansionViewAction(string actionName, Dictionary<string, object> dirObjects)
        {
            if (actionName == "新增")
            {
                // The ActiveDe handler added here stays on the picker until a "导入定额" action takes
                // it off.
                this._view_dedh.ActiveDeClick += new Action<object, DeActiveEventArgs>(this.ActiveDe);
                this._view_dedh.SplitCurrentRation();
                return true;
            }
            if (actionName == "导入定额")
            {
                // Imported rations do not go through ActiveDe: the handler is detached and the
                // picker cleared first.
                this._view_dedh.ActiveDeClick -= new Action<object, DeActiveEventArgs>(this.ActiveDe);
                this._view_dedh.ClearValueAndText();
                if ((dirObjects != null) && dirObjects.ContainsKey("deinfo"))
                {
                    this.Document = base.Document;
                    RationInfo deinfo = (RationInfo) dirObjects["deinfo"];
                    this._view_dedh.CurrentRation = deinfo.BH;
                    if (!string.IsNullOrEmpty(deinfo.BH))
                    {
                        this._view_dedh.Text_deInfoFilter.Text = deinfo.BH;
                    }
                    decimal dw = this._view_dedh.clb.EvtGetDw;
                    // An SL of 0 gives a quantity of 0. Otherwise (DWYL / SL) * SL is rounded by
                    // MyMath.MathDecimal with dw; for example, DWYL 2.5 and SL 4 give 2.5 before
                    // rounding.
                    decimal num2 = (deinfo.SL == 0.0) ? 0m : MyMath.MathDecimal((decimal) ((deinfo.DWYL / deinfo.SL) * deinfo.SL), dw);
                    // The unit, quantity and dw are captured and applied only to DeItem
                    // elements. Other element kinds are skipped.
                    this._view_dedh.gridControl1.LazyLoadInvoke(delegate (object o, EventArgs<Element, IHistoryMemento> state) {
                        if (state.Arg1 is Model.DeItem)
                        {
                            Model.DeItem arg = (Model.DeItem) state.Arg1;
                            arg.DW = deinfo.DW;
                            arg.Q = num2;
                            arg.NP(this._view_dedh.clb, dw);
                            this._view_dedh.ResultControl1.NodeChanged(state.Arg1, state.Arg2);
                        }
                    });
                }
                ((Form) this._view_dedh.Parent.Parent.Parent).ShowDialog();
                // Reached after the modal dialog closes, whether or not a deinfo entry was given.
                return true;
            }
            return false;
        }

        private void ChangeSpecialtyNameHandler(object sender, EventArgs<string> e)
        {
            // The picker's navigation is told of the change only while the picker is visible.
            if (this._view_dedh.Visible)
            {
                this.Navigation_dedh.ActiveCatalogChanged(sender, e);
            }
            // When the "SpecialtyName" part is missing or its Name differs from
            // Document.SpecialtyName, 对应清单 is cloned and attached with the document as its
            // ParentElement.
            IPart _part = this.Document.FindPart("SpecialtyName");
            if ((_part == null) || (((XmSpecialtyName) _part).Name != this.Document.SpecialtyName))
            {
                _part = this.Document.对应清单.Clone();
                _part.ParentElement = this.Document;
            }
        }

        private void GoNext()
        {
            // The walk covers base.Document and skips TZF items; with no QdItem it takes the first
            // item found.
            XmItem nextXmItem = this.GetNextXmItem(this.QdItem, true);
            if (nextXmItem != null)
            {
                // ChkUserNode is detached while the focus moves, so the move does not trigger it,
                // and then reattached; GoPrev, GoLast and GoFirst do the same.
                this._view.Ray_List.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this._view.ChkUserNode);
                this._view.Ray_List.FocusedNode = this._view.Ray_List.FindNodeByFieldValue("内部ID", nextXmItem.Ident);
                this._view.Ray_List.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this._view.ChkUserNode);
                // The view now holds the item's Document, which OnNextQdHandler takes up when it
                // is an XmItem different from the pane's.
                this._view.Document = nextXmItem.Document;
                this._view.ShowSelectTzfDetail();
                this.FocusElement(nextXmItem);
            }
        }

        private void GoPrev()
        {
            if (this.QdItem != null)
            {
                // Steps back over visible rows until it reaches one that holds a bill item that
                // is not TZF. At the top of the tree it stops with null and does
                // nothing.
                TreeListNode focusedNode = this._view.Ray_List.FocusedNode.PrevVisibleNode;
                while ((focusedNode != null) && !this.IsGoodQd(focusedNode.GetValue("内部ID") as XmItem))
                {
                    focusedNode = focusedNode.PrevVisibleNode;
                }
                if ((focusedNode != null) && (focusedNode.GetValue("内部ID") is XmItem))
                {
                    this._view.Ray_List.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this._view.ChkUserNode);
                    this._view.Ray_List.FocusedNode = this._view.Ray_List.FindNodeByFieldValue("内部ID", focusedNode.GetValue("内部ID") as XmItem);
                    this._view.Ray_List.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this._view.ChkUserNode);
                    this._view.Document = (focusedNode.GetValue("内部ID") as XmItem).Document;
                    this._view.ShowSelectTzfDetail();
                    this.FocusElement(this._view.Document);
                }
            }
        }

        private void GoLast()
        {
            // Every XmItem under base.Document is walked and the last one kept; for example, items
            // A, B and C give C.
            XmItem lastXm = null;
            foreach (Element element in RaldaZa.QD2013.根处理.Global.Instance.LocalNodeMgr.GetElementsRecursively(base.Document))
            {
                XmItem item2 = element as XmItem;
                if (item2 != null)
                {
                    lastXm = item2;
                }
            }
            if (lastXm != null)
            {
                this._view.Ray_List.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this._view.ChkUserNode);
                this._view.Ray_List.FocusedNode = this._view.Ray_List.FindNodeByFieldValue("内部ID", lastXm.Ident);
                this._view.Ray_List.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this._view.ChkUserNode);
                this._view.Document = lastXm.Document;
                this._view.ShowSelectTzfDetail();
                this.FocusElement(lastXm);
            }
        }

        private void GoFirst()
        {
            // Starts from the first bound row rather than from base.Document, walking a Dwgc built
            // from its TstId for its first XmItem.
            IXmInfo info = this._view.BindItems.FirstOrDefault<object>() as IXmInfo;
            if (info != null)
            {
                XmItem qditem = RaldaZa.QD2013.根处理.Global.Instance.LocalNodeMgr.GetElementsRecursively(new Dwgc(info.TstId)).Where<Element>(x => x is XmItem).FirstOrDefault<Element>() as XmItem;
                if (qditem != null)
                {
                    this._view.Ray_List.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this._view.ChkUserNode);
                    this._view.Ray_List.FocusedNode = this._view.Ray_List.FindNodeByFieldValue("内部ID", qditem.Ident);
                    this._view.Ray_List.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this._view.ChkUserNode);
                    this._view.Document = qditem.Document;
                    this._view.ShowSelectTzfDetail();
                    this.FocusElement(qditem);
                }
            }
        }

        private bool IsGoodQd(XmItem xmItem)
        {
            return ((xmItem != null) && !xmItem.IsTzf);
        }

        private void OnInvokeDataHandler1(InvokeDataObj dataObj)
        {
            XmItem qdItem = this.QdItem;
            // All must hold: a current bill item, a valid state, RationInfo data, the reuse-update
            // mode switched on in Config.DbCore, and the data aimed at this view's ViewUniqueTag.
            if (((qdItem != null) && dataObj.IsValidState()) && ((dataObj.Data is RationInfo) && (Config.DbCore.我的工程一键换算_是否开启复用更新模式 && dataObj.IsCurrentView(this.ViewUniqueTag))))
            {
                RationInfo deinfo = dataObj.Data as RationInfo;
                this._view_dedh.ActiveDeClick += new Action<object, DeActiveEventArgs>(this.ActiveDe);
                // AutoApply is turned off before SplitCurrentRation here, unlike in the "新增"
                // action.
                this._view_dedh.AutoApply = false;
                this._view_dedh.SplitCurrentRation();
                decimal dw = this._view_dedh.clb.EvtGetDw;
                // Unlike in the "导入定额" action, an SL of 0 gives a quantity of 1 here.
                decimal num2 = (deinfo.SL == 0.0) ? 1m : MyMath.MathDecimal((decimal) ((deinfo.DWYL / deinfo.SL) * deinfo.SL), dw);
                this._view_dedh.gridControl1.LazyLoadInvoke(delegate (object o, EventArgs<Element, IHistoryMemento> state) {
                    if (state.Arg1 is Model.DeItem)
                    {
                        Model.DeItem arg = (Model.DeItem) state.Arg1;
                        arg.DW = deinfo.DW;
                        arg.Q = num2;
                        arg.NP(this._view_dedh.clb, dw);
                        this._view_dedh.ResultControl1.NodeChanged(state.Arg1, state.Arg2);
                    }
                });
            }
        }

        public bool IsTzf(string bh)
        {
            // Trim removes only outer blanks, and Contains is case-sensitive, so "tzf" does not
            // match; a null bh throws.
            return bh.Trim().Contains("TZF");
        }

        private void OnNextQdHandler(object sender, EventArgs e)
        {
            // Runs only when the list's document is an XmItem other than the pane's Document, so
            // reselecting the same row does nothing.
            if ((this._view.Document is RaldaZa.QD2013.Model.XmItem) && (this._view.Document != this.Document))
            {
                this.Document = this._view.Document;
                // The picker is updated only once it has a document of its own.
                if (this._view_dedh.Document != null)
                {
                    this.Navigation_dedh.ChangeQdx(this.QdItem);
                    RaldaZa.QD2013.Model.Document state = this.Document;
                    RaldaZa.QD2013.Model.Document document = this._view_dedh.Document;
                    // The memento factory compares the pane's new document with the picker's old
                    // one: if they are equal it takes the new document's memento, otherwise the
                    // old one's.
                    ViewNotifyStateArgs args = new ViewNotifyStateArgs(this, () => state.Equals(document) ? state.CreateMemento() : document.CreateMemento());
                    // DocumentChanging is posted on the old document before the picker is cleared
                    // and handed the new one.
                    this._view_dedh.Document.PostEvent<ViewNotifyStateArgs>("DocumentChanging", args);
                    this._view_dedh.Document = null;
                    this._view_dedh.Document = this.Document;
                }
            }
        }

        private void bindingNavigatorMovePreviousItem_Click(object sender, EventArgs e)
        {
            this.GoPrev();
        }

        private void bindingNavigatorMoveNextItem_Click(object sender, EventArgs e)
        {
            this.GoNext();
        }

        private void bindingNavigatorMoveFirstItem_Click(object sender, EventArgs e)
        {
            this.GoFirst();
        }

        private void bindingNavigatorMoveLastItem_Click(object sender, EventArgs e)
        {
            this.GoLast();
        }

        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            this._view.SetCurrState(true).RaiseInvokeDataEvent(false, true);
        }

        public override void DyDe()
        {
            // Refreshes the account list, splits the picker's current ration and reopens the lower
            // split panel that CreateView may have collapsed.
            base.RefreshAccountList();
            this._view_dedh.SplitCurrentRation();
            this.splitContainer1.Panel2Collapsed = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RaldaZa.QD2013.清单定额导航.我的本地工程数据.LocalQdZyNavigationForm));
            this.pnlClient = new Panel();
            this.tsTools = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.tsbGoFirst = new ToolStripButton();
            this.tsbGoPrev = new ToolStripButton();
            this.tsbGoNext = new ToolStripButton();
            this.tsbGoLast = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbInvokeDefaultData = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.splitContainer1 = new SplitContainer();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.tsTools.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            base.SuspendLayout();
            this.pnlClient.Dock = DockStyle.Fill;
            this.pnlClient.Location = new Point(0, 0);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new Size(0x2e7, 0x204);
            this.pnlClient.TabIndex = 0;
            this.tsTools.BackgroundImage = (Image) resources.GetObject("tsTools.BackgroundImage");
            this.tsTools.GripStyle = ToolStripGripStyle.Hidden;
            this.tsTools.Items.AddRange(new ToolStripItem[] { this.toolStripLabel1, this.tsbGoFirst, this.tsbGoPrev, this.tsbGoNext, this.tsbGoLast, this.toolStripSeparator2, this.toolStripSeparator1, this.tsbInvokeDefaultData, this.toolStripSeparator3 });
            this.tsTools.Location = new Point(0, 0);
            this.tsTools.Name = "tsTools";
            this.tsTools.RenderMode = ToolStripRenderMode.ManagerRenderMode;
            this.tsTools.Size = new Size(0x2e7, 0x19);
            this.tsTools.TabIndex = 0;
            this.toolStripLabel1.BackColor = Color.FromArgb(0xff, 0xff, 0xc0);
            this.toolStripLabel1.ForeColor = Color.Black;
            this.toolStripLabel1.ImageAlign = ContentAlignment.MiddleRight;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(0x40, 0x16);
            this.toolStripLabel1.Text = "清单指引";
            this.tsbGoFirst.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbGoFirst.Image = Properties.Resources.resultset_first;
            this.tsbGoFirst.ImageTransparentColor = Color.Magenta;
            this.tsbGoFirst.Margin = new Padding(0, 2, 0, 2);
            this.tsbGoFirst.Name = "tsbGoFirst";
            this.tsbGoFirst.Size = new Size(0x16, 0x15);
            this.tsbGoFirst.Text = "下一个";
            this.tsbGoFirst.Click += new EventHandler(this.bindingNavigatorMoveFirstItem_Click);
            this.tsbGoPrev.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbGoPrev.Image = Properties.Resources.resultset_previous;
            this.tsbGoPrev.ImageTransparentColor = Color.Magenta;
            this.tsbGoPrev.Margin = new Padding(0, 2, 0, 2);
            this.tsbGoPrev.Name = "tsbGoPrev";
            this.tsbGoPrev.Size = new Size(0x16, 0x15);
            this.tsbGoPrev.Text = "上一个";
            this.tsbGoPrev.Click += new EventHandler(this.bindingNavigatorMovePreviousItem_Click);
            this.tsbGoNext.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbGoNext.Image = Properties.Resources.resultset_next;
            this.tsbGoNext.ImageTransparentColor = Color.Magenta;
            this.tsbGoNext.Margin = new Padding(0, 2, 0, 2);
            this.tsbGoNext.Name = "tsbGoNext";
            this.tsbGoNext.Size = new Size(0x16, 0x15);
            this.tsbGoNext.Text = "确定";
            this.tsbGoNext.Click += new EventHandler(this.bindingNavigatorMoveNextItem_Click);
            this.tsbGoLast.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbGoLast.Image = Properties.Resources.resultset_last;
            this.tsbGoLast.ImageTransparentColor = Color.Magenta;
            this.tsbGoLast.Margin = new Padding(0, 2, 0, 2);
            this.tsbGoLast.Name = "tsbGoLast";
            this.tsbGoLast.Size = new Size(0x16, 0x15);
            this.tsbGoLast.Text = "取消";
            this.tsbGoLast.Click += new EventHandler(this.bindingNavigatorMoveLastItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 0x19);
            this.tsbInvokeDefaultData.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbInvokeDefaultData.Image = Properties.Resources.reload;
            this.tsbInvokeDefaultData.ImageTransparentColor = Color.Magenta;
            this.tsbInvokeDefaultData.Name = "tsbInvokeDefaultData";
            this.tsbInvokeDefaultData.Size = new Size(0x17, 0x16);
            this.tsbInvokeDefaultData.Text = "代入数据";
            this.tsbInvokeDefaultData.Click += new EventHandler(this.bindingNavigatorAddNewItem_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 0x19);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 0x19);
            this.splitContainer1.BorderStyle = BorderStyle.FixedSingle;
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.Location = new Point(0, 0x19);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.pnlClient);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Size = new Size(0x2e7, 0x29a);
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 1;
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Left;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0, 30);
            this.label1.TabIndex = 0;
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x2e7, 0x30);
            this.panel1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.ClientSize = new Size(0x2e7, 0x2b4);
            base.Controls.Add(this.splitContainer1);
            base.Controls.Add(this.tsTools);
            base.Name = "LocalQdZyNavigationForm";
            this.Text = "清单指引";
            this.tsTools.ResumeLayout(false);
            this.tsTools.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        /// <summary>
        /// A field initializer, so the tooltip exists before Init sets the text for
        /// tsbInvokeDefaultData.
        /// </summary>
        private ToolStripToolTip toolTip1 = new ToolStripToolTip();

        /// <summary>
        /// 本视图的唯一标记（代入的数据按它找目标视图）
        /// </summary>
        public string ViewUniqueTag
        {
            // The form's Name, set in InitializeComponent, which OnInvokeDataHandler1 checks
            // through IsCurrentView.
            get { return base.Name; }
        }

        /// <summary>
        /// The bill item after xmItem in walk order under the base document, skipping TZF items when
        /// skipTzf is set; with no xmItem, the first one. Null when there is none.
        /// </summary>
        private XmItem GetNextXmItem(XmItem xmItem, bool skipTzf)
        {
            // When xmItem is null, passed starts true and the first eligible item is returned. For
            // example, items A, B (TZF) and C, asked for the item after A with skipTzf set, give
            // C.
            bool passed = (xmItem == null);
            foreach (Element element in RaldaZa.QD2013.根处理.Global.Instance.LocalNodeMgr.GetElementsRecursively(base.Document))
            {
                XmItem item = element as XmItem;
                if (item == null)
                {
                    continue;
                }
                if (!passed)
                {
                    passed = (item == xmItem);
                    continue;
                }
                if (!skipTzf || !item.IsTzf)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// The user activated a ration in the ration picker: it is called into the pane's current bill
        /// item, and the work waiting on the picker (unit and quantity) runs on the ration that arrived.
        /// </summary>
        private void ActiveDe(object sender, DeActiveEventArgs e)
        {
            XmItem qdItem = this.QdItem;
            if ((e == null) || (e.Ration == null) || (qdItem == null))
            {
                return;
            }
            // The child count is compared before and after the call; only when it grew is the last
            // child loaded into the picker's grid, so the pending work runs on it.
            int count = qdItem.Children.Count();
            base.OnInvokeDataHandler(this, new EventArgs<InvokeDataObj>(new InvokeDataObj(e.Ration)));
            if (qdItem.Children.Count() > count)
            {
                this._view_dedh.gridControl1.Load(qdItem.Children.Last(), null);
            }
        }
    }
}
