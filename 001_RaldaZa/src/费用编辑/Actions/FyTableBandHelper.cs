/*
 * Binds fee rows to the form's DevExpress tree. Edits of fee elements are replayed through the
 * editors of the view template for that element type. Letter-coded root rows get child objects
 * attached and some cells blanked. Cell reads go through GetNodeValueBase, which swaps Yj1 and Yj2
 * for rows holding material or equipment fees and turns two flags into 1 or 0.
 */
using RaldaZa.UIControl;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;

namespace 费用编辑.Actions
{
    public class FyTableBandHelper : ElementListBandHelper<BaseFeeFormExpansion>
    {
        public override void DoAfterSeValue(Element element, string fieldname)
        {
        }
        public override bool SetNodeValueExtand(Element element, string fieldname, object val)
        {
          
            var gcCatalog = element as GcCatalog;
            if (gcCatalog != null && gcCatalog.IsGclb)
                return false;//项目节点的子费用项不能在这修改

            if (element is IFeeBase)
            {
                // The template is set Virtual, and its Edit call fills ctls with editors for the
                // field. An EditorElementFramework built on ctls is then given val.
                FyItem feeElement = base.WorkspaceContent.GetViewTemplate(element.GetType());
                feeElement.ElementState = ElementState.Virtual;
                IList ctls = new ArrayList();
                feeElement.Edit(element, fieldname, ctls);
                var framework = new EditorElementFramework(ctls);
                framework.InitElementValue(val);
                // ElementState is tested with HasFlag, so an element carrying the New flag keeps
                // its state.
                if (!element.ElementState.HasFlag(ElementState.New)) // 设置为Modify状态
                    element.ElementState = ElementState.Modified;
                return true;
            }

            return base.SetNodeValueExtand(element, fieldname, val);
        }
        public override bool SetNodeValueExtand(NodeValueChangeExtandEventArgs e)
        {
            //在重置基本费用时，可以对各子节点的值进行特殊处理

            Element element = e.NodeValueChangeArgs.Node as Element;
            string val = e.NodeValueChangeArgs.Val.ToString();


            // A null name does not equal the empty string, so only an explicitly empty name takes
            // this path; the method returns false in every case.
            if ((GetNodeValueBase(element, FyTable.Fylb_各项费用名称) as string) == "")
            {
                SetPropertyValueExtand(e, val);              
            }
            
            return false;
        }
        protected void SetPropertyValueExtand(NodeValueChangeExtandEventArgs e, string val)
        {
            FyItem zjhzfyItem = e.NodeValueChangeArgs.Node as FyItem;
            var ctl = e.FyitemVisualDic[FyItem.Propertyname_In_je];

            // The value reaches In_je only when FilterFys keeps this item, and the cost refresh
            // follows that set.
            if(!UiBaseFace.FilterFys(new FyItem[]{zjhzfyItem}).Any())
                return;
            ctl.SetNodeValue(e.NodeValueChangeArgs, val);
            UiBaseFace.CostChangedRefresh();
        }

        public override cxTreeList OperatingTreeList
        {
            get { return _UiFace.DxTree; }
        }
        public override void SetEditState(bool readOnly)
        {
            _UiFace.DxTree.OptionsBehavior.Editable = !readOnly;
        }

        public void BandChildNodes(cxTreeList treeList, TreeListNode parentNode, IList elementList, Func<Element, bool> filterFunc = null)
        {
            treeList.DataSource = elementList;
            foreach (cxTreeListNode node in treeList.Nodes)
            {
                if (node["Code"] as string == "E" || node["Code"] as string == "F")
                {
                    IList list = new ArrayList();
                    // An E root takes the child object fetched under F, and an F root takes the
                    // one under D. A result that is not an IList is ignored.
                    object o = treeList.GetChildObject(node, node["Code"] as string=="E"?"F":"D");
                    if (o is IList)
                    {
                        list = o as IList;
                        foreach (Element ele in list)
                        {
                            node.Addd(ele);
                        }
                    }
                }
            }
        }

        protected void DoGetNodeValue1(object sender, GetNodeValueEventArgs e)
        {
            Element element = (Element)e.Node;
            string fieldname = e.Column.FieldName; object val =  GetNodeValueBase(element, fieldname);
            e.Val = val;
            int columnIndex = e.Column.AbsoluteIndex;
            var node = e.Node;           

            if (node["Code"] as string == "E" || node["Code"] as string == "F"||node["Code"] as string == "G"||node["Code"] as string == "H"||node["Code"] as string=="J"||
                node["Code"] as string == "T" || node["Code"] as string == "U" || node["Code"] as string == "V")
            {
                // For rows coded E, F, G, H, J, T, U or V, the columns at absolute index 1 and 6
                // show empty and index 7 shows the code.
                if (columnIndex == 1 || columnIndex == 6)
                    e.Val = "";
                else if (columnIndex == 7)
                    e.Val = node["Code"] as string;
              
            }            
        }
        private object GetNodeValueBase(Element element, string fieldname)
        {           
            // If any child's code starts with the 主要材料费 code, or equals the 组成固定资产的设备费 or
            // 装设备装置性材料费 code, a Yj1 read returns Yj2 and a Yj2 read returns Yj1.
            if ((from FyItem i in element.Elements
                 where i.Code.StartsWith(FyTable.Fycode_主要材料费) || i.Code == FyTable.Fycode_组成固定资产的设备费 || i.Code == FyTable.Fycode_装设备装置性材料费
                 select i).Count() > 0)
            {
                fieldname = fieldname == FyItem.Propertyname_Yj1 ? FyItem.Propertyname_Yj2
                    : fieldname == FyItem.Propertyname_Yj2 ? FyItem.Propertyname_Yj1
                    : fieldname;
            }

            if (fieldname == FyTable.Fylb_IsChecked || fieldname == Element.Propertyname_IsRequired)
            {
                // IsChecked and IsRequired are read as bool and returned as 1 or 0.
                return (bool)(element.GetPropertyValue(fieldname)) ? 1 : 0;
            }
            return element.GetPropertyValue(fieldname);
        }
        /// <summary>
        /// Counts the digits after the point in the number's default string form. 3.125 gives 3,
        /// while 5, or 4.0 (which prints as 4), gives 2.
        /// </summary>
        public static int GetDecimalPlaces(double num)
        {
            var decimalPlaces = 0;

            if (num.ToString().IndexOf(".") >= 0)
            {
                string[] a = num.ToString().Split('.');
                decimalPlaces = a[1].Length;
            }
            else decimalPlaces = 2;
           return decimalPlaces;
        }
    }
}
