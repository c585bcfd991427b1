using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.Framework.Extension;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// Single-instance search window over the material summary. MaterialSummaryForm must be
    /// assigned before searching, running a batch action or closing.
    /// </summary>
    public class 材料搜索过滤窗体 : Form
    {
        readonly IDocumentWorkspace _workspace;

        static 材料搜索过滤窗体 _form = null;
        public 材料搜索过滤窗体()
        {
            InitializeComponent();
        }

        public 材料搜索过滤窗体(IDocumentWorkspace workspace)
            : this()
        {
            this._workspace = workspace;
        }

        /// <summary>
        /// A form is created, shown owned by workspace.MainForm and placed only on the first call
        /// or after disposal. Later calls reuse it and ignore workspace.
        /// </summary>
        public static 材料搜索过滤窗体 GetForm(IDocumentWorkspace workspace)
        {
            if (_form == null || _form.IsDisposed)
            {
                _form = new 材料搜索过滤窗体(workspace);
                // MainForm must be a Form, or the cast throws.
                var dominant = (Form)workspace.App.MainForm;
                _form.Show(dominant);
                _form.Location = new System.Drawing.Point(488, 218);
            }
            _form.Activate();
            return _form;
        }

        /// <summary>
        /// Does nothing when no instance exists or it is already disposed. Closing the form runs
        /// the FormClosed restore.
        /// </summary>
        public static void CloseInstance()
        {
            if (_form != null && _form.IsDisposed == false)
            {
                _form.Close();
            }
        }

        /// <summary>
        /// Writes grid values back to the node. SJ is set only for a non-empty value, since
        /// Convert.ToDecimal of "" throws. Convert.ToString of null is also "", so null is skipped
        /// too. Unlisted fields are ignored.
        /// </summary>
        private void DoSetNodeValue(object sender, RaldaZa.UIControl.SetNodeValueEventArgs e)
        {
            switch (e.Column.FieldName)
            {
                case "CLBH":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "CLLB":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "MC":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "GG":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "DW":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "ZYCL":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "JE":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "XZ":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "PP":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "SL":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "TAXRATE":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "SJ":
                    if (Convert.ToString(e.ItemValue) != string.Empty)
                    {
                        e.Node.SetValue(e.Column, Convert.ToDecimal(e.ItemValue));
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Supplies cell values from the ClHzItem behind each node. CLLB, ZYCL and XZ go through
        /// ToSigleStr. With no node or column, or a field not listed here such as GYFS, NodeValue
        /// stays unset.
        /// </summary>
        private void DoGetNodeValue(object sender, RaldaZa.UIControl.GetNodeValueEventArgs e)
        {
            RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem item = new RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem();
            if (e.Node != null && e.Column != null)
            {
                item = (RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem)treeListClHz.GetDataRecordByNode(e.Node);
                switch (e.Column.FieldName)
                {
                    case "CLBH":
                        e.NodeValue = item.CLBH;
                        break;
                    case "CLLB":
                        e.NodeValue = item.CLLB.ToSigleStr();
                        break;
                    case "MC":
                        e.NodeValue = item.MC;
                        break;
                    case "GG":
                        e.NodeValue = item.GG;
                        break;
                    case "DW":
                        e.NodeValue = item.DW;
                        break;
                    case "ZYCL":
                        e.NodeValue = item.ZYCL.ToSigleStr();
                        break;
                    case "JE":
                        e.NodeValue = item.JE;
                        break;
                    case "XZ":
                        e.NodeValue = item.XZ.ToSigleStr();
                        break;
                    case "PP":
                        e.NodeValue = item.PP;
                        break;
                    case "SL":
                        e.NodeValue = item.SL;
                        break;
                    case "TAXRATE":
                        e.NodeValue = item.TAXRATE;
                        break;
                    case "SJ":
                        e.NodeValue = item.SJ;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 传入表格的值
        /// </summary>
        public IEnumerable<ClHzItem> ClHzList { get; set; }
        /// <summary>
        /// When null, double-clicking a row does nothing.
        /// </summary>
        public Action<ClHzItem> FocusNodeAction { get; set; }
        public MaterialSummaryForm MaterialSummaryForm { get; internal set; }

        /// <summary>
        /// Above 4000 paragraphs, FindData and both batch methods work on the whole project instead
        /// of the selection.
        /// </summary>
        private bool IsBigGC()
        {
            var s = MaterialSummaryForm.DocConTroller.View.Selection;
            return s.Document.Paragraphs.Count > 4000;
        }

        /// <summary>
        /// The filtered result replaces the tree contents.
        /// </summary>
        public void FindData()
        {
            List<ClHzItem> selectedList = null;

            selectedList = IsBigGC()
                ? MaterialSummaryForm.GetGlobalCLHZList()
                : MaterialSummaryForm.GetSelectionCLHZList();

            var finds = selectedList.Where(FilterCl);
            treeListClHz.SetNodeItemValue(finds);
        }
        /// <summary>
        /// Checked criteria combine with AND, so with none checked every item passes. Text criteria
        /// use ordinal, case-sensitive Contains. Empty text matches any non-null field, and a null
        /// field fails any checked text criterion.
        /// </summary>
        private bool FilterCl(ClHzItem item)
        {
            var b = true;
            if (chkMc.Checked)
            {
                b = b && item.MC != null && item.MC.Contains(txtMc.Text);
            }
            if (chkGG.Checked)
            {
                b = b && item.GG != null && item.GG.Contains(txtGG.Text);
            }
            if (chkPP.Checked)
            {
                b = b && item.PP != null && item.PP.Contains(txtPP.Text);
            }
            if (chkDJ.Checked)
            {
                // A blank or unparsable bound becomes 0. Min 10 with a blank max gives the range
                // 10..0, which matches nothing. Both bounds blank keep only JE of exactly 0. Both
                // ends are inclusive.
                decimal x1, x2;
                decimal.TryParse(txtMinDj.Text, out x1);
                decimal.TryParse(txtMaxDj.Text, out x2);
                b = b && item.JE >= x1 && item.JE <= x2;
            }
            return b;
        }

        #region 销毁的时候还原标识
        #region 材料汇总使用区
        private void btnFind_Click(object sender, EventArgs e)
        {
            FindData();
        }

        /// <summary>
        /// Only a click that hits a row navigates, and ClHzList must be set. The first item with
        /// that row's CLBH is focused, then the filter windows are closed through
        /// GlobalLocalization.
        /// </summary>
        private void treeListClHz_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var position = treeListClHz.CalcHitInfo(e.Location);
            if (position.Node != null && this.FocusNodeAction != null)
            {
                string bh = position.Node.GetValue("CLBH").ToString();
                this.ClHzList.Where(x => x.CLBH == bh).DoWithFirst(x => this.FocusNodeAction(x));
                GlobalLocalization.CloseAllFilterWindows();
            }
        }
        #endregion

        /// <summary>
        /// Runs on every close path, including CloseInstance, the exit button and double-click
        /// navigation. Every item gets each SelHlCol column value back, then the summary form
        /// refreshes. MaterialSummaryForm must be set by this point.
        /// </summary>
        private void 材料搜索过滤_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.ClHzList != null)
            {
                this.ClHzList.Do(x =>
                {
                    this.MaterialSummaryForm.SelHlCol.Do(col => {
                        x.SetSelection_Value(col);
                        x.RefreshBoolColumn();
                    });
                });
            }
            this.MaterialSummaryForm.refreshBoolColumn();
            this.MaterialSummaryForm.RefreshClhzTreeList();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enter triggers a search from txtMc, txtGG, txtPP and txtMinDj. txtMaxDj has no KeyUp
        /// handler.
        /// </summary>
        private void txtMc_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnFind_Click(sender, e);
            }
        }

        private void txtGG_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnFind_Click(sender, e);
            }
        }

        private void txtPP_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnFind_Click(sender, e);
            }
        }

        private void txtMinDj_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnFind_Click(sender, e);
            }
        }
        #endregion

        #region 材料筛选

        #region 批量操作

        /// <summary>
        /// Applies the checked rows' selected columns across the document as one history batch.
        /// mode 0 reads SelHlColBool. Any other mode, so both 1 and 2, reads SelHlCol. Nothing
        /// happens when no row is checked or the prompt is cancelled.
        /// </summary>
        private void BatchCheck(int mode)
        {
            var histIndex = this.MaterialSummaryForm.HistoryIndex;
            var doc = MaterialSummaryForm.DocConTroller.View.Document;
            SelectionOfHlItem selection;
            // Above the IsBigGC threshold the document selection is not read at all; the whole
            // project is used.
            if (this.IsBigGC()) { selection = new SelectionOfHlItem { IsWhole = true }; }
            else { selection = doc.GetselSelection(); }
            var text = selection.IsWhole ? "整个工程" : "本区域";
            if (selection != null && this.treeListClHz.CheckedNodes.Count != 0)
            {
                if (XtraMessageBox.Show("是否批量作用[" + text + "]的工料？", this.Text, MessageBoxButtons.OKCancel)
                    == DialogResult.OK)
                {
                    ClHzColObject clHzCol;
                    if (mode == 0) { clHzCol = this.MaterialSummaryForm.SelHlColBool; }
                    else { clHzCol = this.MaterialSummaryForm.SelHlCol; }
                    var mtlist = new GenAndSetMementoMonitor();
                    this.treeListClHz.CheckedNodes.Do(dyn =>
                    {
                        var node = dyn as TreeListNode;
                        var item = node.GetDataRecordSafe() as ClHzItem;

                        // Only the columns checked on this item are touched. BatchSetZycl uses
                        // every ClHzColKeys column instead.
                        var hlColList = item.SelectValue.GetChecked();
                        //相应列命令将优先忽略特殊行
                        if (node.HasChildren)
                        {
                            //保存所有匹配节点的当前值
                            var currmt = new GenAndSetMementoMonitor();
                            // A parent row snapshots every row under it before anything changes.
                            // Each checked node adds its snapshot step before its apply step, so
                            // undo has values captured ahead of the change.
                            TreeListTools.Actions.TraverseAndDo(node, x => {
                                var hl = treeListClHz.GetRecordByNode(x);
                                var mtm = new HistoryItemForClZt(hl, hlColList);
                                currmt.Add(() => mtm);
                            });
                            mtlist.Add(() => currmt);
                            //业务命令指针
                            mtlist.Add(() => {
                                //更新单项指针
                                hlColList.Do(x =>
                                {
                                    // The selection is reset to the full range before every
                                    // SetSelHlCol, so each column is set over Start 1 to Range.End
                                    // wherever the caret was.
                                    doc.Selection.Start = 1;
                                    doc.Selection.End = doc.Range.End;
                                    doc.SetSelHlCol(clHzCol[x]);
                                    node.SetValue(x, clHzCol[x].IsSelection);
                                });

                                //所有匹配节点更新单项指针并指向全局指针
                                IHistoryMemento work(IDocumentWorkspace dwork)
                                {
                                    Func<IMemento> localSetNewState = () =>
                                    {
                                        //更新单项指针
                                        hlColList.Do(x =>
                                        {
                                            doc.Selection.Start = 1;
                                            doc.Selection.End = doc.Range.End;
                                            doc.SetSelHlCol(clHzCol[x]);
                                        });

                                        //复合指针
                                        var mtlist2 = new GenAndSetMementoMonitor();
                                        TreeListTools.Actions.TraverseAndDo(node, x => {
                                            var hl = treeListClHz.GetRecordByNode(x);
                                            var mtm = new HistoryItemForClZt(hl, hlColList);
                                            mtlist2.Add(() => mtm);
                                        });
                                        return mtlist2;
                                    };
                                    doc.Selection.Start = 1;
                                    doc.Selection.End = doc.Range.End;
                                    var hisItem = doc.GetselSelection();
                                    var mtmObject = new MementoObject(doc, localSetNewState)
                                    {
                                        OriginObject = histIndex,
                                        NewOldStateAssigned = true,
                                        ActionSetNewState = localSetNewState
                                    };

                                    this.MaterialSummaryForm.history_UseChange += hisItem.InitValue_Hl;
                                    return mtmObject;
                                }
                                work(this._workspace);
                            });
                        }
                        else
                        {
                            // A leaf row snapshots only its own item.
                            var currmt = new HistoryItemForClZt(item, hlColList);
                            mtlist.Add(() => currmt);
                            //业务命令指针
                            mtlist.Add(() => {
                                //更新单项指针
                                hlColList.Do(x =>
                                {
                                    doc.Selection.Start = 1;
                                    doc.Selection.End = doc.Range.End;
                                    doc.SetSelHlCol(clHzCol[x]);
                                    node.SetValue(x, clHzCol[x].IsSelection);
                                });
                                //指向全局指针
                                IHistoryMemento work(IDocumentWorkspace dwork)
                                {
                                    Func<IMemento> localSetNewState = () =>
                                    {
                                        //更新单项指针
                                        hlColList.Do(x =>
                                        {
                                            doc.Selection.Start = 1;
                                            doc.Selection.End = doc.Range.End;
                                            doc.SetSelHlCol(clHzCol[x]);
                                        });
                                        return new HistoryItemForClZt(item, hlColList);
                                    };
                                    doc.Selection.Start = 1;
                                    doc.Selection.End = doc.Range.End;
                                    var hisItem = doc.GetselSelection();
                                    var mtmObject = new MementoObject(doc, localSetNewState)
                                    {
                                        OriginObject = histIndex,
                                        NewOldStateAssigned = true,
                                        ActionSetNewState = localSetNewState
                                    };

                                    this.MaterialSummaryForm.history_UseChange += hisItem.InitValue_Hl;
                                    return mtmObject;
                                }
                                work(this._workspace);
                            });
                        }

                    });
                    // All collected steps run inside one CompoundMemento tagged with histIndex.
                    // histIndex is the history index read before the prompt.
                    doc.BatchExecuteEx(dwork =>
                    {
                        var mtm = new CompoundMemento(doc.CoreDoc,
                            mtlist.CurrentIndex
                            , mtlist.GenMementoGlobal
                            , mtlist.ExecuteOneStep);
                        return new MementoObject(doc.CoreDoc, mtm, mtm)
                        {
                            OriginObject = histIndex,
                            NewOldStateAssigned = true
                        };
                    });
                    // Stored after the batch, because FormClosed restores the items from SelHlCol.
                    this.MaterialSummaryForm.SelHlCol = clHzCol;
                }
            }
        }

        //实现筛选同时在工料汇总里面高亮
        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            BatchCheck(0);
        }

        private void btnInverseCheck_Click(object sender, EventArgs e)
        {
            BatchCheck(1);
        }

        private void btnCancelChcek_Click(object sender, EventArgs e)
        {
            BatchCheck(2);
        }
        #endregion

        #region 删除历史
        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.ActionDeleteHistory(false);
        }

        /// <summary>
        /// Always uses the document selection, even on projects past the IsBigGC threshold. No HL
        /// ids means nothing is queued.
        /// </summary>
        private void ActionDeleteHistory(bool withHistory)
        {
            if (XtraMessageBox.Show("是否批量清除记录史?", this.Text, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                var doc = MaterialSummaryForm.DocConTroller.View.Document;
                var histIndex = this.MaterialSummaryForm.HistoryIndex;
                //保证选项卡刷新的时候执行此段代码
                var selection = doc.GetselSelection();
                var hlIDList = selection.GetHlIdList();
                if (hlIDList.Any())
                {
                    var xmid = this.MaterialSummaryForm.DocConTroller.Model.Fwbh;
                    var xmitem = XmItem.GetModel(xmid);
                    var hlItems = hlIDList.Select(DataServices.GetModel_HL);
                    //除去属性为系统自动插入项目
                    hlItems = hlItems.Where(x => !(x.Zjlx == 供应方式.计算公式.ToSigleStr() && x.Bz == "自动插入"));
                    // Rows with Zjlx 计算公式 and Bz "自动插入" are never deleted. Neither are rows that
                    // AllowDelete rejects.
                    hlItems = hlItems.Where(x => AllowDelete(x, xmitem));
                    var mtlist = new GenAndSetMementoMonitor();
                    // Each record adds two steps in order: its captured old state, then a global
                    // step whose view part removes it.
                    hlItems.Do(hl =>
                    {
                        //业务逻辑指针
                        Func<IMemento> localSetOldState = () => new HistoryItemToHl(hl);
                        mtlist.Add(new MementoObject(doc, localSetOldState) {
                            NewOldStateAssigned = true,
                            ActionSetNewState = null
                        });
                        //视图指针
                        IHistoryMemento work(IDocumentWorkspace dwork)
                        {
                            var hldoc = dwork.Document;
                            // Single throws when HLList holds none, or more than one, record with
                            // this CLBH.
                            var hl2 = hldoc.PrjInfo.HLList.Single(x => x.CLBH == hl.CLBH);
                            hldoc.PrjInfo.HLList.Remove(hl2);
                            return new MementoObject(doc, null);
                        }
                        //由此执行工料过滤搜索命令
                        var bcploc = doc.GetlocalParagraph();
                        Func<IMemento> globalSetOldState = () =>
                        {
                            var localState = localSetOldState();
                            var globalState = new HistoryItemToHl(work, localState, bcploc);
                            return globalState;
                        };
                        mtlist.Add(new MementoObject(doc, globalSetOldState) {
                            NewOldStateAssigned = true,
                            ActionSetNewState = null
                        });
                    });

                    // Unlike the batch-mark paths, this one passes ExecuteSetNewState to
                    // ExecuteOneStep.
                    doc.BatchExecuteEx(dwork => {
                        var mtm = new CompoundMemento(doc.CoreDoc, mtlist.CurrentIndex,
                            mtlist.GenMementoGlobal,
                            () => mtlist.ExecuteOneStep(Execute.ExecuteSetNewState));
                        return new MementoObject(doc.CoreDoc, mtm, mtm) {
                            OriginObject = histIndex,
                            NewOldStateAssigned = true
                        };
                    });//此处使用视图控制器的命令执行器
                }
            }
        }
        /// <summary>
        /// 只对工料搜索结果做以下过滤
        /// 1.主材不能删除
        /// 2.甲乙第供料综合单价不能删
        /// </summary>
        private bool AllowDelete(HLItem hl, XmItem de)
        {
            // Never allowed for Zjlx "主材". Otherwise BHSDJ must equal one of the three GetSL
            // values for DJFXMC. For example, values 5, 7 and 9 pass with BHSDJ 7 and fail with
            // BHSDJ 8.
            return hl.Zjlx != "主材"
                && Enumerable.Range(1, 3).Select(x => de.Gclxsl.GetSL(hl.DJFXMC, x))
                .Any(x => x.Equals(hl.BHSDJ));
        }
        #endregion

        #region 批量置材料
        /// <summary>
        /// Mode 0 comes from 置主要材料 and reads SelHlColBool. Any other mode, from 取消主要材料, reads
        /// SelHlCol. The guards are the same as in BatchCheck.
        /// </summary>
        private void BatchSetZycl(int mode)
        {
            var histIndex = this.MaterialSummaryForm.HistoryIndex;
            var doc = MaterialSummaryForm.DocConTroller.View.Document;
            SelectionOfHlItem selection;
            if (this.IsBigGC()) { selection = new SelectionOfHlItem { IsWhole = true }; }
            else { selection = doc.GetselSelection(); }
            var text = selection.IsWhole ? "整个工程" : "本区域";
            if (selection != null && this.treeListClHz.CheckedNodes.Count != 0)
            {
                if (XtraMessageBox.Show("是否批量作用[" + text + "]的工料？", this.Text, MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    ClHzColObject clHzCol = null;
                    if (mode == 0) { clHzCol = this.MaterialSummaryForm.SelHlColBool; }
                    else { clHzCol = this.MaterialSummaryForm.SelHlCol; }

                    var mtlist = new GenAndSetMementoMonitor();
                    this.treeListClHz.CheckedNodes.Do(dyn =>
                    {
                        var node = dyn as TreeListNode;
                        var item = node.GetDataRecordSafe() as ClHzItem;

                        // Every ClHzColKeys column is affected, not only the checked ones.
                        var hlColList = item.SelectValue.ClHzColKeys;
                        //相应列命令将优先忽略特殊行
                        Func<IMemento> localSetOldState = () => {
                            // The old and new states both hold one HistoryItemForZycl per row
                            // under the node. Only the new state also pushes the columns to the
                            // document and the node.
                            var iterator = new DispatchIterator<IMemento, TreeListNode>(node, x =>
                                new HistoryItemForZycl(this.treeListClHz.GetRecordByNode(x) as ClHzItem, hlColList));
                            return new CompoundMemento(null, null, iterator);
                        };
                        Func<IMemento> localSetNewState = () => {
                            var iterator = new DispatchIterator<IMemento, TreeListNode>(node, x =>
                                new HistoryItemForZycl(this.treeListClHz.GetRecordByNode(x) as ClHzItem, hlColList));
                            return new CompoundMemento(() => {
                                //更新单项指针
                                hlColList.Do(x =>
                                {
                                    doc.Selection.Start = 1;
                                    doc.Selection.End = doc.Range.End;
                                    doc.SetSelHlCol(clHzCol[x]);
                                    node.SetValue(x, clHzCol[x].IsSelection);
                                });
                            }, () => { }, iterator);
                        };
                        // Reassigned before the MementoObject below is built, so the wrapped
                        // delegate is the one stored. Moving this line after the Add would store
                        // the unwrapped one.
                        localSetNewState = doc.SetSpecialWrapper(localSetNewState);
                        mtlist.Add(new MementoObject(doc, localSetOldState)
                        {
                            OriginObject = histIndex,
                            NewOldStateAssigned = true,
                            ActionSetNewState = localSetNewState
                        });

                        //业务命令指针
                        mtlist.Add(() => {
                            //更新单项指针
                            hlColList.Do(x =>
                            {
                                doc.Selection.Start = 1;
                                doc.Selection.End = doc.Range.End;
                                doc.SetSelHlCol(clHzCol[x]);
                                node.SetValue(x, clHzCol[x].IsSelection);
                            });

                            //所有匹配节点更新单项指针并指向全局指针
                            IHistoryMemento work(IDocumentWorkspace dwork)
                            {
                                Func<IMemento> localSetNewState_1 = () =>
                                {
                                    //更新单项指针
                                    hlColList.Do(x =>
                                    {
                                        doc.Selection.Start = 1;
                                        doc.Selection.End = doc.Range.End;
                                        doc.SetSelHlCol(clHzCol[x]);
                                    });

                                    var iterator = new DispatchIterator<IMemento, TreeListNode>(node, x =>
                                        new HistoryItemForZycl(this.treeListClHz.GetRecordByNode(x) as ClHzItem, hlColList));
                                    return new CompoundMemento(null, null, iterator);
                                };
                                doc.Selection.Start = 1;
                                doc.Selection.End = doc.Range.End;
                                var hisItem = doc.GetselSelection();

                                var mtmObject = new MementoObject(doc, localSetNewState_1)
                                {
                                    OriginObject = histIndex,
                                    NewOldStateAssigned = true,
                                    ActionSetNewState = localSetNewState_1
                                };

                                this.MaterialSummaryForm.history_UseChange += hisItem.InitValue_Hl;
                                return mtmObject;
                            }
                            work(this._workspace);
                        });
                    });
                    doc.BatchExecuteEx(dwork =>
                    {
                        var mtm = new CompoundMemento(doc.CoreDoc, mtlist.CurrentIndex
                            , mtlist.GenMementoGlobal
                            , mtlist.ExecuteOneStep);
                        return new MementoObject(doc.CoreDoc, mtm, mtm) {
                            OriginObject = histIndex,
                            NewOldStateAssigned = true
                        };
                    });//封装操作
                    this.MaterialSummaryForm.SelHlCol = clHzCol;
                }
            }
        }
        /// <summary>
        /// 置材料
        /// </summary>
        private void btnSetZycl_Click(object sender, EventArgs e)
        {
            BatchSetZycl(0);
        }

        private void btnCancelZycl_Click(object sender, EventArgs e)
        {
            BatchSetZycl(1);
        }
        #endregion

        /// <summary>
        /// Serves both the XZ and ZYCL check columns, which share repositoryItemCheckEdit1. Builds
        /// a two-step history batch for one cell, then updates the item and the document highlight
        /// directly.
        /// </summary>
        private void repositoryItemCheckEdit1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            var node = treeListClHz.FocusedNode;
            var item = node.GetDataRecordSafe() as ClHzItem;
            var column = treeListClHz.FocusedColumn;
            var hlColList = item.SelectValue.ClHzColKeys;

            // The current cell state as a one-character string. It is compared with the new value
            // below, so setting the same state again records nothing.
            var columnvalue = new string(item.SelectValue[column.Tag.ToClHzColID()].Selection, 1);
            var value = Convert.ToString(e.NewValue);
            // Only leaf rows are recorded, and only for a tagged column listed in ClHzColKeys with
            // a changed value. Parent rows and other columns fall through with no history step.
            if (!node.HasChildren && column.Tag != null && hlColList.Contains(column.Tag.ToClHzColID()) && value != columnvalue)
            {
                var histIndex = this.MaterialSummaryForm.HistoryIndex;
                var doc = MaterialSummaryForm.DocConTroller.View.Document;

                var bcpItem = DataServices.GetModels_HL(doc.GetlocalParagraph())
                    .FirstOrDefault(x => x.CLBH == item.CLBH);
                if (bcpItem == null) return;//不连续的行导致类似的工料行

                var c = column.Tag.ToClHzColID();

                var mtlist = new GenAndSetMementoMonitor();

                mtlist.Add(() =>
                {
                    #region //change the node to newstate
                    var hl = bcpItem;
                    // bcpItem only supplies the CLBH. The record that changes is the one with that
                    // CLBH in doc.PrjInfo.HLList.
                    hl = doc.PrjInfo.HLList.FirstOrDefault(x => x.CLBH == hl.CLBH);
                    HistoryItemToHl hlmt1;
                    // Because && binds tighter than ||, this reads: Zjlx is 未能识别, or Zjlx is not
                    // 不计价材料 and either Bz is not "自动插入" or AddCommand is false. A null AddCommand
                    // counts as true here. An AllCol edit never enters this branch or the next
                    // one.
                    if (c != clHzID.AllCol &&
                            (
                            hl.Zjlx == 供应方式.未能识别.ToSigleStr()
                            || hl.Zjlx != 供应方式.不计价材料.ToSigleStr()
                            && (
                                hl.Bz != "自动插入"
                                || (hl.Bz == "自动插入" && !(doc.AddCommand ?? true))
                            )
                        )
                    )
                    {
                        hlmt1 = new HistoryItemToHl(hl);
                        hlmt1.SetValue(att =>
                        {
                            var so = (att as StProperty).GetSingleObject(hlColName.DJFXMC);
                            //initial process
                            var jjfx = so.Value;
                            // so.Value is saved above and restored right after this call, so only
                            // its return value hasno survives. SetView_Current writes DJFXMC or
                            // JJFX for real only when hasno is false.
                            var hasno = doc.CmdiExNotToCol(c, x =>
                            {
                                var x2 = x.AsDynamic();
                                so.Value = doc.AddCommand ?? true ? x2.DJFXMC : x2.JJFX;
                                so.Value = GlobalLocalization.SetSpecValue(so.Value);
                            });
                            so.Value = jjfx;//revert
                            if (hasno == false)
                            {
                                doc.SetView_Current(att, hlColName.DJFXMC, x =>
                                {
                                    var x2 = x.AsDynamic();
                                    so.Value = doc.AddCommand ?? true ? x2.DJFXMC : x2.JJFX;
                                });
                                so.Value = GlobalLocalization.SetSpecValue(so.Value);
                            }

                            doc.CmdiExToCol(c, x =>
                            {
                                var x2 = x.AsDynamic();
                                so.Value = x2.SC_SJ.ToString();
                            });//SC_SJ
                            doc.SetView_Current(att, hlColName.SC_SJ, x =>
                            {
                                var x2 = x.AsDynamic();
                                so.Value = x2.SC_SJ.ToString();
                            });
                            doc.CmdiException(att, hlColName.SC_SJ, () =>
                            {
                                so.Value = GlobalLocalization.Zero.ToString();
                            });
                            // All three branches end with these same three calls in this order.
                            // Keep the branches aligned when changing one of them.
                            so.Value = GlobalLocalization.SetSpecValue2(so.Value, false);
                            so.Value = GlobalLocalization.Set2Nullable(so.Value);
                            so.Value = GlobalLocalization.SetSpecValue(so.Value);
                        });
                    }
                    else if (c != clHzID.AllCol &&
                        hl.Bz == "自动插入" && (doc.AddCommand ?? true)
                    && !(hl.Zjlx == 供应方式.未能识别.ToSigleStr()
                        || hl.Zjlx != 供应方式.不计价材料.ToSigleStr())
                    )
                    {
                        // Reached only when Bz is "自动插入", AddCommand is null or true, and Zjlx
                        // equals 不计价材料, because the negated || rules out 未能识别 and every other
                        // Zjlx. This branch writes JJFX where the first branch writes DJFXMC.
                        hlmt1 = new HistoryItemToHl(hl);
                        hlmt1.SetValue(att => {
                            var so = (att as StProperty).GetSingleObject(hlColName.JJFX);
                            doc.CmdiExToCol(c, x =>
                            {
                                var x2 = x.AsDynamic();
                                so.Value = x2.JJFX;
                            });
                            doc.SetView_Current(att, hlColName.JJFX, x =>
                            {
                                var x2 = x.AsDynamic();
                                so.Value = x2.JJFX;
                            });

                            doc.CmdiExToCol(c, x =>
                            {
                                var x2 = x.AsDynamic();
                                so.Value = x2.SC_SJ.ToString();
                            });
                            doc.SetView_Current(att, hlColName.SC_SJ, x =>
                            {
                                var x2 = x.AsDynamic();
                                so.Value = x2.SC_SJ.ToString();
                            });
                            doc.CmdiException(att, hlColName.SC_SJ, () =>
                            {
                                so.Value = GlobalLocalization.Zero.ToString();
                            });
                            so.Value = GlobalLocalization.SetSpecValue2(so.Value, false);
                            so.Value = GlobalLocalization.Set2Nullable(so.Value);
                            so.Value = GlobalLocalization.SetSpecValue(so.Value);
                        });
                    }
                    else
                    {
                        // Every other case, including every AllCol edit, only rewrites SC_SJ.
                        hlmt1 = new HistoryItemToHl(hl);
                        hlmt1.SetValue(att => {
                            var so = (att as StProperty).GetSingleObject(hlColName.SC_SJ);
                            doc.SetView_Current(att, hlColName.SC_SJ, x =>
                            {
                                var x2 = x.AsDynamic();
                                so.Value = x2.SC_SJ.ToString();
                            });
                            doc.CmdiException(att, hlColName.SC_SJ, () =>
                            {
                                so.Value = GlobalLocalization.Zero.ToString();
                            });
                            so.Value = GlobalLocalization.SetSpecValue2(so.Value, false);
                            so.Value = GlobalLocalization.Set2Nullable(so.Value);
                            so.Value = GlobalLocalization.SetSpecValue(so.Value);
                        });
                    }
                    #endregion
                    var so2 = (bcpItem as StProperty).GetSingleObject(c.ToString());
                    // An R or X value becomes that string plus "h", unless the column is AllCol.
                    // For example, R on a single column gives R followed by "h", and R on AllCol
                    // gives R alone. Any other value, including the unchecked value, gives an
                    // empty string.
                    var valueallocation = value == clHzSelection.R.ToSigleStr() || value == clHzSelection.X.ToSigleStr()
                        ? value + (clHzID.AllCol == c ? string.Empty : "h")
                        : string.Empty;
                    // The old state returns hlmt1 unchanged. ActionSetNewState and Also both write
                    // valueallocation into bcpItem's column c, so redo and the Also path leave the
                    // same value.
                    return new MementoObject(doc, () => hlmt1)
                    {
                        OriginObject = histIndex,
                        NewOldStateAssigned = true,
                        ActionSetNewState = () =>
                        {
                            so2.Value = valueallocation;
                            return hlmt1;
                        },
                        Also = x => {
                            x.ActionSetOldState();
                            so2.Value = valueallocation;
                        }
                    };
                });

                //指针2后者换为工料搜索
                mtlist.Add(() => {
                    var mwc = new HistoryItemToGlobal2((MaterialSummaryForm.DocConTroller.View.Document.GetlocalParagraph() as StControl).CoreSt as Section);
                    return new MementoObject(mwc.MainStComponent, mwc)
                    {
                        NewOldStateAssigned = true,
                        ActionSetNewState = null,
                        Also = x =>
                        {
                            // The node cell and the document highlight follow the same
                            // R-or-X-else-empty rule as item.SetSelection_Value below. Change the
                            // three together.
                            doc.TryAllExecutionBylastSelStart(() => {
                                doc.Selection.Start = 1;
                                doc.Selection.End = doc.Range.End;
                                node.SetValue(c.ToString(), value == clHzSelection.R.ToSigleStr()
                                    || value == clHzSelection.X.ToSigleStr() ? value : string.Empty);
                                doc.Selection.Start = 1;
                                doc.Selection.End = doc.Range.End;
                                doc.SetSelHlCol(this.treeListClHz.GetRecordByNode(node) as ClHzItem
                                    , c.ToString()
                                    , value.ToClHzSelection());
                            });
                        }
                    };
                });

                doc.BatchExecuteEx(dwork =>
                {
                    var mtm = new CompoundMemento(doc.CoreDoc,
                        mtlist.CurrentIndex
                        , mtlist.GenMementoGlobal
                        , mtlist.ExecuteOneStep);
                    return new MementoObject(doc.CoreDoc, mtm, mtm)
                    {
                        OriginObject = histIndex,
                        NewOldStateAssigned = true
                    };
                });
                // Convert.ToString of a null NewValue is empty, so an unchecked cell goes to the
                // clearing branch. There SetSelHlCol runs without a selection value and
                // RefreshBoolColumn is not called.
                item.SetSelection_Value(c, value == clHzSelection.R.ToSigleStr()
                    || value == clHzSelection.X.ToSigleStr() ? value : "");
                if (value.IsNullOrEmpty())
                {
                    doc.SetSelHlCol(item, c);
                }
                else
                {
                    doc.SetSelHlCol(item, c, value.ToClHzSelection());
                    item.RefreshBoolColumn();
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMaxDj = new System.Windows.Forms.TextBox();
            this.txtMinDj = new System.Windows.Forms.TextBox();
            this.txtGG = new System.Windows.Forms.TextBox();
            this.txtPP = new System.Windows.Forms.TextBox();
            this.txtMc = new System.Windows.Forms.TextBox();
            this.chkPP = new System.Windows.Forms.CheckBox();
            this.chkDJ = new System.Windows.Forms.CheckBox();
            this.chkGG = new System.Windows.Forms.CheckBox();
            this.chkMc = new System.Windows.Forms.CheckBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnFind = new System.Windows.Forms.Button();
            this.treeListClHz = new RaldaZa.UIControl.cxTreeList();
            this.colCLBH = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colCLMC = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDW = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colGG = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colSCJ = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colSL = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colHJ = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colCLLB = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.cmbLB = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colGYFS = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.cmbGYFS = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colXZ = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colZYCL = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnCheckAll = new System.Windows.Forms.ToolStripButton();
            this.btnInverseCheck = new System.Windows.Forms.ToolStripButton();
            this.btnCancelChcek = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnSetZycl = new System.Windows.Forms.ToolStripButton();
            this.btnCancelZycl = new System.Windows.Forms.ToolStripButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListClHz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGYFS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkMc);
            this.groupBox1.Controls.Add(this.txtMc);
            this.groupBox1.Controls.Add(this.chkGG);
            this.groupBox1.Controls.Add(this.txtGG);
            this.groupBox1.Controls.Add(this.chkPP);
            this.groupBox1.Controls.Add(this.txtPP);
            this.groupBox1.Controls.Add(this.chkDJ);
            this.groupBox1.Controls.Add(this.txtMinDj);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtMaxDj);
            this.groupBox1.Controls.Add(this.btnFind);
            this.groupBox1.Controls.Add(this.btnExit);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(684, 76);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "搜索条件";
            // 
            // chkMc
            // 
            this.chkMc.AutoSize = true;
            this.chkMc.Checked = true;
            this.chkMc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMc.Location = new System.Drawing.Point(12, 20);
            this.chkMc.Name = "chkMc";
            this.chkMc.Size = new System.Drawing.Size(48, 16);
            this.chkMc.TabIndex = 0;
            this.chkMc.Text = "名称";
            this.chkMc.UseVisualStyleBackColor = true;
            // 
            // txtMc
            // 
            this.txtMc.Location = new System.Drawing.Point(62, 18);
            this.txtMc.Name = "txtMc";
            this.txtMc.Size = new System.Drawing.Size(140, 21);
            this.txtMc.TabIndex = 1;
            this.txtMc.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMc_KeyUp);
            // 
            // chkGG
            // 
            this.chkGG.AutoSize = true;
            this.chkGG.Location = new System.Drawing.Point(214, 20);
            this.chkGG.Name = "chkGG";
            this.chkGG.Size = new System.Drawing.Size(48, 16);
            this.chkGG.TabIndex = 2;
            this.chkGG.Text = "规格";
            this.chkGG.UseVisualStyleBackColor = true;
            // 
            // txtGG
            // 
            this.txtGG.Location = new System.Drawing.Point(264, 18);
            this.txtGG.Name = "txtGG";
            this.txtGG.Size = new System.Drawing.Size(140, 21);
            this.txtGG.TabIndex = 3;
            this.txtGG.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtGG_KeyUp);
            // 
            // chkPP
            // 
            this.chkPP.AutoSize = true;
            this.chkPP.Location = new System.Drawing.Point(12, 48);
            this.chkPP.Name = "chkPP";
            this.chkPP.Size = new System.Drawing.Size(48, 16);
            this.chkPP.TabIndex = 4;
            this.chkPP.Text = "品牌";
            this.chkPP.UseVisualStyleBackColor = true;
            // 
            // txtPP
            // 
            this.txtPP.Location = new System.Drawing.Point(62, 46);
            this.txtPP.Name = "txtPP";
            this.txtPP.Size = new System.Drawing.Size(140, 21);
            this.txtPP.TabIndex = 5;
            this.txtPP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPP_KeyUp);
            // 
            // chkDJ
            // 
            this.chkDJ.AutoSize = true;
            this.chkDJ.Location = new System.Drawing.Point(214, 48);
            this.chkDJ.Name = "chkDJ";
            this.chkDJ.Size = new System.Drawing.Size(48, 16);
            this.chkDJ.TabIndex = 6;
            this.chkDJ.Text = "单价";
            this.chkDJ.UseVisualStyleBackColor = true;
            // 
            // txtMinDj
            // 
            this.txtMinDj.Location = new System.Drawing.Point(264, 46);
            this.txtMinDj.Name = "txtMinDj";
            this.txtMinDj.Size = new System.Drawing.Size(60, 21);
            this.txtMinDj.TabIndex = 7;
            this.txtMinDj.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMinDj_KeyUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(328, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "~";
            // 
            // txtMaxDj
            // 
            this.txtMaxDj.Location = new System.Drawing.Point(344, 46);
            this.txtMaxDj.Name = "txtMaxDj";
            this.txtMaxDj.Size = new System.Drawing.Size(60, 21);
            this.txtMaxDj.TabIndex = 9;
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(424, 17);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 10;
            this.btnFind.Text = "查找";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(424, 45);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 11;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 76);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(684, 26);
            this.panel1.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCheckAll,
            this.btnInverseCheck,
            this.btnCancelChcek,
            this.btnDelete,
            this.btnSetZycl,
            this.btnCancelZycl});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(684, 26);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnCheckAll
            // 
            this.btnCheckAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Text = "全选";
            this.btnCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
            // 
            // btnInverseCheck
            // 
            this.btnInverseCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnInverseCheck.Name = "btnInverseCheck";
            this.btnInverseCheck.Text = "反选";
            this.btnInverseCheck.Click += new System.EventHandler(this.btnInverseCheck_Click);
            // 
            // btnCancelChcek
            // 
            this.btnCancelChcek.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCancelChcek.Name = "btnCancelChcek";
            this.btnCancelChcek.Text = "取消选择";
            this.btnCancelChcek.Click += new System.EventHandler(this.btnCancelChcek_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSetZycl
            // 
            this.btnSetZycl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSetZycl.Name = "btnSetZycl";
            this.btnSetZycl.Text = "置主要材料";
            this.btnSetZycl.Click += new System.EventHandler(this.btnSetZycl_Click);
            // 
            // btnCancelZycl
            // 
            this.btnCancelZycl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCancelZycl.Name = "btnCancelZycl";
            this.btnCancelZycl.Text = "取消主要材料";
            this.btnCancelZycl.Click += new System.EventHandler(this.btnCancelZycl_Click);
            // 
            // treeListClHz
            // 
            this.treeListClHz.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colCLBH,
            this.colCLLB,
            this.colCLMC,
            this.colGG,
            this.colDW,
            this.colSL,
            this.colSCJ,
            this.colHJ,
            this.colGYFS,
            this.colXZ,
            this.colZYCL});
            this.treeListClHz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListClHz.Location = new System.Drawing.Point(0, 102);
            this.treeListClHz.Name = "treeListClHz";
            this.treeListClHz.OptionsView.ShowCheckBoxes = true;
            this.treeListClHz.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbLB,
            this.cmbGYFS,
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3});
            this.treeListClHz.Size = new System.Drawing.Size(684, 330);
            this.treeListClHz.TabIndex = 2;
            this.treeListClHz.GetNodeValue += this.DoGetNodeValue;
            this.treeListClHz.SetNodeValue += this.DoSetNodeValue;
            this.treeListClHz.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeListClHz_MouseDoubleClick);
            // 
            // colCLBH
            // 
            this.colCLBH.Caption = "编码";
            this.colCLBH.FieldName = "CLBH";
            this.colCLBH.Name = "colCLBH";
            this.colCLBH.OptionsColumn.AllowEdit = false;
            this.colCLBH.Visible = true;
            this.colCLBH.VisibleIndex = 0;
            this.colCLBH.Width = 90;
            // 
            // colCLLB
            // 
            this.colCLLB.Caption = "类别";
            this.colCLLB.ColumnEdit = this.cmbLB;
            this.colCLLB.FieldName = "CLLB";
            this.colCLLB.Name = "colCLLB";
            this.colCLLB.OptionsColumn.AllowEdit = false;
            this.colCLLB.Visible = true;
            this.colCLLB.VisibleIndex = 1;
            this.colCLLB.Width = 50;
            // 
            // cmbLB
            // 
            this.cmbLB.AutoHeight = false;
            this.cmbLB.Name = "cmbLB";
            // 
            // colCLMC
            // 
            this.colCLMC.Caption = "名称";
            this.colCLMC.FieldName = "MC";
            this.colCLMC.Name = "colCLMC";
            this.colCLMC.OptionsColumn.AllowEdit = false;
            this.colCLMC.Visible = true;
            this.colCLMC.VisibleIndex = 2;
            this.colCLMC.Width = 140;
            // 
            // colGG
            // 
            this.colGG.Caption = "规格";
            this.colGG.FieldName = "GG";
            this.colGG.Name = "colGG";
            this.colGG.OptionsColumn.AllowEdit = false;
            this.colGG.Visible = true;
            this.colGG.VisibleIndex = 3;
            this.colGG.Width = 90;
            // 
            // colDW
            // 
            this.colDW.Caption = "单位";
            this.colDW.FieldName = "DW";
            this.colDW.Name = "colDW";
            this.colDW.OptionsColumn.AllowEdit = false;
            this.colDW.Visible = true;
            this.colDW.VisibleIndex = 4;
            this.colDW.Width = 45;
            // 
            // colSL
            // 
            this.colSL.Caption = "数量";
            this.colSL.ColumnEdit = this.repositoryItemTextEdit1;
            this.colSL.FieldName = "SL";
            this.colSL.Name = "colSL";
            this.colSL.OptionsColumn.AllowEdit = false;
            this.colSL.Visible = true;
            this.colSL.VisibleIndex = 5;
            this.colSL.Width = 70;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // colSCJ
            // 
            this.colSCJ.Caption = "市场价";
            this.colSCJ.ColumnEdit = this.repositoryItemTextEdit2;
            this.colSCJ.FieldName = "SJ";
            this.colSCJ.Name = "colSCJ";
            this.colSCJ.OptionsColumn.AllowEdit = false;
            this.colSCJ.Visible = true;
            this.colSCJ.VisibleIndex = 6;
            this.colSCJ.Width = 70;
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // colHJ
            // 
            this.colHJ.Caption = "合价";
            this.colHJ.ColumnEdit = this.repositoryItemTextEdit3;
            this.colHJ.FieldName = "JE";
            this.colHJ.Name = "colHJ";
            this.colHJ.OptionsColumn.AllowEdit = false;
            this.colHJ.Visible = true;
            this.colHJ.VisibleIndex = 7;
            this.colHJ.Width = 80;
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // colGYFS
            // 
            this.colGYFS.Caption = "供应方式";
            this.colGYFS.ColumnEdit = this.cmbGYFS;
            this.colGYFS.FieldName = "GYFS";
            this.colGYFS.Name = "colGYFS";
            this.colGYFS.OptionsColumn.AllowEdit = false;
            this.colGYFS.Visible = true;
            this.colGYFS.VisibleIndex = 8;
            this.colGYFS.Width = 70;
            // 
            // cmbGYFS
            // 
            this.cmbGYFS.AutoHeight = false;
            this.cmbGYFS.Name = "cmbGYFS";
            // 
            // colXZ
            // 
            this.colXZ.Caption = "选择";
            this.colXZ.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colXZ.FieldName = "XZ";
            this.colXZ.Name = "colXZ";
            this.colXZ.Visible = true;
            this.colXZ.VisibleIndex = 9;
            this.colXZ.Width = 45;
            // 
            // colZYCL
            // 
            this.colZYCL.Caption = "主要材料";
            this.colZYCL.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colZYCL.FieldName = "ZYCL";
            this.colZYCL.Name = "colZYCL";
            this.colZYCL.Visible = true;
            this.colZYCL.VisibleIndex = 10;
            this.colZYCL.Width = 60;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemCheckEdit1_EditValueChanging);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 432);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(684, 24);
            this.panel2.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "双击材料行可定位材料";
            // 
            // 材料搜索过滤窗体
            // 
            this.ClientSize = new System.Drawing.Size(684, 456);
            this.Controls.Add(this.treeListClHz);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Name = "材料搜索过滤窗体";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "材料搜索过滤";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.材料搜索过滤_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListClHz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGYFS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMaxDj;
        private System.Windows.Forms.TextBox txtMinDj;
        private System.Windows.Forms.TextBox txtGG;
        private System.Windows.Forms.TextBox txtPP;
        private System.Windows.Forms.TextBox txtMc;
        private System.Windows.Forms.CheckBox chkPP;
        private System.Windows.Forms.CheckBox chkDJ;
        private System.Windows.Forms.CheckBox chkGG;
        private System.Windows.Forms.CheckBox chkMc;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnFind;
        public RaldaZa.UIControl.cxTreeList treeListClHz;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCLBH;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCLMC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDW;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colGG;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSCJ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colHJ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCLLB;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbLB;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colGYFS;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbGYFS;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colXZ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colZYCL;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnCheckAll;
        private System.Windows.Forms.ToolStripButton btnInverseCheck;
        private System.Windows.Forms.ToolStripButton btnCancelChcek;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnSetZycl;
        private System.Windows.Forms.ToolStripButton btnCancelZycl;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;

        #endregion
    }
}
