/*
 * Loads a bill item's per-sub-number calculation results into a hosted FormQdMemberDB view and
 * keeps them current as the active bill item changes. Init subscribes to the workspace's
 * ActiveXmItemChanged event and adds the view. ChangeQdx, ChangeQdYBH and Notify each build a
 * QdYbhFormInfo from a GetElementListHelper, install a ReloadSource delegate, run it once and then
 * store the info on the view. The delegate groups the entries that QDBusinessHelper returns for a
 * sub-number, runs one calculation form for each entry and gives the resulting list to the view.
 * Shared singletons carry state between calls: QdMemberHelper holds the user edit list and the row
 * callbacks, and QDBusinessHelper's Document is set before the event path loads.
 */
namespace RaldaZa.QD2013.清单定额导航.企业数据
{
    using RaldaZa.QD2013.BaseNavigation;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDBusiness;
    using RaldaZa.QD2013.清单定额导航.Base;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// ChangeQdx, ChangeQdYBH, RefreshQdYBH and Notify all cast Controls[0] to FormQdMemberDB. That
    /// control is added only when Init runs with no parent, so it must stay the first child.
    /// </summary>
    public class GclMemberNavigationForm : BaseGclNavigationForm
    {
        /// <summary>
        /// Set only in Init, to the FormQdMemberDB. Until then it is null, so ActiveCatalog returns
        /// null and ActiveCatalogChanged does nothing.
        /// </summary>
        private IBaseDataNavigation _nav;
        /// <summary>
        /// Changes only through the CurrentRation setter, and only when that setter's type test
        /// passes.
        /// </summary>
        private string _currentRation;
        private FormWindowState _LastWindowState;
        /// <summary>
        /// Created in Init rather than in the constructor. Dispose checks it for null, so disposing
        /// before Init is harmless.
        /// </summary>
        private IContainer components;

