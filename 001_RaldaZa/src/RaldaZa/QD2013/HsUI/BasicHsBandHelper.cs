/*
 * Binds a cxTreeList to a list of Element objects and routes the tree's value callbacks through
 * this helper and the owning BasicHsForm. Band keeps the tree and registers this helper's methods
 * and the form's export and save hooks as the tree's delegates, then assigns the data source. From
 * then on the grid calls back into GetNodeValueExtand, FireCustomReadOnly, SetNodeValueExtand,
 * DoGetNodeValue and DoSetNodeValue. Cells whose field names contain "_b_" or "_c_" are read-only
 * values derived from another column of the same node. Editing the item number replaces the edited
 * row with inserted items, and editing the category code of a material line rebuilds its material
 * kinds and recomputes costs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using System.Windows.Forms;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// Holds no data of its own; it only keeps the tree it is bound to and the form it forwards
    /// callbacks to, so one instance serves one tree at a time.
    /// </summary>
    public sealed class BasicHsBandHelper
    {
        /// <summary>
        /// Set only by Band and null before it, so every member that dereferences it needs Band to
        /// have run first.
        /// </summary>
        private cxTreeList _treeList;       //正在操作的treeList
        /// <summary>
        /// Owning form; Band reads its export and save hooks, and the edit paths use it for
        /// refresh, undo records and the base handlers.
        /// </summary>
        private BasicHsForm _from;

        public BasicHsBandHelper(BasicHsForm form)
        {
            _from = form;
        }

        /// <summary>
        /// Leaves _from null, while Band and the edit paths all use the form.
        /// </summary>
        public BasicHsBandHelper()
        {

        }

        /// <summary>
        /// 正在操作的树
        /// </summary>
        public cxTreeList OperatingTreeList
        {
            get { return _treeList; }
        }

        /// <summary>
        /// 刷新视图
        /// </summary>
        public void RepaintView()
        {
            // With automatic width off, the columns keep their own widths instead of being
            // squeezed to the control's width.
            if (_treeList != null)
                _treeList.OptionsView.AutoWidth = false;
        }

        /// <summary>
        /// 绑定数据和树形列表
        /// </summary>
        /// <param name="treeList"></param>
        /// <param name="elementList">这里的数据类型为：IList&lt;Element&gt;</param>
        /// <remarks>注意：若list各项中有相同对象的引用时，它们会有关联变化</remarks>
        public void Band(cxTreeList treeList, IList elementList)
        {
            _treeList = treeList;
            // Called after _treeList is assigned, because RepaintView does nothing while the field
            // is null.
            this.RepaintView();
            //注册回调函数
            _treeList.GetNodeValueExtand = this.GetNodeValueExtand;
            _treeList.FireCustomReadOnly = this.FireCustomReadOnly;            
            _treeList.DoUserSetNodeValue = this.SetNodeValueExtand;
            _treeList.DoGetNodeValue = this.DoGetNodeValue;
            _treeList.DoSetNodeValue = this.DoSetNodeValue;
            _treeList.DoExportBefore = _from.DoExportBefore;
            _treeList.DoExportAfter = _from.DoExportAfter;
            _treeList.DoSaveAfter = _from.DoSaveAfter;
            //刷新
            _treeList.BeginUnboundLoad();
            _treeList.EndUnboundLoad();
            // BeginUpdate and EndUpdate surround the rebinding so the grid redraws once, after the
            // new list is in place.
            _treeList.BeginUpdate();
            _treeList.DataSource = elementList;
            _treeList.EndUpdate();
        }


        /// <summary>
        /// 设定输入状态
        /// </summary>
        /// <param name="isReadOnly"></param>
        public void SetEditState(bool isReadOnly = false)
        {
            this._treeList.SetEditState(isReadOnly);
        }

        #region 工料机编辑相关事件
        /// <summary>
        /// 扩展取列值
        /// </summary>
        /// <param name="element"></param>
        /// <param name="fieldname"></param>
        /// <param name="defvalue"></param>
        public object GetNodeValueExtand(Element element, string fieldname, object defvalue, TreeCellState cellstate)
        {
            // The marker must sit after at least one character (IndexOf > 0), so a field that
            // starts with "_b_" is not treated as derived.
            if (fieldname.IndexOf("_b_") > 0 || fieldname.IndexOf("_c_") > 0)
            {
                // The name is read as four '_' segments: the second names the source column, the
                // third is a 1-based number and the fourth selects ratio or amount.
                string[] strs = fieldname.Split('_');
                int index = int.Parse(strs[2]) - 1;
                // Index 0 maps to "<second>Value" and index n to "<second>Value(n+1)": "x_b_1_v"
                // reads "bValue", and "x_b_2_v" reads "bValue2".
                string newFieldName = strs[1] + "Value" + (index == 0 ? "" : (index + 1).ToString());
                double value = (double)this.GetNodeValueBase(element, fieldname);
                // A zero cell is returned as it is, so no division is made and the other column is
                // not read.
                if (value == 0)
                    return value;
                else
                {
                    double changeJe = (double)this.GetNodeValueBase(element, newFieldName);
                    // When the second segment is "gczj", the other column is scaled by 0.01, which
                    // treats it as a percentage.
                    if (strs[1] == "gczj")
                        changeJe *= 0.01;

                    // With "v" the cell shows value divided by the other column: 50 against a gczj
                    // column of 200 gives 50 / 2 = 25. Any other fourth segment shows the other
                    // column itself.
                    if (strs[3] == "v")
                        return value / changeJe;
                    else
                        return changeJe;
                }
            }
            // Fields without either marker get null from this hook.
            return null;
        }

        /// <summary>
        /// 扩展处理修改值后处理:返回值为true,中断操作，不改变值
        /// </summary>
        public bool SetNodeValueExtand(NodeValueChangeExtandEventArgs e)
        {
            // A return of true stops the edit and keeps the old value; every branch here returns
            // false or defers to the form.
            if (e.Element.ElementType == ElementType.LX_GLJ)
            {
                if (e.FieldName == "xdgclbh")
                {
                    HLItem hlItem = (HLItem)e.Element;
                    // The old code is kept so that UpdateMaterialKind can tell a change of code
                    // from a first assignment.
                    string oldLb = hlItem.XDGCLBH;
                    // The new code is written to the line before the kinds are rebuilt and costs
                    // recalculated, because both read XDGCLBH.
                    hlItem.XDGCLBH = (string)e.Value;
                    try
                    {
                        this.UpdateMaterialKind(hlItem, oldLb);
                        GlobalObject.CurFile.RecalculateCost(hlItem);
                        Statistics.RefreshRGFDF(hlItem.GetXmItem());
                        this._from.RefreshElement(hlItem.GetXmItem());
                        return false;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
                else if (e.FieldName == "bh")
                {
                    // For a number edit, the line's current BH is passed as the old category code.
                    this.UpdateMaterialKind((HLItem)e.Element, ((HLItem)e.Element).BH);
                    return false;
                }
                else if (e.FieldName == "xmdj")
                {
                    // A unit-price edit refreshes the top item, then still falls through to the
                    // form's handler.
                    this._from.RefreshElement(_treeList.TopBaseXmItem);
                }
            }
            return this._from.BasSetNodeValueExtand(e);
        }

        /// <summary>
        /// 如果有新的系数条件生成或码,更新系数
        /// </summary>
        private void UpdateMaterialKind(HLItem hlItem, string oldLb)
        {
            // Set only when the line has material kinds; it selects the prompt shown at the end.
            bool isNoLB = false;
            //如果有系数，重新确定可用的系数
            if (hlItem.MaterialKinds != null && hlItem.xdgclbhdmxs.Count > 0)
            {
                string newlb = hlItem.XDGCLBH;
                isNoLB = newlb == "";
                // An existing code that changed is cleared through the tree's setter. Otherwise
                // (no old code, or the same code) the kinds are rebuilt in place.
                if (oldLb != "" && newlb != oldLb)
                {
                    this.SetNodeValueChangeBh(hlItem, "XDGCLBH", "");
                }
                else
                {
                    // With a code, the number is built by Calculate from the code and BH; with no
                    // code, the plain BH is used.
                    string oldBh = (newlb != ""? Calculate.CreateEditingMeterialKindEffectBH(hlItem.XDGCLBH, hlItem.BH):hlItem.BH);
                    // A common material carrying the line's name, unit, price, loss and fee
                    // fields, added to a parent item that has no material with the number from the
                    // step above.
                    GcClItem mat = new GcClItem();
                    mat.ElementType = ElementType.LX_COMMON;
                    mat.BH = oldBh;
                    mat.MCGG = hlItem.MCGG;
                    mat.DW = hlItem.DW;
                    mat.DJ = hlItem.DJ;
                    mat.SH = hlItem.SH;
                    mat.LB = hlItem.LB;
                    mat.SLXS = hlItem.SLXS;
                    mat.CLF = hlItem.CLF;
                    mat.YSF = hlItem.YSF;
                    mat.AZF = hlItem.AZF;

                    // Lines with a non-zero quantity lose their material kinds and are recorded
                    // for undo.
                    Action<HLItem> funcHlAction = delegate(HLItem hl)
                    {
                        if (hl.GCL != 0)
                        {
                            hl.MaterialKinds = null;
                            this._from.SaveBackupToExec(hl);
                        }
                    };
                    Action<XmItem> funcXmAction = delegate(XmItem xm)
                    {
                        BasicHsForm.SetElementMemento(GlobalObject.CurFile.unRepeatedHLList, xm, null);
                        // The parent item is searched for an existing material with the number
                        // from the step above; if none is found, the copy is inserted with
                        // quantity 0.
                        var item = xm.GcClItems.Where(x => x.BH == oldBh).FirstOrDefault();
                        if (item == null)
                        {
                            int index = xm.GcClItems.IndexOf(mat);
                            // When the copy is not in the list, it is appended at the end.
                            if (index < 0)
                                index = xm.GcClItems.Count;
                            mat.SL = 0;
                            this._from.SaveBackupToExec(mat, index);
                            xm.GcClItems.Insert(index, mat);

                            // The unit-name and detail fields are cleared on the material the item
                            // ends up with, whether inserted or found.
                            mat.SYDWMC = string.Empty;
                            mat.GCLMXS.Clear();
                        }
                        else
                        {
                            item.SYDWMC = string.Empty;
                            item.GCLMXS.Clear();
                        }
                        // Equipment price details are dropped only when FalseBkcCls reports true
                        // for the item's LBZJ_qita.
                        if (xm.sbdjdmxs.Count > 0 && this.OperatingTreeList.ElementDataController.FalseBkcCls(xm, "LBZJ_qita"))
                        {
                            xm.sbdjdmxs.Clear();
                            xm.sbdjdid = "";
                        }
                        // The item is recorded for undo before its cost is recalculated and its
                        // labour and fee totals refreshed.
                        this._from.SaveBackupToExec(xm);
                        GlobalObject.CurFile.RecalculateCost(xm);
                        Statistics.RefreshRGFDF(xm);
                    };
                    // The journal's messages are also sent to the form's status bar.
                    CommonJournal journal = new CommonJournal((msg) => this._from.AppendTextToStatusBar(msg));
                    MenueHelper.BacthModifyMaterialKind(hlItem.GetXmItem(), journal, hlItem, funcHlAction, funcXmAction);
                    this._from.RefreshElement(hlItem.GetXmItem());
                    // When the code was cleared, the user is asked before the report is shown;
                    // otherwise any recorded action is shown directly.
                    if (isNoLB && journal.HasActionrecord())
                    {
                        if (MessageBox.Show("由于修改成没有系数码的工料机，部分系数将失效，点击“确定”将列出失效的系数报告," +
                                "如果不需要列出则点击“取消”。", "清理系数提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            journal.ShowAndStore2TempFile("清理系数报告");
                    }
                    else
                    {
                        if (journal.HasActionrecord())
                            journal.ShowAndStore2TempFile();
                    }

                }
            }
        }

        /// <summary>
        /// 取节点的值
        /// </summary>
        /// <param name="element">取值的元素</param>
        /// <param name="fieldname">列的绑定名（区分大小写）</param>
        private object GetNodeValueBase(Element element, string fieldname)
        {
            // The column is matched by field name, case-sensitively; with no such column the
            // result is null.
            TreeListColumn column = _treeList.Columns.ColumnByFieldName(fieldname);
            if (column != null)
                return ((DevExpress.XtraTreeList.TreeList)_treeList).GetNodeValue(this._treeList.FindNodeByElementID(element), column);
            return null;
        }

        /// <summary>
        /// 设定节点的值基础功能
        /// </summary>
        /// <param name="element">在的改变值</param>
        /// <param name="fieldname">列的绑定名（区分大小写）</param>
        /// <param name="val">设定的值</param>
        private bool SetNodeValueBase(Element element, string fieldname, object val)
        {
            // Stays false when no column has that field name, so nothing is written.
            bool ret = false;
            TreeListColumn column = _treeList.Columns.ColumnByFieldName(fieldname);
            if (column != null)
            {
                SetNodeValueEventArgs e = new SetNodeValueEventArgs(element, column, val);
                TreeListNode treeListNode = this._treeList.FindNodeByElementID(element);

                // The lambda lets the tree build an undo record from the element when it writes
                // the value.
                ret = _treeList.SetElementNodeValue(treeListNode, e, null, element,
                    () => this._from.CreateMementoFromCurFileElement(element));
            }
            return ret;
        }

        /// <summary>
        /// Public entry for writing a cell through the tree's normal set path; the success flag is
        /// dropped.
        /// </summary>
        public void SetNodeValueChangeBh(Element element, string fieldname, object val)
        {
            this.SetNodeValueBase(element, fieldname, val);
        }

        /// <summary>
        /// 响应treeList的GetNodeValue事件
        /// </summary>
        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            _from.BasDoGetNodeValue(sender, e); 
        }

        /// <summary>
        /// 响应treeList的SetNodeValue事件
        /// </summary>
        private void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            // A number edit is handled entirely in this branch and never reaches DoSetNodeValueHl.
            if (e.column.FieldName == "XMBH")
            {
                Element elementValue = e.element;
                TreeListNode node = _treeList.FindNodeByElementID(elementValue);
                if (node != null)
                {
                    // Continues only when the tree returns a new-node result for the element, or
                    // when objects were picked in the selection arguments.
                    if (this._treeList.NewModifyNewNode(elementValue) != null || e.selectArgs.selectedObjs.Length > 0)
                    {
                        // A top item with LBZJ_qita entries blocks the replacement. The failure is
                        // reported and BestValue is set to false.
                        if (_treeList.TopBaseXmItem.LBZJ_qita.Count > 0)
                        {
                            CommonJournal journal = new CommonJournal(null);
                            journal.Append(JournalType.OperatingResultWarring, "\"编号修改\"失败.", "原因应该是根据套用信息表的约束条件均无法确定符合约束条件的清单或定额项");
                            journal.ShowAndStore2TempFile("\"编号修改\"失败报告");
                            e.BestValue = false;
                            return;
                        }
                        else
                        {
                            List<Element> elementList = new List<Element>();

                            // InsertItemFromQlq fills elementList with the items to insert; if it
                            // fails, the edit is refused.
                            if (!this._from.InsertItemFromQlq(e.element, "1", elementList, true, false))
                            {
                                e.BestValue = false;
                                return;
                            }
                            // A quota-material row is converted in place into a material line that
                            // takes its fields from the first inserted item, instead of being
                            // replaced by new rows.
                            if (elementValue.ElementType == ElementType.LX_DE_GLJ)
                            {
                                e.BestValue = false;
                                List<TreeListNode> nodelist = this._treeList.GetNodesByElementID(elementValue.BH);
                                foreach (TreeListNode item in nodelist)
                                {
                                    this._treeList.DeleteNode(item);
                                }
                                ((HLItem)elementList[0]).DW = ((DeHlItem)elementValue).DEGCLDW;

                                elementValue.ElementType = ElementType.LX_GLJ;

                                ((HLItem)elementValue).ElementType = ((HLItem)elementList[0]).ElementType;
                                ((HLItem)elementValue).GCLMC = ((HLItem)elementList[0]).GCLMC;
                                ((HLItem)elementValue).NZGCL = ((HLItem)elementList[0]).NZGCL;
                                ((HLItem)elementValue).GCSL = ((HLItem)elementList[0]).GCSL;
                                ((HLItem)elementValue).SUMGCLSL = ((HLItem)elementList[0]).SUMGCLSL;
                                ((HLItem)elementValue).XDGCLBH = ((HLItem)elementList[0]).XDGCLBH;
                                ((HLItem)elementValue).HLJBH = ((HLItem)elementList[0]).HLJBH;
                                ((HLItem)elementValue).GCLJS = ((HLItem)elementList[0]).GCLJS;


                                // The converted element is reinserted under its parent, next to
                                // the previous visible node of its current row; that row is then
                                // deleted.
                                _treeList.InsertNode(elementValue, _treeList.FindNodeByElementID(elementValue.ParentBH), _treeList.FindNodeByElementID(elementValue.BH).PrevVisibleNode);
                                _treeList.DeleteNode(_treeList.FindNodeByElementID(elementValue.BH));
                                //调用回调函数“DoAfterSeValue” 统一计算取费
                                this.DoAfterSeValue(e.column.FieldName);
                                return;
                            }
                            //设定相关属性
                            Element addE = this._treeList.FindNodeByElementID(elementValue.ParentBH).ParentNode.Tag as Element;
                            int index = addE.Children.IndexOf(elementValue);
                            addE.InsertElements(elementList, index);
                            TreeListNode newNode = _treeList.InsertNode(elementValue.ParentBH, this._treeList.FindNodeByElementID(elementValue.ParentBH).ParentNode, null, elementList);

                            // When the number cell is in the modify state, the new node is
                            // collapsed.
                            if (node.GetValue(_treeList.XMBHColumn).ToString() == TreeCellState.EditValueModufy.ToString())
                            {
                                newNode.Expanded = false;
                            }

                            // The edited row is removed only after its replacements are in the
                            // tree.
                            _treeList.DeleteNode(_treeList.FindNodeByElementID(elementValue.BH));
                            _treeList.Selection.Clear();
                            //跳到第一个项目的位置
                            if (addE.ElementType != ElementType.LX_DO)
                            {
                                _treeList.FirstVisibleNode = _treeList.FocusedNode;
                                _treeList.FocusedNode = newNode;
                            }
                            else
                            {
                                TreeListNode focusedNode = _treeList.FindNodeByElementID(elementValue.ParentElement.ParentBH);
                                focusedNode.Expanded = true;
                                _treeList.FirstVisibleNode = _treeList.FocusedNode;
                                _treeList.FocusedNode = focusedNode;
                            }

                            //调用回调函数“DoAfterSeValue” 统一计算取费
                            this.DoAfterSeValue(e.column.FieldName);
                        }
                    }       
                }                
                return;
            }
            else if (e.column.FieldName == "memo")
            {
                // A memo on a child of a material line skips the gczj step. Other memos reach the
                // same call at the end, and the return prevents a second call.
                Element exElement = e.element.ParentElement;
                if (exElement.ElementType == ElementType.LX_GLJ)
                {
                    DoSetNodeValueHl(sender, e);
                    return;
                }
            }
            else if (e.column.FieldName == "gczj")
            {
                // Before the gczj change is applied, each LX_GF child of the "DW-1" children is
                // recorded for undo, then the HSL cells are refreshed.
                foreach (Element cl in this.OperatingTreeList.GetChildsByParentBh("DW-1"))
                {
                    var finds = cl.Children.Where(f => f.ElementType == ElementType.LX_GF);
                    foreach (Element fl in finds)
                        BasicHsForm.SetElementMemento(this._from.CurFile, fl);
                }
                this._from.CurFile.RefreshHslCell();
            }
            DoSetNodeValueHl(sender, e);
        }

        /// <summary>
        /// DoSetNodeValue的相关处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoSetNodeValueHl(object sender, SetNodeValueEventArgs e)
        {
            if (e.column.FieldName == "GCLMC")
            {
                Element exElement = e.element.ParentElement;
                if (exElement.ElementType == ElementType.LX_GLJ)
                {
                    // A rename inside a DO item is left to ClientResplay; elsewhere the material
                    // line is renamed through MenueHelper after its undo record is taken.
                    Element topElement = exElement.ParentElement.ParentElement;
                    if (topElement.ElementType != ElementType.LX_DO)
                    {
                        RaldaZa.QD2013.Model.IMemento upObj = null;
                        HLItem hl = exElement as HLItem;
                        this._from.SetMementoCounterFun(ref upObj, null, delegate() { return this._from.CreateMementoFromCurFileElement(hl); });
                        MenueHelper.MarterialModifyNameAction(hl, e.Val.ToString());
                        return;
                    }
                }
                this._from.ClientResplay(e.element, e.column.FieldName, e.oldVal, e.Val);
                return;
            }
            // Every field other than GCLMC goes to the form's base handler.
            this._from.BaseDoSetNodeValue(sender, e);

        }


        #endregion

        /// <summary>
        /// 单值流改变回调函数
        /// </summary>
        /// <param name="fieldName">修改的列名</param>
        private void DoAfterSeValue(string fieldName)
        {
            // Without a current item, recalculation is skipped, but the tree is still refreshed.
            if (GlobalObject.CurFile.XmItem != null)
            {
                // The current item is recorded for undo before its cost is recalculated.
                BasicHsForm.SetElementMemento(GlobalObject.CurFile.unRepeatedHLList,
                    GlobalObject.CurFile.XmItem, e => this._from.UpMemnto);
                GlobalObject.CurFile.RecalculateCost(GlobalObject.CurFile.XmItem);
                // The data-interface cell is redrawn only when the edited column is the JKDATA
                // column.
                if (fieldName == _treeList.JKDATAColumn.FieldName)
                {
                    this._treeList.DrawSJJKCell(_treeList.FindNodeByElementID(GlobalObject.CurFile.XmItem));
                }
                //三算不平干扰信息
                AccountNotBalanceAllot.Allot(GlobalObject.CurFile.XmItem);
            }
            this._treeList.RefreshShow();
        }

        /// <summary>
        /// Whether the element's cell of the field is read only: a line's derived cells ("_b_", "_c_" fields) are.
        /// </summary>
        public bool FireCustomReadOnly(Element element, string fieldname)
        {
            // Uses the same markers as GetNodeValueExtand, so every derived cell is read-only. A
            // null field name is editable.
            return fieldname != null && (fieldname.IndexOf("_b_") > 0 || fieldname.IndexOf("_c_") > 0);
        }
    }
}
