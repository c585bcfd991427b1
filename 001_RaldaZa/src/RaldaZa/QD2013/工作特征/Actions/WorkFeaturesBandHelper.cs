/*
 * Band helper for the 工作特征 feature tree that adds three hooks to ElementListBandHelper. After an
 * XMTZMC value is set, it updates the 单位 and 汇率 rows through a 显示汇率 extension. A BXMC change
 * writes KJXM on the matching GlrcbzjList entry. After data loads, CSZ cells become read-only when
 * CSZT is "0". With the parameterless constructor, the tree, controller and view are supplied
 * afterwards through the setters, which is how AddAction uses it. AddNodeHandle sets a feature's
 * tips from its type.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013;
using RaldaZa.QD2013.WorkFeatures.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工作特征.Actions
{
    public class WorkFeaturesBandHelper : ElementListBandHelper<WorkFeaturesFrm>
    {
        /// <summary>
        /// Leaves the tree and view to be supplied later by SetTreelist and SetDocumentWorkSpace.
        /// </summary>
        public WorkFeaturesBandHelper()
        {
        }

        /// <summary>
        /// 操作工作特征视图的特征树
        /// </summary>
        public WorkFeaturesBandHelper(cxTreeList treeList, WorkFeaturesFrm view)
            : base(treeList, view)
        {
        }

        public override void DoAfterSeValue(Element element, string fieldname)
        {
            // The base handling runs first; the extra work applies to XMTZMC only.
            base.DoAfterSeValue(element,fieldname);
            switch (fieldname)
            {
                case "XMTZMC":
                    if(TreeList.FocusedNode==null)
                    {
                        return;
                    }
                    // The context comes from the focused row's tag, not from the element argument.
                    PropertyExtensionContext context = new PropertyExtensionContext(TreeList.FocusedNode.Tag as Element);
                    if (context == null)
                    {
                        return;
                    }
                    if (context.Property == null)
                    {
                        return;
                    }
                    if (context.Property.Extension == null)
                    {
                        return;
                    }
                    // Needs an extension named 显示汇率 whose parameter is a ShowHlCondition. Any
                    // missing link returns without a change.
                    PropertyExtension xshj = context.Property.Extension.Find(m => m.Name == "显示汇率");
                    if (xshj == null)
                    {
                        return;
                    }
                    ShowHlCondition shl = xshj.Parameter as ShowHlCondition;
                    if (shl == null)
                    {
                        return;
                    }
                    // The 单位 and 汇率 rows are looked up among the focused row's siblings by the
                    // text in the XMTZMC column.
                    TreeListNode dwNt = TreeList.FocusedNode.ParentNode.Nodes.FindNodeByFieldValue(TreeList.GetBandedTreeListNodeColumn("XMTZMC").FieldName, "单位");
                    TreeListNode hlNt = TreeList.FocusedNode.ParentNode.Nodes.FindNodeByFieldValue(TreeList.GetBandedTreeListNodeColumn("XMTZMC").FieldName,"汇率");
                    // The flag passed is whether the focused row's XMTZMC value equals the name
                    // 币种.
                    shl.ShowStateChange(dwNt, hlNt, RaldaZa.UIControl.ModifiedSetting.GetPropertyValue(context.XmItem, context.XmTzItem, TreeList.FocusedNode, "XMTZMC") ==XmTzItemType.币种.ToString());
                    break;

            }

        }
        /// <summary>
        /// 设置节点值拓展
        /// </summary>
        public override  bool SetNodeValueExtand(NodeValueChangeExtandEventArgs e)
        {
            switch (e.FieldName)
            {
                case "BXMC":
                    //修改工料文件中备选项内容
                    Element element = e.Element;
                    if (element != null)
                    {
                        // The entries searched are the children of the element's
                        // great-grandparent, each read as a GlrcbzjList.
                        foreach (GlrcbzjList item in ((IElementOwner)element.Parent.Parent.Parent).Children)
                        {
                            // Only the first entry whose BXDM equals the element's ID and whose
                            // KJXM is the bxx category gets updated. The loop then stops.
                            if (element.GetFieldValue("ID") == item.GetFieldValue(GlrcbzjList.FieldName.BXDM) && item.GetFieldValue(GlrcbzjList.FieldName.KJXM) == GlrcbzjList.KJXMCategory.bxx)
                            {
                                TreeList.BeginUpdate();
                                // The KJXM write is wrapped in the tree's BeginUpdate and
                                // EndUpdate.
                                item.SetField(GlrcbzjList.FieldName.KJXM, e.Value);
                                TreeList.EndUpdate();
                                break;
                            }
                        }
                    }
                    break;
            }
            // The base result is returned for every field, including BXMC.
            return base.SetNodeValueExtand(e);
        }

        /// <summary>
        /// 是否有保存外观设置的权限
        /// </summary>
        private bool bpqx;

        public override void DoAfterLoadData()
        {
            base.DoAfterLoadData();
            // The save-permission flag is read after the base load.
            bpqx = UserPopedom.WGCZ_WGKZ_NeedSave;
            // From here on, every cell options query passes through the read-only check below.
            TreeList.OnQueryCellOptionsValue += tlProperties_OnQueryCellOptionsValue;
        }
        void tlProperties_OnQueryCellOptionsValue(object sender, RaldaZa.UIControl.QueryCellOptionsValueEventArgs e)
        {
            //设置只读高亮显示
            Element element = e.TreeList.GetDataRecordByNode(e.Node) as Element;
            if (element == null) return;
            // Only the CSZ column is affected. When the row's CSZT is "0", the cell is both
            // read-only and shown as read-only; any other value leaves the cell unchanged.
            if (e.Column.FieldName == "CSZ")
            {
                if (element.GetFieldValue("CSZT") == "0")//设置值为否
                {
                    e.ReadOnly = true;
                    e.DisplayReadOnly = true;
                }
            }
        }

        private cxTreeList _setTreeList;
        private IDocumentWorkspace _controller;

        /// <summary>
        /// 操作的特征树（SetTreelist 设定的优先）
        /// </summary>
        public override cxTreeList OperatingTreeList
        {
            // A tree set through SetTreelist takes precedence; otherwise the base's tree is used.
            get { return this._setTreeList ?? base.OperatingTreeList; }
        }

        /// <summary>
        /// 设定操作的特征树
        /// </summary>
        public void SetTreelist(cxTreeList treeList)
        {
            this._setTreeList = treeList;
        }

        /// <summary>
        /// 设定操作所在的工程工作区
        /// </summary>
        public void SetController(IDocumentWorkspace controller)
        {
            this._controller = controller;
        }

        /// <summary>
        /// 设定所在的工作特征视图
        /// </summary>
        public void SetDocumentWorkSpace(WorkFeaturesFrm view)
        {
            // The view passed in becomes View, which the base class uses.
            this.View = view;
        }

        /// <summary>
        /// 特征增加后的处理：按特征的类型给出它的规则提示
        /// </summary>
        public void AddNodeHandle(string type, XmTzItem item)
        {
            // A null item is ignored.
            if (item != null)
                item.Tips = StaticMethod.GetXmTzTypeTips(type);
        }
    }
}
