/*
 * Fills a cxTreeList (and, more simply, a DataGridView) with elements and carries cell reads and
 * writes between the tree and the element model. Band clears the tree and rebuilds it recursively,
 * taking child elements from the runner's document dataset, then puts back the focused node and
 * the top row. GetNodeValueExtand and SetNodeValueExtand first ask the element's catalog
 * calculation info and use the base field switch only when that gives nothing. A counter lock,
 * shared by Band, RepaintView and the value-write path, makes the expand and collapse handlers
 * skip their work while the helper changes expansion itself. Derived classes supply the runner
 * through GetRuner, and Runer calls it again on every access.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json.Linq;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// elementList的显示树绑定帮助类
    /// </summary>
    public abstract class ElementListBandHelper
    {
        /// <summary>
        /// 要操作的TreeList
        /// </summary>
        private cxTreeList _treeList = null;

        /// <summary>
        /// 是否刷新数据
        /// </summary>
        private bool _refreshData = false;

        /// <summary>
        /// 锁定BuilderTree免受_treeList_AfterExpandOrCollapse的处理影响
        /// </summary>
        private Int32 _lockTreeListBuilder = 0;

        /// <summary>
        /// Leaves the tree null; RepaintView, SetEditState and the event wiring methods use the
        /// field directly, so Band must run first.
        /// </summary>
        protected ElementListBandHelper()
        {
        }

        /// <summary>
        /// 以要操作的TreeList创建; Band sets it again when it binds a list
        /// </summary>
        protected ElementListBandHelper(cxTreeList treeList)
        {
            this._treeList = treeList;
        }

        /// <summary>
        /// 被派生类实现，用于获得IRuner实例
        /// </summary>
        protected abstract IRuner GetRuner();

        /// <summary>
        /// 操作的TreeList
        /// </summary>
        public virtual cxTreeList OperatingTreeList
        {
            // Overriding this changes only what callers of this property and of TreeList see;
            // RepaintView, Band and the handlers use the _treeList field.
            get { return this._treeList; }
        }

        /// <summary>
        /// 同 <see cref="OperatingTreeList"/>
        /// </summary>
        protected cxTreeList TreeList
        {
            get { return this.OperatingTreeList; }
        }

        /// <summary>
        /// 重绘操作的TreeList
        /// </summary>
        public void RepaintView()
        {
            // The lock makes the expand handlers skip while Expanded is toggled below; without it
            // each toggle would call RepaintView again from inside itself and overwrite bookmarks.
            this.LockTreeBuilder();
            try
            {
                // For every expanded node visited by NodesIteratorCspsCxjc, the node is collapsed
                // and expanded again so that its rows are redrawn.
                _treeList.NodesIteratorCspsCxjc(n =>
                {
                    _treeList.RowHeight = _treeList.RowHeight;
                    if (n.Expanded)
                    {
                        n.Expanded = false;
                        n.Expanded = true;
                    }
                });
            }
            finally
            {
                // Releasing in finally matters: if the iteration throws and the counter stays
                // raised, the expand and collapse handlers stop recording for good.
                this.UnLockTreeBuilder();
            }
        }

        /// <summary>
        /// 获取运行窗口
        /// </summary>
        public IRuner Runer
        {
            get { return this.GetRuner(); }
        }

        /// <summary>
        /// 执行一个动作
        /// </summary>
        /// <param name="action">要执行的动作</param>
        public void PerformAction(DocumentWorkspaceAction action)
        {
            // Passes the current RefreshData flag; the grid helper always passes false instead.
            DataSetExtension.PerformAction(this.Runer, action, this.RefreshData);
        }

        /// <summary>
        /// 获取或设置 是否刷新数据
        /// </summary>
        public bool RefreshData
        {
            get { return this._refreshData; }
            set { this._refreshData = value; }
        }

        /// <summary>
        /// 锁定TreeBuilder（免受_treeList_AfterExpandOrCollapse处理影响）
        /// </summary>
        public void LockTreeBuilder()
        {
            // A counter rather than a bool, so nested sections (for example RepaintView called
            // inside a locked write) unlock only after every LockTreeBuilder has its matching
            // UnLockTreeBuilder.
            this._lockTreeListBuilder++;
        }

        /// <summary>
        /// 解锁TreeBuilder（免受_treeList_AfterExpandOrCollapse处理影响）
        /// </summary>
        public void UnLockTreeBuilder()
        {
            // Never goes below zero: lock, unlock, unlock gives the counts 1, 0, 0, so an extra
            // unlock is ignored.
            if (this._lockTreeListBuilder != 0)
            {
                this._lockTreeListBuilder--;
            }
        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        /// <param name="treeList">要绑定TreeList控件</param>
        /// <param name="elementList">元素的数据集</param>
        /// <param name="lastIdent">再次显示时光标定位到某个Ident</param>
        /// <param name="filterFunc">
        /// 显示前的过滤規則,只有返回true的元素才会显示
        /// </param>
        /// <param name="isKeepTop">是否保持上一次所在的上级节点</param>
        /// <param name="addFirstLevelEmptyRow">是否添加一个空行到第一级结点</param>
        /// <param name="addSecondLevelEmptyRow">是否添加一个空行到第二级结点</param>
        /// <param name="needFocusedParent">要否将光标聚焦到父结点,需要考虑lastIdent</param>
        public void Band(cxTreeList treeList, IEnumerable elementList,
            Int64 lastIdent = 0L, Func<Element, bool> filterFunc = null,
            bool isKeepTop = true, bool addFirstLevelEmptyRow = false,
            bool addSecondLevelEmptyRow = false, bool needFocusedParent = false)
        {
            //设置当前绑定的TreeList
            this._treeList = treeList;

            //锁定TreeBuilder
            this.LockTreeBuilder();

            //暂存顶层
            TreeListNode forceNode = null;

            // The top row is read before Nodes.Clear, because clearing discards the node, and it
            // is given back once the rebuild is done.
            if (isKeepTop)
            {
                //暂存最上面节点
                forceNode = this._treeList.TopVisibleNode;
            }

            //暂存光标节点
            if (needFocusedParent)
            {
                // A given lastIdent that is still in the tree stays as it is; one that is not
                // found is shifted right 8 bits (0x0305 becomes 0x03) and that value becomes the
                // focus target.
                if (lastIdent > 0L)
                {
                    var ss = treeList.FindNodeByIdent(lastIdent);

                    //节点不存在
                    if (ss == null)
                    {
                        lastIdent = lastIdent >> 8;
                    }
                }
                else if (treeList.FocusedNode != null)
                {
                    // With no lastIdent, the focused node's IDENT is used and shifted the same
                    // way; the cast needs the stored value to be a boxed Int64.
                    lastIdent = (Int64)treeList.FocusedNode.GetValue(Meta.IDENT);

                    lastIdent = lastIdent >> 8;
                }
            }

            //清空数据
            this._treeList.Nodes.Clear();

            //绑定枚举对象
            //说明:lastIdent最后要定位的节点Ident
            //     filterFunc显示的过滤条件
            //     addSecondLevelEmptyRow是否添加一个空行到第二级结点中
            //     递归绑定操作
            Action<TreeListNode, IEnumerable> fun = null;

            //lastIdent定位后会被赋值为-1
            fun = (trn, elements) =>
            {
                //先返回元素中是返回true的元素
                //再生成节点
                var q1 = elements.Cast<Element>()
                    .WhereWhen(filterFunc != null, filterFunc)
                    .Select(n => new
                    {
                        El = n,
                        TreeListNode = treeList.AppendNode(n, trn, n)//生成节点
                    })
                    .ToList();

                // Searches only the nodes just added at this level, after filtering; once a match
                // is focused lastIdent becomes -1, so later levels and siblings stop matching
                // ordinary idents.
                var rtn = q1.FirstOrDefault(n => n.El.Ident == lastIdent);

                //节点#lastIdent存在
                if (rtn != null)
                {
                    //定位到指定节点
                    {
                        //可用的列
                        var availTreeList = treeList.Columns.Cast<DevExpress.XtraTreeList.Columns.TreeListColumn>()
                            .FirstOrDefault(n2 => (n2.VisibleIndex != -1 && n2.OptionsColumn.AllowFocus));
                        // Focus is moved only if some column is both visible and focusable; if
                        // none is, lastIdent keeps its value and UpdateBookmarks later gets it
                        // unchanged.
                        if (availTreeList != null)
                        {
                            treeList.FocusedNode = rtn.TreeListNode;
                            // This -1 is also what UpdateBookmarks gets after the rebuild whenever
                            // a node was focused.
                            lastIdent = -1;//表示已定位不用再定位
                        }
                    }
                }

                //如果要添加第二级空行
                if (addSecondLevelEmptyRow)
                {
                    // Runs on every level the recursion visits, including the top call where trn
                    // is null, and adds the prompt row after that level's element nodes.
                    treeList.AppendNode(new object[] { 1, "[  Enter--添加子目  ]" }, trn);
                }

                //递归调用
                q1.Where(n => n.El.IsZeroLeaf == false).ToList().ForEach(n =>
                {
                    // Goes down only into elements whose IsZeroLeaf is false and takes their
                    // children from the runner's document dataset, not from elementList, so
                    // filterFunc is applied again at every depth.
                    fun(n.TreeListNode, this.Runer.Document.DataSet.FindElementsByParentIdent(n.El.Ident));
                });
            };

            //绑定数据
            fun(null, elementList);

            //如果要添加第一级空行
            if (addFirstLevelEmptyRow)
            {
                // Added after the full recursive build, so this prompt becomes the last top-level
                // row.
                treeList.AppendNode(new object[] { 1, "[  Enter--添加项目  ]" }, null);
            }

            //取消所有选定并更新选定内容(使编辑器正常初始化选定状态，不然编辑值时可能受父级结点影响而进入下级结点编辑)
            treeList.Selection.Clear();
            treeList.SetSelectNodes(true);

            //展开所有节点
            treeList.ExpandAll();

            //生成BookMark 
            this._treeList.UpdateBookmarks(lastIdent);

            //看看是否要恢复顶层节点
            if (isKeepTop)
            {
                //恢复最上面节点
                this._treeList.TopVisibleNode = forceNode;
            }

            //解锁TreeBuilder
            UnLockTreeBuilder();
        }

        /// <summary>
        /// 设置编辑状态
        /// </summary>
        /// <param name="readOnly">是否只读</param>
        public virtual void SetEditState(bool readOnly)
        {
            // Uses the field set by Band or by the constructor; it throws if neither has run yet.
            this._treeList.OptionsBehavior.ReadOnly = readOnly;
        }

        #region  _treeList事件的系统处理

        /// <summary>
        /// 当节点折叠后
        /// </summary>
        public void treeList_AfterCollapse(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            //如果没锁定
            if (this._lockTreeListBuilder == 0)
            {
                //重绘
                if ((this._treeList.Focused == false) && (this._treeList.FocusedNode != null))
                {
                    // Skipped while the lock count is above zero, so expansions done by Band,
                    // RepaintView or value writes are neither repainted nor saved. It repaints
                    // only when the tree lacks input focus but still has a focused node.
                    this.RepaintView();
                }

                //保存展开状态
                var ident = (Int64)e.Node.GetValue(Meta.IDENT);
                // Saves the collapsed state under the node's IDENT in the runner's UIBookmark; the
                // cast needs an Int64 IDENT on the node.
                this.Runer.UIBookmark[ident] = false;
            }
        }

        /// <summary>
        /// 当节点展开后
        /// </summary>
        public void treeList_AfterExpand(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            //如果没锁定
            if (this._lockTreeListBuilder == 0)
            {
                //重绘
                if ((this._treeList.Focused == false) && (this._treeList.FocusedNode != null))
                {
                    // Same condition as the collapse handler; RepaintView locks itself, so its own
                    // toggles do not come back here.
                    RepaintView();
                }

                //保存展开状态
                Int64 ident = (Int64)e.Node.GetValue(Meta.IDENT);
                // Saves the expanded state as true under the node's IDENT.
                this.Runer.UIBookmark[ident] = true;
            }
        }

        #endregion

        #region 关闭或打开TreeList的Expand/Collapse事件

        /// <summary>
        /// 关闭TreeList的Expand/Collapse事件
        /// </summary>
        public void DisableExpandOrCollapseEvent()
        {
            // Detaching and attaching come in pairs; calling AbleExpandOrCollapseEvent twice
            // without a detach between adds a second subscription, so each handler would run
            // twice.
            this._treeList.AfterCollapse -= treeList_AfterCollapse;
            this._treeList.AfterExpand -= treeList_AfterExpand;
        }

        /// <summary>
        ///  打开TreeList的Expand/Collapse事件
        /// </summary>
        public void AbleExpandOrCollapseEvent()
        {
            this._treeList.AfterCollapse += treeList_AfterCollapse;
            this._treeList.AfterExpand += treeList_AfterExpand;
        }

        #endregion

        #region 获取设置节点值（扩展支持，优先执行扩展）

        /// <summary>
        /// 获取节点的值
        /// </summary>
        /// <param name="element">相应的Element</param>
        /// <param name="fieldname">字段</param>
        /// <param name="defvalue">默认值</param>
        /// <param name="cellstate">单元格状态</param>
        /// <returns>节点的值</returns>
        public virtual object GetNodeValueExtand(Element element,
            string fieldname, object defvalue, TreeCellState cellstate)
        {
            //执行扩展功能
            {
                //工程项目结点
                if (element.IsForever)
                {
                    // IsForever elements return the catalog value whatever the field is, and the
                    // default value is never applied to them.
                    return this.GetCatalogValue(element.Catalog);
                }

                //类别专有功能
                if (element.Catalog != null && element.Catalog.GetCxJsInfo() != null)
                {
                    // When the catalog has calculation info, it answers every field, and a null it
                    // returns goes back as null without the default.
                    return element.Catalog.GetCxJsInfo()
                        .GetData(this.Runer.Document, this.Runer.RationSuit,
                            element, fieldname);
                }
            }

            //执行基本功能
            //获取节点的值
            object realvalue = this.GetNodeValueBase(element, fieldname);

            //应用默认值
            defvalue = this.FilterWhenSet(fieldname, defvalue);

            //如果实际值为空
            if (realvalue == null)
            {
                //返回默认值
                realvalue = defvalue;
            }

            // The default is used only when the base value is null, for example when the default
            // branch finds no entry in the element's indexer.
            return realvalue;
        }

        /// <summary>
        /// 设置节点的值(扩展功能)
        /// </summary>
        /// <param name="element">要设置的元素</param>
        /// <param name="fieldname">字段名</param>
        /// <param name="val">字段值</param>
        /// <returns>是否成功</returns>
        public virtual bool SetNodeValueExtand(Element element,
            string fieldname, object val)
        {
            //返回值
            bool ret = false;

            //执行扩展功能
            {
                //类别专有功能
                {
                    // The catalog's SetData gets first try; if it returns true, the base setter
                    // below is skipped.
                    if (element.Catalog != null && element.Catalog.GetCxJsInfo() != null)
                    {
                        ret = element.Catalog.GetCxJsInfo()
                            .SetData(this.Runer.Document, this.Runer.RationSuit,
                            element, fieldname, val);
                    }
                }
            }

            //执行基本功能
            if (ret == false)
            {
                // Used when there is no catalog info or when its SetData returned false.
                ret = this.SetNodeValueBase(element, fieldname, val);
            }

            return ret;
        }

        /// <summary>
        /// 设置节点的值(扩展功能)
        /// </summary>
        /// <param name="e">要设置值的事件参数</param>
        /// <returns>是否成功</returns>
        public virtual bool SetNodeValueExtand(NodeValueChangeExtandEventArgs e)
        {
            // A null element returns false before the lock is taken, so there is nothing to
            // release.
            if (e.Element == null) { return false; }

            // Held during the write so that expansion changes caused by it are not saved as user
            // bookmarks.
            this.LockTreeBuilder();

            bool ret = this.SetNodeValueExtand(e.Element, e.FieldName, e.Value);

            // With ChangeOther false, an element marked ChangedForMe makes DataSetExtension update
            // all elements of the rations suit and marks the runner modified.
            if (e.ChangeOther == false)
            {
                this.UnLockTreeBuilder();

                //修改特定元素的状态
                if (e.Element.ExistStateFlag(ElementChangeState.ChangedForMe))
                {
                    //修改其它
                    DataSetExtension.SetChangedForMe(this.Runer.RationSuit.AllElement, this.Runer.Document);

                    //设置修改标签
                    this.Runer.IsModified = true;
                }
            }

            // The data source is refreshed in both branches, after the write and any change to
            // other elements.
            this._treeList.RefreshDataSource();
            this.UnLockTreeBuilder();

            return ret;
        }

        /// <summary>
        /// 对SetNodeValue后执行的处理
        /// </summary>
        /// <param name="element">操作的元素</param>
        /// <param name="fieldname">操作的字段</param>
        public virtual void DoAfterSeValue(Element element, string fieldname)
        {

        }

        /// <summary>
        /// 加载数据后要执行的操作
        /// </summary>
        public virtual void DoAfterLoadData()
        {

        }

        /// <summary>
        /// 获取工程项目值
        /// </summary>
        /// <param name="catalog"></param>
        /// <returns></returns>
        private object GetCatalogValue(GcCatalog catalog)
        {
            // Reached only for IsForever elements; the value depends on the runner's document and
            // rations suit.
            return catalog.GetCatalogValue(this.Runer.Document, this.Runer.RationSuit);
        }

        /// <summary>
        /// 获取基本的节点的值
        /// </summary>
        /// <param name="element">相应的Element</param>
        /// <param name="fieldname">字段</param>
        /// <returns>节点的值</returns>
        protected object GetNodeValueBase(Element element, string fieldname)
        {
            // An IsGsRow element shows only its formula under PROPERTY_getSheetName; every other
            // field gives null, so GetNodeValueExtand uses the default for it.
            if (element.IsGsRow)
            {
                return fieldname == PropertyOfXmItem.PROPERTY_getSheetName ? element.GsFormula : null;
            }

            switch (fieldname)
            {
                case PropertyOfXmItem.PROPERTY_getXmItemTypeNew: return element.TypeInfo;
                case PropertyOfXmItem.PROPERTY_getIndex: return element.SortIndex;
                // Shows "*" for elements that have children (IsZeroLeaf false); these are the same
                // elements Band goes down into.
                case PropertyOfXmItem.PROPERTY_getIsLeaf: return element.IsZeroLeaf ? "" : "*";
                case PropertyOfXmItem.PROPERTY_getXmItemName: return element.GetXmItem(this.Runer.Document).Desc;
                case PropertyOfXmItem.PROPERTY_getFormula:
                    {
                        if (element.Version == VersionNumber.V2)
                        {
                            // The head value Meta.IFFORMULA chooses between formula text and
                            // ration text; Convert.ToBoolean of a null head value gives false, so
                            // the ration text is shown. V2 elements use the Comp variants.
                            return TextHelper.SetUnit((Convert.ToBoolean(this.Runer.Document.GetHeadValue(Meta.IFFORMULA)) ? element.CompFormula : element.CompRation), false);
                        }
                        else
                        {
                            return TextHelper.SetUnit((Convert.ToBoolean(this.Runer.Document.GetHeadValue(Meta.IFFORMULA)) ? element.Formula : element.Rations), false);
                        }
                    }
                case PropertyOfXmItem.PROPERTY_getSheetName:  // 表达式内容
                    {
                        return element.ShowFormula;
                    }
                case PropertyOfXmItem.PROPERTY_getComid: return element.Comid;
                // Joins the unit id and the unit name with CRLF so the cell shows two lines.
                case PropertyOfXmItem.PROPERTY_getUnitidAndName: return element.GetXmItem(this.Runer.Document).Unitid + "\r\n" + element.GetXmItem(this.Runer.Document).UnitName;
                case PropertyOfXmItem.PROPERTY_getVolume:
                    {
                        string str = "";
                        // Quantity is rounded to Runer.DotQty digits. Only SuperVersion documents
                        // produce text; for every other version "" is returned. EngQty1 is checked
                        // before EngQty2: v 2.5 with EngQty1 "4" gives Round1 of 10.
                        double v = element.Qty.Round(Runer.DotQty);

                        if (Runer.Document.GcInfo.Version == VersionNumber.SuperVersion)
                        {
                            {
                                if (element.EngQty1 != null)
                                {
                                    str = NumberHelper.Round1(Convert.ToDouble(element.EngQty1) * v);
                                }
                                else if (element.EngQty2 != null)
                                {
                                    str = NumberHelper.Round1(Convert.ToDouble(element.EngQty2) * v);
                                }
                                else
                                {
                                    str = v.ToString();
                                }
                            }
                        }

                        return str;
                    }
                case PropertyOfXmItem.PROPERTY_getEngQty1:  // 工程量系数
                    {
                        // With no coefficient, ration elements show "1.0" and all other elements
                        // show "1.000000".
                        return element.EngQty1 == null ?
                          ((element.ElementType == ElementType.Ration) ? "1.0" : "1.000000") : element.EngQty1;
                    }
                case PropertyOfXmItem.PROPERTY_getEngQty2:  // 工程量系数
                    {
                        return element.EngQty2 == null ?
                           ((element.ElementType == ElementType.Ration) ? "1.0" : "1.000000") : element.EngQty2;
                    }
                case PropertyOfXmItem.PROPERTY_getPrice:
                    {
                        // Price never reads the element; the placeholder text depends only on the
                        // element type.
                        return element.ElementType == ElementType.Ration ? "0.00" : "0.0000";
                    }
                case PropertyOfXmItem.PROPERTY_getPriceLocked:
                    {
                        // Gives false for Jsxm-ident or ration elements and null for the rest; the
                        // bool? cast lets both branches share one type.
                        return (element.IsJsxmIdent() || element.IsRation) ? false : (bool?)null;
                    }
                case PropertyOfXmItem.PROPERTY_getMoney:
                    {
                        // Zero-leaf elements show ZeroLeafMoney instead of Money.
                        return element.IsZeroLeaf ? element.ZeroLeafMoney.ToString() : element.Money.ToString();
                    }
                case PropertyOfXmItem.PROPERTY_getIfad:
                    {
                        // Only ration elements get a type description; all others show an empty
                        // string.
                        return element.IsRation ? this.Runer.Document.SystemUseWithin.GetXmItemTypeNewDesc(element.Ad) : string.Empty;
                    }
                case PropertyOfXmItem.PROPERTY_getXmItemTypeNewDesc:
                    {
                        return this.Runer.Document.SystemUseWithin.GetXmItemTypeNewDesc(element.GetXmItem(this.Runer.Document).TypeNew);
                    }
                case PropertyOfXmItem.PROPERTY_getFormulaPaperDesc:
                    {
                        string desc = this.Runer.Document.SystemUseWithin.GetCxFormulaPaperDesc(element.FormulaPaperId);
                        // A missing paper description is shown as "" and not as null.
                        return desc == null ? "" : desc;
                    }
                case PropertyOfXmItem.PROPERTY_getAllAreEos:
                    {
                        // "?" is added only when DivFactor equals PereT and xMe together; either
                        // flag on its own does not match. PROPERTY_getDivFactor below uses the
                        // same test.
                        return this.Runer.Document.SystemUseWithin.GetEOS(element.AllAreEos) + (element.DivFactor == (DivFactorEnum.PereT | DivFactorEnum.xMe) ? "?" : string.Empty);
                    }
                case PropertyOfXmItem.PROPERTY_getSortIndex:
                case PropertyOfXmItem.PROPERTY_getAuxIndex:
                case PropertyOfXmItem.PROPERTY_getGsvisible:
                case PropertyOfXmItem.PROPERTY_getVisible:
                case PropertyOfXmItem.PROPERTY_getRemark:
                case PropertyOfXmItem.PROPERTY_getCompFormula:
                case PropertyOfXmItem.PROPERTY_getCompRation:
                    // These fields are read straight from the element's indexer and skip the
                    // head-dictionary check of the default branch.
                    return element[fieldname];
                case PropertyOfXmItem.PROPERTY_getDivFactor:
                    return element.DivFactor == (DivFactorEnum.PereT | DivFactorEnum.xMe) ? "是" : string.Empty;
                case PropertyOfXmItem.PROPERTY_getCptIfchange:
                default:  // 表达式内容
                    {
                        // A field name found in the head dictionary for the document's GcInfo
                        // returns the document head value, so a name present in both places takes
                        // the head value over the element's.
                        return NotWherearesetHelper.GetHeadDictionary(this.Runer.Document.GcInfo).ContainsKey(fieldname) ? this.Runer.Document.GetHeadValue(fieldname) : element[fieldname];
                    }
            }
        }

        /// <summary>
        /// 基本的设置节点的值
        /// </summary>
        /// <param name="element">要设置的元素</param>
        /// <param name="fieldname">字段名</param>
        /// <param name="val">字段值</param>
        /// <returns>是否成功</returns>
        private bool SetNodeValueBase(Element element,
            string fieldname, object val)
        {
            // Only two fields are handled; every other field returns false and so counts as not
            // set.
            switch (fieldname)
            {
                case PropertyOfXmItem.PROPERTY_getCompFormula:
                    {
                        string formula = Convert.ToString(val);
                        // Convert.ToString turns a null value into "". True is returned only when
                        // the text really changes, so writing the same formula returns false.
                        if (element.CompFormula != formula)
                        {
                            element.CompFormula = formula;
                            return true;
                        }
                    }
                    break;
                case PropertyOfXmItem.PROPERTY_getRemark:
                    {
                        // For each element in GetPreBigElementSet, the root's remark is rebuilt
                        // from the edited element's formula, chosen by the version of the element
                        // given to the selector. This branch still returns false.
                        if (this.Runer.RationSuit != null)
                        {
                            foreach (Element el in this.Runer.RationSuit.GetPreBigElementSet(element))
                            {
                                el.Root.SetRemark(e => e.Version == VersionNumber.V2 ? element.CompFormula : element.Formula);
                            }
                        }
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// 设置前
        /// </summary>
        /// <param name="fieldname"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        protected object FilterWhenSet(string fieldname, object val)
        {
            switch (fieldname)
            {
                case PropertyOfXmItem.PROPERTY_getPrice:
                    {
                        // A null price becomes "0.0000"; any non-null value goes through
                        // unchanged.
                        return val == null ? ((val is double) ? "0.00" : "0.0000") : val;
                    }
                default:  // 表达式内容
                    {
                        return val;
                    }
            }
        }

        /// <summary>
        /// 获取节点值时执行
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        protected void DoGetNodeValue(object sender,
            GetNodeValueEventArgs e)
        {
            // The cell state is passed on together with the default value, and the result is
            // written back into the event's Value.
            e.Value = this.GetNodeValueExtand(e.Element,
                e.FieldName, e.DefaultValue, e.CellState);
        }

        /// <summary>
        /// 当输入了值时执行,主要是命令行中的表达式形式
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        protected void DoSetNodeValue(object sender,
            SetNodeValueEventArgs e)
        {
            // New args keep ChangeOther false, so each edit arriving here goes through the
            // ChangedForMe change to other elements; Column is left unset.
            NodeValueChangeExtandEventArgs e1 = new NodeValueChangeExtandEventArgs();

            e1.FieldName = e.FieldName;

            e1.Element = e.Element;
            e1.Node = e.Node;
            // The value is filtered before the write, so a null price reaches the setters as
            // "0.0000".
            e1.Value = FilterWhenSet(e.FieldName, e.NewValue);

            this.SetNodeValueExtand(e1);
        }

        #endregion
    }

    /// <summary>
    /// 改变Node的值的扩展事件参数
    /// </summary>
    public class NodeValueChangeExtandEventArgs : System.EventArgs
    {
        /// <summary>
        /// 要改变的字段
        /// </summary>
        private string _fieldName;

        /// <summary>
        /// 要改变的元素
        /// </summary>
        private Element _element;

        /// <summary>
        /// 要改变的值
        /// </summary>
        private object _value;

        /// <summary>
        /// 是否改变得更多
        /// </summary>
        private bool _changeOther = false;

        /// <summary>
        /// 获取或设置 字段名
        /// </summary>
        public string FieldName
        {
            get { return this._fieldName; }
            set { this._fieldName = value; }
        }

        /// <summary>
        /// 获取或设置 要设置的元素
        /// </summary>
        public Element Element
        {
            get { return this._element; }
            set { this._element = value; }
        }

        /// <summary>
        /// 值
        /// </summary>
        public object Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        /// <summary>
        /// 值是否允许修改得更多
        /// </summary>
        public bool ChangeOther
        {
            get { return this._changeOther; }
            set { this._changeOther = value; }
        }

        /// <summary>
        /// 要改变的值所在的节点（由树表的设值事件来时有）
        /// </summary>
        public TreeListNode Node { get; set; }

        /// <summary>
        /// 值所在的列
        /// </summary>
        public DevExpress.XtraTreeList.Columns.TreeListColumn Column { get; set; }

        /// <summary>
        /// 同 <see cref="FieldName"/>（列的字段名）
        /// </summary>
        public string ColumnName
        {
            get { return this.FieldName; }
        }

        /// <summary>
        /// 获得已转化为指定类型的值
        /// </summary>
        /// <typeparam name="TValue">指定数据类型</typeparam>
        /// <returns>已转化为指定类型的值</returns>
        public TValue ValueAs<TValue>()
        {
            // A direct cast, so unboxing needs the exact type: a boxed int read as long throws
            // InvalidCastException, and null read as a non-nullable value type throws
            // NullReferenceException.
            return (TValue)this.Value;
        }

        /// <summary>
        /// 配置项目计算信息
        /// 如果成功返回true
        /// </summary>
        public bool ConfigJssAndBl()
        {
            // Copies a fixed set of keys from the element's HostFromArr into a new RootCxJsInfo
            // and passes it to JsItemServices; Element must be set.
            var ndata = new RootCxJsInfo();

            // Only IDENT is converted to Int64; all the other keys are assigned as they are.
            ndata.IDENT = Convert.ToInt64(this.Element.HostFromArr["IDENT"]);
            ndata.GCXMNAME = this.Element.HostFromArr["GCXMNAME"];
            ndata.XMNAME = this.Element.HostFromArr["XMNAME"];
            ndata.TUZHUANGH = this.Element.HostFromArr["TUZHUANGH"];
            ndata.JIAOJIJUN = this.Element.HostFromArr["JIAOJIJUN"];
            ndata.NDAYEAR = this.Element.HostFromArr["NDAYEAR"];
            ndata.NDAYUE = this.Element.HostFromArr["NDAYUE"];
            ndata.NDAYI = this.Element.HostFromArr["NDAYI"];
            ndata.NWZLX = this.Element.HostFromArr["NWZLX"];
            ndata.JINCHENGXZ = this.Element.HostFromArr["JINCHENGXZ"];
            ndata.CZHUANTAIX = this.Element.HostFromArr["CZHUANTAIX"];
            ndata.PINDIANSH = this.Element.HostFromArr["PINDIANSH"];
            ndata.PINDIANJH = this.Element.HostFromArr["PINDIANJH"];
            ndata.HTQDRQ = this.Element.HostFromArr["HTQDRQ"];
            ndata.XIANDAIHS = this.Element.HostFromArr["XIANDAIHS"];
            ndata.FENBUFXBZ = this.Element.HostFromArr["FENBUFXBZ"];
            ndata.XMPSJYF = this.Element.HostFromArr["XMPSJYF"];

            // The result is whatever JsItemServices.ConfigJssAndBl returns.
            return RaldaZa.QD2013.Quote.JsItemServices.ConfigJssAndBl(ndata);
        }

    }

    /// <summary>
    /// 网格视图帮助类
    /// </summary>
    public abstract class GridViewBandHelper
    {
        #region 私有属性

        /// <summary>
        /// 要操作的数据网格
        /// </summary>
        private System.Windows.Forms.DataGridView _gridView = null;

        #endregion

        #region 公共方法

        /// <summary>
        /// 被派生类实现，用于获得IRuner实例
        /// </summary>
        /// <returns>IRuner实例</returns>
        protected abstract IRuner GetRuner();

        /// <summary>
        /// 重绘操作的数据网格
        /// </summary>
        public void RepaintView()
        {
        }

        /// <summary>
        /// 获取操作的数据网格
        /// </summary>
        public System.Windows.Forms.DataGridView GridView
        {
            // Null until Band has run once.
            get { return this._gridView; }
        }

        /// <summary>
        /// 获取运行窗口
        /// </summary>
        public IRuner Runer
        {
            get { return this.GetRuner(); }
        }

        /// <summary>
        /// 执行一个动作
        /// </summary>
        /// <param name="action">要执行的动作</param>
        public void PerformAction(DocumentWorkspaceAction action)
        {
            // Always passes false as the refresh flag, unlike the tree helper, which passes its
            // RefreshData.
            DataSetExtension.PerformAction(this.Runer, action, false);
        }

        /// <summary>
        /// 使用列表绑定gridview
        /// </summary>
        /// <typeparam name="TElement">元素类型</typeparam>
        /// <param name="gridView">要绑定的数据网格</param>
        /// <param name="elementList">数据源</param>
        /// <param name="lastIdent">上一次标识</param>
        /// <param name="filterFunc">过滤函数</param>
        public void Band<TElement>(System.Windows.Forms.DataGridView gridView,
            System.Collections.Generic.IList<TElement> elementList,
            long lastIdent = 0L, Func<TElement, bool> filterFunc = null)
        {
            //设置当前绑定的数据网格
            this._gridView = gridView;

            //说明:lastIdent最后要定位的行Ident
            //     filterFunc显示的过滤条件

            //先返回元素中是返回true的元素
            //再生成行
            var q1 = elementList.WhereIf1(filterFunc != null, filterFunc)
                .Select(n => new
                {
                    n,
                    Row = gridView.Rows[gridView.Rows.Add(((IElement)n).CompFormula, Convert.ToString(((IElement)n).Ident))]//生成行
                })
                .ToList();

            // Each filtered element has already been added as a row holding CompFormula and its
            // Ident as text; the casts need TElement to implement IElement. Here the row with the
            // matching ident is looked up.
            var rtn = q1.FirstOrDefault(n => ((IElement)n.n).Ident == lastIdent);

            //行#lastIdent存在
            if (rtn != null)
            {
                //定位到指定行
                {
                    //可用的列
                    var availTreeList = this._gridView.Columns.OfType<System.Windows.Forms.DataGridViewColumn>()
                        .FirstOrDefault(n2 => (n2.Visible && n2.Frozen == false));

                    // Scrolls that row's first cell into the first displayed position, but only
                    // when a visible, non-frozen column exists; neither the current cell nor the
                    // selection is changed.
                    if (availTreeList != null)
                    {
                        //在此处显示
                        this._gridView.FirstDisplayedCell = rtn.Row.Cells[0];
                    }
                }
            }
        }

        #endregion
    }
}
