using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.工程量.Actions
{
    /// <summary>
    /// 工程量
    /// </summary>
    public abstract class FbfxViewAction : DocumentViewExpansionAction<BillQuantityForm>
    {
        #region 当前活动树
        /// <summary>
        /// 树形结构
        /// </summary>
        public cxTreeListPlus OperatingTreeList
        {
            // Null when there is no View.
            get
            {
                return View?.treeEditList.TreeList;
            }
        }
        #endregion
        #region view方法
        /// <summary>
        /// 计算清单
        /// </summary>
        /// <param name="forceCalc"></param>
        public void CalcActiveCatalog(bool forceCalc = false)
        {
            // Only Other-type catalogs are processed. rhfx is true when the directory equals the
            // instantiation type name and the purpose is not GLJ.
            if (View != null)
            {
                bool rhfx
                    = (View.CurrentGCCT.Directory == View.CurrentGCCT.InstantiationTypeName && View.Purpose != ComputePurpose.GLJ);
                foreach (var kvp in ActiveXmList.FindAll(xm => xm.QdObj is Model.GcCatalog))
                {
                    if (kvp.QdObj is Model.GcCatalog catalog)
                    {
                        if (catalog.CatalogType == CatalogType.Other)
                        {
                            int gsgd = 0;
                            int gsixdid = View.FxSource.设计.RationTable.Columns["gsgd"].Index;
                            // When CalcXz succeeds, the catalog reloads from the refresh result.
                            // Result blocks until that task completes.
                            if (catalog.CalcXz(gsixdid, ref gsgd))
                            {
                                var tdv = View.RefreshGcGcl(gsgd, xml: catalog.DM).Result;
                                if (tdv != null)
                                    catalog.CalcReloadDataSource(tdv, gsgd);
                            }
                            else if (this.XmListType == XmListType.GclIndex)
                            {
                                TreeListNode node = kvp.FindNode(View.treeEditList.TreeList);
                                bool 可以计算工料 =
                                    forceCalc ||
                                    node == null ||
                                    (node.GetValue(View.Gcl)?.ToString() != kvp.Gcl.ToString()) ||
                                    this.View.CalculationMap[node] == false;
                                // In rhfx mode a catalog with negative NPic skips CalcData but is
                                // still marked calculated below.
                                if (rhfx && catalog.NPic < 0)
                                {
                                }
                                else
                                    catalog.CalcData(View.FxSource, View.FeesSource, View.SetForm.JJSetting, winFlag: false);
                                if (node != null)
                                {
                                    // The map entry marks the node as done; CalcSQData clears all
                                    // entries.
                                    View.CalculationMap[node] = true;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region 当前活动树
        /// <summary>
        /// 当前活动工单文档
        /// </summary>
        public IDocumentWorkspace Workspace
        {
            // Returns the workspace when it edits a BillQuantityForm. Otherwise it returns the
            // parent, or null if that parent is not an IDocumentWorkspace.
            get
            {
                if (GetEntryWorkspace<FbfxBandHelper>() is IDocumentWorkspace work)
                {
                    if (work.ActiveExpansionView is BillQuantityForm)
                    {
                        return work;
                    }
                    else
                    {
                        return work.Parent as IDocumentWorkspace;
                    }
                }

                return null;
            }
        }
        #endregion
        #region 清单选中
        /// <summary>
        /// 是否选中了清单
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public bool GetQDObj(out TreeListNode node)
        {
            //选中的行
            node = this.View.treeEditList.TreeList.FocusedNode;
            // True only for a focused XmItem row whose QdObj is a GcCatalog. node is then replaced
            // by FindNode's result.
            if (node == null)
                return false;
            if (node.Tag is XmItem)
            {
                if ((node.Tag as XmItem).QdObj is GcCatalog)
                {
                    node = (node.Tag as XmItem).FindNode(this.View.treeEditList.TreeList);
                    return true;
                }
            }
            return false;

        }
        #endregion

        #region 当前选中对象 
        /// <summary>
        /// 当前选中的分部分项
        /// </summary>
        public XmItem SelectItem
        {
            get
            {
                if (base.View.treeEditList.TreeList.FocusedNode == null)
                    return null;
                return base.View.treeEditList.TreeList.FocusedNode.Tag as XmItem;
            }
        }
        /// <summary>
        /// 获取当前选中的活动文件
        /// </summary>
        /// <returns></returns>
        public XmList XmList { get { return View.Xm_List; } }
        /// <summary>
        /// 全部清单列表
        /// </summary>
        public List<XmItem> AllXmList { get { return View.treeEditList.TreeList.AllNodes.Select(node => (XmItem)node.Tag).ToList(); } }
        /// <summary>
        /// 清单类型
        /// </summary>
        public XmListType XmListType { get { return View.CurrentGCCT.Text.Contains("索引") ? XmListType.GclIndex : XmListType.GclList; } }
        #region ···节点 行
        /// <summary>
        /// 获取当前选中的树形节点
        /// </summary>
        public XmItem ActiveTopXm
        {
            get
            {
                if (ActiveTopNode == null)
                    return null;
                return (XmItem)ActiveTopNode.Tag;
            }
        }
        /// <summary>
        /// 获取当前选中的树形节点
        /// </summary>
        public TreeListNode ActiveTopNode
        {
            get
            {
                if (View.treeEditList.TreeList.FocusedNode == null)
                    return null;
                return View.treeEditList.TreeList.FocusedNode;
            }
        }
        #endregion
        /// <summary>
        /// 是否选中了工程量
        /// </summary>
        /// <param name="node"></param>
        /// <param name="list"></param>
        public bool GetSelectObj(out TreeListNode node, out XmList list, out XmItem selectItem)
        {
            // Fails when there is no focus, no list (with a message), the list cannot be modified,
            // or the Tag is not an XmItem. list is set only on success.
            list = null;
            selectItem = null;
            //选中的行
            node = ActiveTopNode;
            if (node == null)
                return false;
            //判读工程量.对象是否存在。
            if (XmList == null)
            {
                XtraMessageBox.Show(this.View, "获取不到当前选中清单");
                return false;
            }
            else
            {
                if (XmList.ElementAbleModify())
                {
                    selectItem = node.Tag as XmItem;
                    if (selectItem == null)
                    {
                        node.TreeList.RefreshDataSource();
                        return false;
                    }

                    list = XmList;
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// 重绘视图
        /// </summary>
        public void RepaintView()
        {
            View.treeEditList.TreeList.RefreshDataSource();
        }

        /// <summary>
        /// 添加分部分项
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="parentNode"></param>
        /// <param name="parentItem"></param>
        public void AddChildNodes(cxTreeListPlus tree, TreeListNode parentNode, XmItem parentItem)
        {
            // Non-catalog items get no children.
            if (!(parentItem.QdObj is Model.GcCatalog))
                return;
            Model.GcCatalog catalog = parentItem.QdObj as Model.GcCatalog;
            // A Sum catalog gets its summary row first, and focus moves to that row.
            if (catalog.CatalogType == CatalogType.Sum)
            {
                TreeListNode childNode = tree.AppendNode(new XmItem(XmType.HJ), parentNode);  //添加汇总行
                if (parentItem.Xmdj == TreeNodeCellState.SelectedThisRow)
                    childNode.HierarchyCheckState();
                tree.SetFocusedNode(childNode);
            }
            if (parentItem.QdObj is Model.GcCatalog)
            {
                // Xm40 items only list their children. SelectedParent items get a summary row,
                // their children, then Write.
                if (parentItem.XmTz == XmXmTz.Xm40)
                {
                    每行增加(tree, parentNode, parentItem);
                }
                else if (parentItem.Xmdj == TreeNodeCellState.SelectedParent)
                {
                    TreeListNode childNode = tree.AppendNode(new XmItem(XmType.HJ), parentNode);  //添加汇总行
                    childNode.HierarchyCheckState();
                    每行增加(tree, parentNode, parentItem);
                    if (!(parentItem.QdObj as Model.GcCatalog).Write(tree, parentItem, parentNode))
                    {
                        parentNode.TreeList.SetFocusedNode(parentNode);
                        while (parentNode.ParentNode != null)
                            parentNode = parentNode.ParentNode;
                        MessageWarn($"本清单<{parentItem.Xmmc}>出现错误");
                    }
                }
            }
        }

        /// <summary>
        /// 每行增加
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="_parentNode"></param>
        /// <param name="parentItem"></param>
        private void 每行增加(cxTreeListPlus tree, TreeListNode _parentNode, XmItem parentItem)
        {
            // Null Children is fatal: a warning is shown, then an exception is thrown. Null
            // entries and Xmnull children are skipped.
            if (parentItem.XmTz == XmXmTz.Xm40)
                tree.SetFocusedNode(_parentNode);
            if (parentItem.Children == null)
            {
                MessageWarn("系统错误：" + parentItem.Xmmc);
                throw new Exception("系统错误：" + parentItem.Xmmc);
            }
            for (int i = 0; i < parentItem.Children.Count; i++)
            {
                XmItem childItem = parentItem.Children[i];
                if (childItem == null)
                    continue;
                if (childItem.XmTz == XmXmTz.Xmnull)
                    continue;
                TreeListNode childNode = tree.AppendNode(childItem, _parentNode);
                childItem.SetChildren(childNode, null, this.RationNavigationManager);
                // Xm50 children recurse, so the depth follows the item nesting.
                if (childItem.XmTz == XmXmTz.Xm50)
                    AddChildNodes(tree, childNode, childItem);
            }
        }
        /// <summary>
        /// 获取当前工单选项
        /// </summary>
        /// <returns></returns>
        public XmZjfs GetCurZJFS()
        {
            // The entry workspace must be a WorkspaceBandHelper, or the member access throws.
            MainForm main = (MainForm)(this.GetEntryWorkspace<FbfxBandHelper>() as WorkspaceBandHelper).操作对象;
            if (main == null)
                return null;

            return main.设置界面.CurSetting;
        }
        /// <summary>
        /// 复制设置
        /// </summary>
        /// <param name="xm"></param>
        public void GetNewXmZJFS(XmItem xm)
        {
            MainForm main = (MainForm)(this.GetEntryWorkspace<FbfxBandHelper>() as WorkspaceBandHelper).操作对象;
            if (main == null)
                return;

            // An item without a Setting gets a new one. It becomes TargetSetting and JJSetting
            // before GetSetting fills it, and CurSetting last.
            if (xm.Setting == null)
                xm.Setting = new SetForm.Setting();
            main.SetForm.TargetSetting = xm.Setting;
            main.SetForm.JJSetting = xm.Setting;
            main.GetSetting(main.SetForm.JJSetting);
            main.SetForm.CurSetting = main.SetForm.JJSetting;
        }


        #endregion      

        #region 计算汇总行 
        /// <summary>
        /// 重新更新 Xm1 子清单
        /// </summary>
        public void ReCalcUpdate()
        {
            // A focused row holding an XmItem is required.
            var prevSub = View.treeEditList.TreeList.FocusedNode;
            XmItem current = prevSub.Tag as XmItem;
            if (current.QdObj is GcCatalog xm1catalog)
            {
                TreeListNode currentNode = xm1catalog.Write(View.treeEditList.TreeList, current);
                View.treeEditList.TreeList.RefreshDataSource();
                if (currentNode != null)
                {
                    View.treeEditList.TreeList.SetFocusedNode(currentNode);
                    currentNode.ExpandAll();
                }
            }
            else
            {
                // A non-catalog item only shows its type name.
                MessageBox.Show(current.QdObj.GetType().ToString());
            }
        }
        #endregion

        #region 检查当前选择的节点是否符合操作良规
        /// <summary>
        /// 检查当前选择的节点是否符合操作良规
        /// </summary>
        /// <param name="xm"></param>
        /// <returns></returns>
        public bool CheckBandNode(XmItem xm)
        {
            // Counts rows whose ration code and quantity match by position, comparing only rations
            // with as many quantities as the catalog has rows. For example, 3 rows matched fully
            // by two rations gives 6, not 3, so the result is false.
            if (xm is null || xm.QdObj is null)
                return false;
            int count = 0;
            if ((xm.QdObj is GcCatalog catalog))
            {
                foreach (var hlRation in RationNavigationManager.Detail)
                {
                    var gcls = hlRation.GetGclList();
                    if (catalog.Data.Rows.Count == gcls.Count)
                    {
                        int rowIndex = 0;
                        while (rowIndex < gcls.Count)
                        {
                            if (MhConventer.RationCodeConvert(hlRation.RationId) == catalog.Data.Rows[rowIndex]["dm"].ToString() && gcls[rowIndex] == catalog.Data.Rows[rowIndex]["fbgcll"].ConvertToDouble())
                                count++;
                            rowIndex++;
                        }
                    }
                }
                return count == catalog.Data.Rows.Count;
            }
            return false;
        }
        #endregion
        #region 高内聚，低耦合
        /// <summary>
        /// 是否选中
        /// </summary>
        /// <param name="selectNode">选择行</param>
        /// <param name="parentNode">父行</param>
        /// <param name="list">当前活动文档</param>
        /// <param name="selectItem">选择清单</param>
        /// <returns></returns>
        public bool GetSelectObj(out TreeListNode selectNode, out TreeListNode parentNode, out XmList list, out XmItem selectItem)
        {
            selectNode = null;
            selectItem = null;
            parentNode = null;
            //选中的行
            if (!GetSelectObj(out selectNode, out list, out selectItem))
            {
                return false;
            }
            if (selectNode != this.ActiveTopNode)
            {
                int rpflg = 0;
                while (true)
                {
                    rpflg++;
                    if (selectNode.ParentNode == ActiveTopNode)
                    {
                        parentNode = selectNode.ParentNode;
                        break;
                    }
                    if (selectNode.ParentNode == null)
                    {
                        if (rpflg >10)
                        MessageBox.Show("选择节点不在当前节点下");

                        return false;
                    }
                    selectNode = selectNode.ParentNode;
                }
            }
            else
            {
                MessageBox.Show("未选中清单");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取活动节点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool GetParentObj(out TreeListNode node, out XmList list)
        {
            // list is always set. The result is false only when the tree has no root node.
            list = View.Xm_List;
            return ((node = View.treeEditList.TreeList.Nodes.FirstNode) != null);
        }
        #endregion
    }
}