        public GclMemberNavigationForm()
        {
            this.InitializeComponent();
            this._LastWindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Init builds its own FormQdMemberDB and does not go through this factory.
        /// </summary>
        protected override IBaseDataNavigation GenerateNavigationView()
        {
            return null;
        }

        public override void Init(IDocumentWorkspace workspace)
        {
            base.Init(workspace);
            // The pane hears which item the bill page makes current.
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            // A workspace of any other type gets no subscription. The pane then changes only
            // through Notify or direct calls to ChangeQdx and ChangeQdYBH.
            if (documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged += this.Workspace_ActiveXmItemChanged;
            this.components = new Container();
            // When a parent is already present, no view is added and Controls is left as it is.
            if (base.Parent == null)
            {
                FormQdMemberDB sdb = new FormQdMemberDB();
                // The view gets its document before it joins Controls and before the first load.
                sdb.Document = this.Document;
                base.Controls.Add(sdb);
                this._nav = sdb;
                // The first load happens only when the document is itself a bill item.
                if (this.Document is XmItem)
                {
                    this.ChangeQdx((XmItem)(object) this.Document);
                }
            }
        }

        public void ChangeQdx(XmItem qd)
        {
            FormQdMemberDB fmdb = (FormQdMemberDB) base.Controls[0];
            // The view's current item is set before the load, so it is already in place when the
            // data arrives.
            fmdb.CurrentItem = qd;
            // The shared UserDoList is cleared before the new bill item loads, so user edits from
            // the previous item do not carry over.
            QdMemberHelper.Instance.UserDoList.Clear();
            // The helper built from qd supplies the seven form data sources and GetFormType. Both
            // FormInfo and the reload delegate below use this same helper.
            GetElementListHelper helper = new GetElementListHelper(qd);
            QdYbhFormInfo formInfo = new QdYbhFormInfo();
            formInfo.FormDataBY = helper.FormDataBY;
            formInfo.FormDataDW = helper.FormDataDW;
            formInfo.FormDataFX = helper.FormDataFX;
            formInfo.FormDataRG = helper.FormDataRG;
            formInfo.FormDataDX = helper.FormDataDX;
            formInfo.FormDataQdNotSplit = helper.FormDataQdNotSplit;
            formInfo.FormDataQdSplit = helper.FormDataQdSplit;
            formInfo.XmItem = helper.QdXm;
            // Only this path fills FormDataUserDo. ChangeQdYBH and Notify leave it unset.
            formInfo.FormDataUserDo = QdMemberService.GetUserDos(helper.QdXm, this.Document as RaldaZa.QD2013.Model.Document);
            // Edit and save callbacks go to the QdMemberHelper singleton, which also owns the
            // UserDoList cleared above.
            formInfo.AtRowEditChanged = new Func<string, string, string, bool>(QdMemberHelper.Instance.AtTopRowEditChanged);
            formInfo.DoSaveRow = new Func<string, string, bool>(QdMemberHelper.Instance.DoSaveRowHandle);
            // The delegate captures fmdb and helper. Every later reload, whatever ybh it gets,
            // still works against this bill item.
            formInfo.ReloadSource = delegate (string ybh) {
                List<XYBHFormDataMx> list2 = new List<XYBHFormDataMx>();
                // Entries are grouped by 编号, and each group becomes one row with one detail per
                // entry. For example, entries numbered A, A and B give two rows: A with two
                // details and B with one.
                foreach (IdentifierGroup<string> group in (from pp in QDBusinessHelper.Instance.亚编号According(ybh)
                    group pp by pp.编号))
                {
                    // Blank and whitespace-only numbers are skipped, so they never appear as
                    // groups.
                    if (group.Key.Trim() == "")
                    {
                        continue;
                    }
                    XYBHFormDataMx item = new XYBHFormDataMx {
                        编号 = group.Key
                    };
                    List<XYBHFormDataDetail> list3 = new List<XYBHFormDataDetail>();
                    foreach (string str2 in group)
                    {
                        XYBHFormDataDetail detail = new XYBHFormDataDetail {
                            Caption = QdViewShareExtra.GetXYBHFormDataCaption(str2, ybh)
                        };
                        // Each entry gets a fresh info object keyed by the entry and the
                        // sub-number passed to the delegate. Those are not always qd.BH, because
                        // RefreshQdYBH passes CurrentYbh.
                        QdCurrentYbhInfo info = QdMemberHelper.Instance.CreateInfo(str2, ybh);
                        // Cleared before InitFormData, so every calculation starts with this flag
                        // off.
                        info.发包人重新计算 = false;
                        // One throwaway form of the type matched to the entry is run for each
                        // entry. Only its four computed values are kept, and the using block
                        // disposes it.
                        using (FormBaseQdYbh yh = (FormBaseQdYbh) Activator.CreateInstance(helper.GetFormType(str2)))
                        {
                            // The order is fixed: initialize with the item and info, run 汇总运算,
                            // then detach events. Only after that are the four values copied out
                            // of info, not out of the form.
                            yh.InitFormData(helper.QdXm, info);
                            yh.汇总运算();
                            yh.UnRegisterEvt();
                            detail.列信息 = info.列信息;
                            detail.带导值 = info.带导值;
                            detail.采用值 = info.采用值;
                            detail.其他值 = info.其他值;
                        }
                        // This entry is forced to 采用值 1 after the calculation. ChangeQdYBH and
                        // Notify apply the same override.
                        if (str2 == "7-3-1")
                        {
                            detail.采用值 = 1f;
                        }
                        list3.Add(detail);
                    }
                    item.DetailList = list3;
                    list2.Add(item);
                }
                // FormData is replaced before ReloadSource, so the view redraws from the new list.
                fmdb.FormData = list2;
                fmdb.ReloadSource();
            };
            // The first load runs before FormInfo is replaced, so the control still holds the old
            // info while that load runs.
            formInfo.ReloadSource(qd.BH);
            // Stored after the first load. Later RefreshQdYBH calls then rerun this delegate.
            fmdb.FormInfo = formInfo;
        }

        /// <summary>
        /// The bill item comes from the current FormDataFX, so this needs a FormInfo from an
        /// earlier load.
        /// </summary>
        public void ChangeQdYBH(string ybh)
        {
            FormQdMemberDB mdb = (FormQdMemberDB) base.Controls[0];
            // The bill item is taken from the previous FormDataFX. ChangeQdYBH therefore stays on
            // the same item and only swaps the sub-number.
            XmItem qdXm = ((FormQdYbh) mdb.FormInfo.FormDataFX).QdXm;
            QdYbhFormInfo formInfo = new QdYbhFormInfo();
            // The helper is rebuilt from that recovered item, so the form types and data sources
            // match it.
            GetElementListHelper helper = new GetElementListHelper(qdXm);
            formInfo.FormDataBY = helper.FormDataBY;
            formInfo.FormDataDW = helper.FormDataDW;
            formInfo.FormDataFX = helper.FormDataFX;
            formInfo.FormDataRG = helper.FormDataRG;
            formInfo.FormDataDX = helper.FormDataDX;
            formInfo.FormDataQdNotSplit = helper.FormDataQdNotSplit;
            formInfo.FormDataQdSplit = helper.FormDataQdSplit;
            formInfo.XmItem = helper.QdXm;
            formInfo.AtRowEditChanged = new Func<string, string, string, bool>(QdMemberHelper.Instance.AtTopRowEditChanged);
            formInfo.DoSaveRow = new Func<string, string, bool>(QdMemberHelper.Instance.DoSaveRowHandle);
            // This delegate has the same body as the one in ChangeQdx but captures mdb and this
            // call's helper. Unlike ChangeQdx, UserDoList is not cleared here, so user edits
            // survive a change of sub-number.
            formInfo.ReloadSource = delegate (string ybh) {
                List<XYBHFormDataMx> list2 = new List<XYBHFormDataMx>();
                foreach (IdentifierGroup<string> group in (from pp in QDBusinessHelper.Instance.亚编号According(ybh)
                    group pp by pp.编号))
                {
                    if (group.Key.Trim() == "")
                    {
                        continue;
                    }
                    XYBHFormDataMx item = new XYBHFormDataMx {
                        编号 = group.Key
                    };
                    List<XYBHFormDataDetail> list3 = new List<XYBHFormDataDetail>();
                    foreach (string str2 in group)
                    {
                        XYBHFormDataDetail detail = new XYBHFormDataDetail {
                            Caption = QdViewShareExtra.GetXYBHFormDataCaption(str2, ybh)
                        };
                        QdCurrentYbhInfo info = QdMemberHelper.Instance.CreateInfo(str2, ybh);
                        info.发包人重新计算 = false;
                        using (FormBaseQdYbh yh = (FormBaseQdYbh) Activator.CreateInstance(helper.GetFormType(str2)))
                        {
                            yh.InitFormData(helper.QdXm, info);
                            yh.汇总运算();
                            yh.UnRegisterEvt();
                            detail.列信息 = info.列信息;
                            detail.带导值 = info.带导值;
                            detail.采用值 = info.采用值;
                            detail.其他值 = info.其他值;
                        }
                        if (str2 == "7-3-1")
                        {
                            detail.采用值 = 1f;
                        }
                        list3.Add(detail);
                    }
                    item.DetailList = list3;
                    list2.Add(item);
                }
                mdb.FormData = list2;
                mdb.ReloadSource();
            };
            // Loads for the sub-number the caller passed, not for the item's own BH.
            formInfo.ReloadSource(ybh);
            mdb.FormInfo = formInfo;
        }

        /// <summary>
        /// Reruns the current delegate for the sub-number now in use, without rebuilding FormInfo.
        /// </summary>
        public void RefreshQdYBH()
        {
            FormQdMemberDB mdb = (FormQdMemberDB) base.Controls[0];
            // Reruns whichever delegate the last ChangeQdx, ChangeQdYBH or Notify installed, so
            // the recalculation uses that call's bill item and helper.
            mdb.FormInfo.ReloadSource((mdb.FormInfo as QdYbhFormInfo).CurrentYbh);
        }

        public string CurrentRation
        {
            get => 
                this._currentRation;
            set
            {
                // Applies only when _nav is a DeNavForm. The value set in Init is a
                // FormQdMemberDB.
                if (this._nav is DeNavForm)
                {
                    ((DeNavForm) this._nav).CategoryFilterStr = value;
                    this._currentRation = value;
                }
            }
        }

        public GcCatalog ActiveCatalog
        {
            get
            {
                if ((this._nav != null) && (this._nav.CurrentMemento != null))
                {
                    // Reads the "定额封面" value from the view's memento. Anything that is not a
                    // GcCatalog gives null.
                    return (this._nav.CurrentMemento.TV_GetValue("定额封面") as GcCatalog);
                }
                return null;
            }
        }

        public void ActiveCatalogChanged(object sender, EventArgs e)
        {
            if ((this._nav != null) && (this._nav.CurrentMemento != null))
            {
                this._nav.RaiseInvokeDataEvent(false, true);
            }
        }

        /// <summary>
        /// No effect unless the hosted view passes the same type test as CurrentRation.
        /// </summary>
        public override void SetFontSize(int size)
        {
            if (this._nav is DeNavForm)
            {
                ((DeNavForm) this._nav).SetFontSize(size);
            }
        }

        public override bool PerformExpansionViewAction(string actionName, Dictionary<string, object> dirObjects)
        {
            // Both actions need the form to have a parent. "定额展开" docks and shows it. "导入清单" also
            // maximizes the containing form. Any other name returns false so the caller can pass
            // it on.
            if (actionName == "定额展开")
            {
                base.Parent.Dock = DockStyle.Fill;
                base.Parent.Show();
                return true;
            }
            if (actionName == "导入清单")
            {
                base.Parent.Dock = DockStyle.Fill;
                base.Parent.Show();
                base.FindForm().WindowState = FormWindowState.Maximized;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only a null state triggers anything. The view is then rebuilt for the active document's
        /// item, but only when that item differs from the one shown.
        /// </summary>
        public override void Notify(ViewNotifyState state)
        {
            if (state == null)
            {
                FormQdMemberDB mdb = (FormQdMemberDB) base.Controls[0];
                // When no earlier load has stored a QdYbhFormInfo, nothing is rebuilt.
                if (mdb.FormInfo is QdYbhFormInfo)
                {
                    QdYbhFormInfo oldFormInfo = (QdYbhFormInfo) mdb.FormInfo;
                    // Needs an open workspace with at least one document and an active one.
                    // Otherwise the current data stays.
                    if (((Global.Workspace != null) && (Global.Workspace.Documents.Count != 0)) && (Global.Workspace.ActiveDocument != null))
                    {
                        // The active item is looked up from the Dwgc that is the active document's
                        // parent.
                        XmItem activeCxItem = QdMemberService.GetActiveCxItem(Global.Workspace.ActiveDocument.GetParentDwgc() as Dwgc);
                        // A missing item, or the one already shown, leaves the view unchanged.
                        // Repeated null notifications therefore do not recalculate.
                        if ((activeCxItem != null) && (activeCxItem != oldFormInfo.XmItem))
                        {
                            QdYbhFormInfo formInfo = new QdYbhFormInfo();
                            GetElementListHelper helper = new GetElementListHelper(activeCxItem);
                            formInfo.FormDataBY = helper.FormDataBY;
                            formInfo.FormDataDW = helper.FormDataDW;
                            formInfo.FormDataFX = helper.FormDataFX;
                            formInfo.FormDataRG = helper.FormDataRG;
                            formInfo.FormDataDX = helper.FormDataDX;
                            formInfo.FormDataQdNotSplit = helper.FormDataQdNotSplit;
                            formInfo.FormDataQdSplit = helper.FormDataQdSplit;
                            formInfo.XmItem = helper.QdXm;
                            formInfo.AtRowEditChanged = new Func<string, string, string, bool>(QdMemberHelper.Instance.AtTopRowEditChanged);
                            formInfo.DoSaveRow = new Func<string, string, bool>(QdMemberHelper.Instance.DoSaveRowHandle);
                            // Same reload body as in ChangeQdx, captured over mdb and this helper.
                            // UserDoList is not cleared on this path.
                            formInfo.ReloadSource = delegate (string ybh) {
                                List<XYBHFormDataMx> list2 = new List<XYBHFormDataMx>();
                                foreach (IdentifierGroup<string> group in (from pp in QDBusinessHelper.Instance.亚编号According(ybh)
                                    group pp by pp.编号))
                                {
                                    if (group.Key.Trim() == "")
                                    {
                                        continue;
                                    }
                                    XYBHFormDataMx item = new XYBHFormDataMx {
                                        编号 = group.Key
                                    };
                                    List<XYBHFormDataDetail> list3 = new List<XYBHFormDataDetail>();
                                    foreach (string str2 in group)
                                    {
                                        XYBHFormDataDetail detail = new XYBHFormDataDetail {
                                            Caption = QdViewShareExtra.GetXYBHFormDataCaption(str2, ybh)
                                        };
                                        QdCurrentYbhInfo info = QdMemberHelper.Instance.CreateInfo(str2, ybh);
                                        info.发包人重新计算 = false;
                                        using (FormBaseQdYbh yh = (FormBaseQdYbh) Activator.CreateInstance(helper.GetFormType(str2)))
                                        {
                                            yh.InitFormData(helper.QdXm, info);
                                            yh.汇总运算();
                                            yh.UnRegisterEvt();
                                            detail.列信息 = info.列信息;
                                            detail.带导值 = info.带导值;
                                            detail.采用值 = info.采用值;
                                            detail.其他值 = info.其他值;
                                        }
                                        // The same 采用值 override as in ChangeQdx.
                                        if (str2 == "7-3-1")
                                        {
                                            detail.采用值 = 1f;
                                        }
                                        list3.Add(detail);
                                    }
                                    item.DetailList = list3;
                                    list2.Add(item);
                                }
                                mdb.FormData = list2;
                                mdb.ReloadSource();
                            };
                            // The first load uses the active item's own BH as the sub-number.
                            formInfo.ReloadSource(activeCxItem.BH);
                            mdb.FormInfo = formInfo;
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            DocumentWorkspace documentWorkspace = this.Workspace as DocumentWorkspace;
            // Mirrors the subscription in Init. The handler is removed only for a
            // DocumentWorkspace, the only kind Init subscribes to.
            if (disposing && documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged -= this.Workspace_ActiveXmItemChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default client size of 797 by 429 pixels and the pane caption.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            base.ClientSize = new System.Drawing.Size(0x31d, 0x1ad);
            base.Name = "GclMemberNavigationForm";
            this.Text = "企业数据";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A bill made current (an item not under another item) is shown with the sub-number of its code,
        /// read from the bill's project.
        /// </summary>
        private void Workspace_ActiveXmItemChanged(object sender, RaldaZa.Framework.Core.EventArgs<XmItem> e)
        {
            // Nested items, whose parent is an XmItem, are ignored. So are forms whose first child
            // is not a FormQdMemberDB, which keeps the cast in ChangeQdx from failing.
            if (e == null || e.Arg == null || e.Arg.Parent is XmItem || base.Controls.Count == 0 || !(base.Controls[0] is FormQdMemberDB))
                return;
            // The shared helper is pointed at the item's document before ChangeQdx, because the
            // reload delegate queries that same singleton.
            QDBusinessHelper.Instance.Document = e.Arg.Document;
            this.ChangeQdx(e.Arg);
        }
    }
}
