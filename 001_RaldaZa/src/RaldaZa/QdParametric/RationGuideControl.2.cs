/*
 * Turns the current bill item's components into one WorkContentItemModel each and shows their
 * names in a DevExpress tree list. Only components whose DataSource is 系统, 其他城市 or 四川定额 are shown,
 * and __items keeps the same order as that filtered list, so position i in one matches position i
 * in the other; both UpdateData overloads depend on this. RefreshView must have run with Manager
 * set before the other methods read _components. Focus changes and GoNext raise
 * SelectedRationChanged; edits and double-clicks raise RationUsed.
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
        /// Holds every component of the current bill item, including those filtered out of the
        /// view. UpdateData(QdComponent) swaps single entries in it.
        /// </summary>
        private IEnumerable<QdComponent> _components;

        public List<WorkContentItemModel> Items { get { return this.__items; } }
        /// <summary>
        /// The reference never changes. The list is cleared and refilled in place, so holders of
        /// Items see each rebuild.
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
            // Only level-1 nodes map to items. The node's Name is compared with each
            // SrcRation.DisplayCode, and when none matches the event still fires, with a null
            // item.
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
            // Returns null for a null node or any level other than 1, and the RationUsed handler
            // in QdParamControl then does nothing.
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
                    // A level-1 node without a parent node takes the last root node as its parent.
                    int iNodCnt = node.TreeList.Nodes.Count;
                    parent = node.TreeList.Nodes[iNodCnt - 1];
                }
                if (parent != null)
                {
                    var durchmesser = parent["Id"].ToString();
                    QdComponent component;
                    // With an empty parent Id, any component with the node's Id matches. Otherwise
                    // the component must also carry one of the two Scale values. The first match
                    // wins, and null comes back when none fits.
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
            // Returns null without a manager or current pair. Otherwise it builds a new list of
            // the shown components whose Tzjbr_Code equals the source bill item's.
            if (this.Manager != null && this.Manager.CurrentQdPair != null)
            {
                var term = this.Manager.CurrentQdPair.SourceQd.Tzjbr_Code;
                var qComponents = this._components.Where(x => x.Tzjbr_Code == term && (x.DataSource == "系统" || x.DataSource == "其他城市" || x.DataSource == "四川定额")).ToList();
                return qComponents;
            }
            return null;
        }

        /// <summary> 
        /// 刷新子目推荐面板。
        /// </summary>
        public void RefreshView(bool restore)
        {
            // Rebuilds all items; the restore flag is not read here.
            // The components are the current bill item's, as the manager analysed them.
            if (this.Manager != null && this.Manager.CurrentQdPair != null)
                this._components = this.Manager.CurrentQdPair.Components;
            // With no current pair, _components keeps its previous value and the items are rebuilt
            // from that.
            this.__items.Clear();
            var components = this._components.Where(x => x.DataSource == "系统" || x.DataSource == "其他城市" || x.DataSource == "四川定额").ToList();

            // Each item's Name is the component's DisplayCode. Tree lookups, however, match on
            // SrcRation.DisplayCode, the code of the component's Ration.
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
            // The tree is bound to a projection that holds only Name, built from the refilled
            // list.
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
            // Focus moves to the first child of the next visible node, not to that node itself. If
            // there is no focus, no next node, or a next node without children, nothing changes
            // and no event is raised.
            if ((this.treeList1.FocusedNode != null && this.treeList1.FocusedNode.NextVisibleNode != null))
            {
                var node = this.treeList1.FocusedNode.NextVisibleNode.FirstNode;
                if ((node != null))
                {
                    this.treeList1.SetFocusedNode(node);
                    // The item is found by name as in the focus handler, and the event carries
                    // null when none matches.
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

            // Example: if the shown components have Ids 4, 7 and 9, an update for Id 7 gives index
            // 1, so __items[1] is rebuilt from the new component. An Id that is not held, or is
            // held but filtered out, gives -1 and is skipped after any swap in _components.
            foreach (var v in components)
            {
                // The position comes from the shown components, which match the items list, before
                // the stored entry is replaced by the updated one.
                var exist = this._components.FirstOrDefault(o => o.Id == v.Id);
                var index = this._components.Where(x => x.DataSource == "系统" || x.DataSource == "其他城市" || x.DataSource == "四川定额").ToList().IndexOf(exist);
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
            // data must not be null. QdParamControl.UpdateData returns early on null before
            // calling this.
            foreach (var v in data)
            {
                // Components are matched by the item's SrcRation.Id. The given item object itself
                // replaces the entry at that position, and _components is left unchanged.
                var exist = this._components.FirstOrDefault(o => o.Id == v.SrcRation.Id);
                var index = this._components.Where(x => x.DataSource == "系统" || x.DataSource == "其他城市" || x.DataSource == "四川定额").ToList().IndexOf(exist);
                if (index < 0)
                    continue;

                this.__items.RemoveAt(index);
                this.__items.Insert(index, v);
            }

            // Clearing the data source first makes the tree drop its old nodes before the rebuilt
            // projection is bound.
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
