/*
 * Adjusts how the fee tree of the fee settings view reads and writes cells. For bill items the
 * name columns show MC. Renaming a fee other than the two fixed ones empties every array of its
 * rate list. An edit of the Yj column on a fee of class "0" whose parent is not "所有项目" is written
 * into its rate list and recalculated, and the base handler is bypassed.
 */
using RaldaZa.UIControl;
using RaldaZa.QD2013.FeeConfig;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils.Menu;
using RaldaZa.QD2013;
using System.Windows.Forms;
using DevExpress.Utils;

namespace RaldaZa.QD2013.取费设置.Actions
{
    public class FeeConfigBandHelper : ElementListBandHelper<FeeConfigForm>
    {
        /// <summary>
        /// 操作取费设置视图的一个费用树
        /// </summary>
        public FeeConfigBandHelper(cxTreeList treeList)
            : base(treeList)
        {
        }

        public override object GetNodeValueExtand(Element element, string fieldname, object defvalue, TreeCellState cellstate)
        {
            XmItem item = element as XmItem;
            if (item != null)
            {
                // "费用名称" and "xm_mc" both mean the name; other fields, and elements that are not
                // XmItem, get defvalue.
                if (fieldname == "费用名称" || fieldname == "xm_mc")
                {
                    return item.MC;
                }
            }
            return defvalue;
        }

        public override void DoAfterSeValue(Element element, string fieldname)
        {
            FyItem item = element as FyItem;
            if (item != null)
            {
                if (fieldname == ("费用名称") || fieldname == "xm_mc")
                {
                    // The two named fees keep their rate data, and any other renamed fee loses
                    // every array's data.
                    if (item.Name != "分部分项量价计费" && item.Name != "安全生产、文明施工费")
                    { 
                        item.FlList.AllArrays.ForEach(p => {  p.DataList.Clear(); });
                    }
                }
            }
        }

        public override bool SetNodeValueExtand(NodeValueChangeExtandEventArgs e)
        {
            FyItem item = e.Node.GetDisplayElement() as FyItem;
            if (item != null)
            {
                if (e.ColumnName == "Yj" && item.bFl == "0" && item.Parent.Name != "所有项目")

                {
                    // The first item of the first array gets the value. When that item is the
                    // general-tax labour total, the first item of the fifth array (index 4) is
                    // recalculated instead.
                    FlItem flItem = item.FlList.AllArrays[0].DataList[0] as FlItem;
                    flItem.Je = e.Value;
                    if (flItem.Name == "(一般计税法)人工费合计")
                    {
                        flItem = item.FlList.AllArrays[4].DataList[0] as FlItem;
                    }
                    item.FlList.WJe = e.Value;
                    item.FlList.RJe = e.Value;
                    item.FlList.call_calculation(flItem);
                    // Returns false without calling the base handler.
                    return false;
                }
            }
            return base.SetNodeValueExtand(e);
        }
    }
}
