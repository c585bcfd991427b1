using RaldaZa.QD2013.Model;
using RaldaZa.QD2013;
using RaldaZa.QD2013.WorkFeatures.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工作特征.Actions
{
    /// <summary>
    /// Band helper for the work feature form. It shows or hides the 单位 and 汇率 rows, passes
    /// alternative-item edits on to KJXM, and locks CSZ cells.
    /// </summary>
    public class WorkFeaturesBandHelper : ElementListBandHelper<WorkFeaturesFrm>
    {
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
            base.DoAfterSeValue(element,fieldname);
            switch (fieldname)
            {
                // Each guard below returns quietly. Rows change only when the focused element's
                // property has a 显示汇率 extension whose parameter is a ShowHlCondition.
                case "XMTZMC":
                    if(TreeList.FocusedNode==null)
                    {
                        return;
                    }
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
                    // Both lookups search only the focused node's siblings by the XMTZMC column,
                    // and either may find nothing.
                    TreeListNode dwNt = TreeList.FocusedNode.ParentNode.Nodes.FindNodeByFieldValue(TreeList.GetBandedTreeListNodeColumn("XMTZMC").FieldName, "单位");
                    TreeListNode hlNt = TreeList.FocusedNode.ParentNode.Nodes.FindNodeByFieldValue(TreeList.GetBandedTreeListNodeColumn("XMTZMC").FieldName,"汇率");
                    // The last argument is true when the focused node's XMTZMC value equals 币种.
                    shl.ShowStateChange(dwNt, hlNt, RaldaZa.UIControl.ModifiedSetting.GetPropertyValue(context.XmItem, context.XmTzItem, TreeList.FocusedNode, "XMTZMC") ==XmTzItemType.币种.ToString());
                    break;

            }

        }
        /// <summary>
        /// 设置节点值拓展
        /// </summary>
        public override  bool SetNodeValueExtand(NodeValueChangeExtandEventArgs e)
        {
            switch (e.Tlc.EditingColumn.FieldName)
            {
                // The edited value is written to KJXM of the first item three levels up whose BXDM
                // equals the element's ID and whose KJXM is bxx. The loop stops after that one
                // item.
                case "BXMC":
                    //修改工料文件中备选项内容
                    Element element = e.Tl.GetDataRecordByNode(e.Tln) as Element;
                    if (element != null)
                    {
                        foreach (GlrcbzjList item in element.Parent.Parent.Parent.Children)
                        {
                            if (element.GetFieldValue("ID") == item.GetFieldValue(GlrcbzjList.FieldName.BXDM) && item.GetFieldValue(GlrcbzjList.FieldName.KJXM) == GlrcbzjList.KJXMCategory.bxx)
                            {
                                e.Tl.BeginUpdate();
                                item.SetField(GlrcbzjList.FieldName.KJXM, e.Tlc.EditValue);
                                e.Tl.EndUpdate();
                                break;
                            }
                        }
                    }
                    break;
            }
            // The base handler runs after the KJXM update.
            return base.SetNodeValueExtand(e);
        }

        public override void DoAfterLoadData()
        {
            base.DoAfterLoadData();
            bpqx = UserPopedom.WGCZ_WGKZ_NeedSave;
            TreeList.OnQueryCellOptionsValue += tlProperties_OnQueryCellOptionsValue;
        }
        /// <summary>
        /// Marks CSZ read-only, and shows it as such, when CSZT is "0". Other columns are left as
        /// they are.
        /// </summary>
        void tlProperties_OnQueryCellOptionsValue(object sender, RaldaZa.UIControl.QueryCellOptionsValueEventArgs e)
        {
            //设置只读高亮显示
            Element element = e.TreeList.GetDataRecordByNode(e.Node) as Element;
            if (element == null) return;
            if (e.Column.FieldName == "CSZ")
            {
                if (element.GetFieldValue("CSZT") == "0")//设置值为否
                {
                    e.ReadOnly = true;
                    e.DisplayReadOnly = true;
                }
            }
        }

    }
}
