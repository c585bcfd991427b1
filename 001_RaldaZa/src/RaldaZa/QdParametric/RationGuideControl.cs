/*
 * Turns the held components into one WorkContentItemModel each and shows their names in a
 * DevExpress tree list. __items keeps the same order as _components, so position i in one matches
 * position i in the other; both UpdateData overloads rely on this. RefreshView rebuilds from
 * whatever _components holds without reading the manager's pair, yet it calls Manager for
 * recommendations, so Manager must be set first. Focus changes and GoNext raise
 * SelectedRationChanged with the matching item; edits and double-clicks raise RationUsed with the
 * node's component or null.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QdParametric
{
    internal partial class RationGuideControl : UserControl
    {
        public RationGuideControl()
        {
            InitializeComponent();
        }

        #region 属性、字段、构造函数

        /// <summary>
        /// 当选择的定额发生改变时触发
        /// </summary>
        public event SelectedRationChangedEventHandler SelectedRationChanged;
        /// <summary>
        /// 当单击节点且实际使用时触发
        /// </summary>
        public event RationUsedEventHandler RationUsed;

        public QdParamManager Manager { get; set; }

        /// <summary>
        /// Each held component appears in __items at the same index. UpdateData(QdComponent) swaps
        /// single entries in it.
        /// </summary>
        private IEnumerable<QdComponent> _components;

        public List<WorkContentItemModel> Items { get { return this.__items; } }
        /// <summary>
        /// The list object never changes. It is cleared and refilled in place, so holders of Items
        /// see each rebuild.
        /// </summary>
        private readonly List<WorkContentItemModel> __items = new List<WorkContentItemModel>();

        #endregion
        #region 事件

        private void treeList1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            this.OnRationUsed(GetQdComponent(e.Node));
        }

        private void treeList1_DoubleClick(object sender, EventArgs e)
        {
            this.OnRationUsed(GetQdComponent(this.treeList1.FocusedNode));
        }

        private void treeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Only level-1 nodes map to items, found by comparing the node's Name with
            // SrcRation.DisplayCode. The event fires with null when nothing matches.
            if (e.Node != null && e.Node.Level == 1)
            {
                var item = this.__items.FirstOrDefault(x => x.SrcRation.DisplayCode == e.Node["Name"].ToString());
                this.OnSelectedRationChanged(item);
            }
        }

        #endregion

        #region 辅助方法

        /// <summary>
        /// 获取节点关联数据体
        /// </summary>
        private QdComponent GetQdComponent(TreeListNode node)
        {
            // Any node other than a level-1 one yields null, which the RationUsed handler in
            // QdParamControl ignores.
            if (node != null && node.Level == 1)
            {
                var index = (int)node["Id"];
                TreeListNode parent;
                if (node.ParentNode != null)
                {
                    parent = node.ParentNode;
                }
                else
                {
                    // A level-1 node with no parent node uses the last root node as its parent.
                    int iNodCnt = node.TreeList.Nodes.Count;
                    parent = node.TreeList.Nodes[iNodCnt - 1];
                }
                if (parent != null)
                {
                    var durchmesser = parent["Id"].ToString();
                    QdComponent component;
                    // With an empty parent Id only the node's Id must match. Otherwise Scale must
                    // also be one of the two listed values. The first hit is returned, or null.
                    if (string.IsNullOrEmpty(durchmesser))
                        component = this._components.FirstOrDefault(x => x.Id == index);
                    else
                        component = this._components.FirstOrDefault(x => x.Id == index && (x.Scale == "小于等于50mm" || x.Scale == "直径150mm以内"));
                    return component;
                }
            }
            return null;
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 获取推荐的数据体集合。
        /// </summary>
        public IEnumerable<QdComponent> GetQdComponents()
        {
            // Null without a manager or current pair. Otherwise it builds a new list of the held
            // components whose Tzjbr_Code equals the source bill item's.
            if (this.Manager != null && this.Manager.CurrentQdPair != null)
            {
                var term = this.Manager.CurrentQdPair.SourceQd.Tzjbr_Code;
                var qComponents = this._components.Where(x => x.Tzjbr_Code == term).ToList();
                return qComponents;
            }
            return null;
        }

        /// <summary> 
        /// 刷新子目推荐面板。
        /// </summary>
        public void RefreshView(bool restore)
        {
            // Items are rebuilt from the held components in order, and the restore flag is not
            // read.
            this.__items.Clear();
            var components = this._components.ToList();

            foreach (var v in components)
            {
                var ob = new WorkContentItemModel
                {
                    Name = v.DisplayCode,
                    RecommendItems = this.Manager.GetRecommendItems(v),
                    SrcRation = v.Ration
                };

                this.__items.Add(ob);
            }
            // The tree is bound to a projection holding only Name, taken from each component's
            // DisplayCode.
            this.treeList1.DataSource = this.__items.Select(m => new
            {
                m.Name
            });
            this.treeList1.ExpandToLevel(0);
        }

        /// <summary> 
        /// 触发选中定额发生改变事件。
        /// </summary>
        private void OnSelectedRationChanged(WorkContentItemModel wc)
        {
            if (this.SelectedRationChanged != null)
                this.SelectedRationChanged(new SelectedRationChangedEventArgs(wc));
        }

        /// <summary> 
        /// 触发使用定额事件。
        /// </summary>
        private void OnRationUsed(QdComponent component)
        {
            if (this.RationUsed != null)
                this.RationUsed(new RationUsedEventArgs(component));
        }


        /// <summary> 
        /// 定位到下一条数据。
        /// </summary>
        public void GoNext()
        {
            // Focus jumps to the first child of the next visible node. If there is no focus, no
            // next node, or a next node without children, nothing moves and no event is raised.
            if ((this.treeList1.FocusedNode != null && this.treeList1.FocusedNode.NextVisibleNode != null))
            {
                var node = this.treeList1.FocusedNode.NextVisibleNode.FirstNode;
                if ((node != null))
                {
                    this.treeList1.SetFocusedNode(node);
                    // Looked up by name as in the focus handler. The event carries null when no
                    // item matches.
                    var item = this.__items.FirstOrDefault(x => x.SrcRation.DisplayCode == this.treeList1.FocusedNode["Name"].ToString());
                    this.OnSelectedRationChanged(item);
                }
            }
        }

        /// <summary> 
        /// 根据清单节点重新刷新推荐库，主要用于批量操作后刷新视图。
        /// </summary>
        public void UpdateData(IEnumerable<QdComponent> components)
        {
            if (components == null)
            {
                this.RefreshView(false);
                return;
            }

            // Example: with held Ids 4, 7 and 9, an update for Id 7 finds index 1 and rebuilds
            // __items[1] from it. An Id that is not held gives -1 and is skipped.
            foreach (var v in components)
            {
                // The position is taken before the stored entry is replaced by the updated one.
                var exist = this._components.FirstOrDefault(o => o.Id == v.Id);
                var index = this._components.ToList().IndexOf(exist);
                if (exist != null)
                    this._components = this._components.Select(o => o.Id == v.Id ? v : o).ToList();
                if (index < 0)
                    continue;

                var ob = new WorkContentItemModel
                {
                    Name = v.DisplayCode,
                    RecommendItems = this.Manager.GetRecommendItems(v),
                    SrcRation = v.Ration
                };

                this.__items.RemoveAt(index);
                this.__items.Insert(index, ob);
            }

            this.treeList1.DataSource = this.__items.Select(m => new
            {
                m.Name,
            });
            this.treeList1.ExpandToLevel(0);
        }
        /// <summary>
        /// 当批量换算完成时刷新当前定额的换算表
        /// </summary>
        /// <param name="data">待换算项</param>
        public void UpdateData(IEnumerable<WorkContentItemModel> data)
        {
            // data must not be null. QdParamControl.UpdateData returns early on null.
            foreach (var v in data)
            {
                // Matching uses the item's SrcRation.Id. The passed item itself takes the entry's
                // place, and _components stays as it was.
                var exist = this._components.FirstOrDefault(o => o.Id == v.SrcRation.Id);
                var index = this._components.ToList().IndexOf(exist);
                if (index < 0)
                    continue;

                this.__items.RemoveAt(index);
                this.__items.Insert(index, v);
            }

            // Setting the data source to null first makes the tree discard its old nodes before
            // rebinding.
            this.treeList1.DataSource = null;
            this.treeList1.DataSource = this.__items.Select(m => new
            {
                m.Name
            });
            this.treeList1.ExpandToLevel(0);
        }

        #endregion
    }
}
