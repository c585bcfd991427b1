/*
 * Sets rule tips on the selected feature rows that share the focused feature's type, taking the
 * tips from StaticMethod.GetXmTzTypeTips. A focused feature of type 数据值, 数据值_无特殊删除与替换, 千分比, 工程量,
 * 项目编码 or 计量单位 makes the command do nothing.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using RaldaZa.QD2013.工作特征.Actions;
using RaldaZa.QD2013.工作特征.Actions.Derived_Actions;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013;

namespace RaldaZa.QD2013.工作特征.Actions.Derived_Actions
{
    [Cmd("清单特征.显示规则")]
    public class 显示规则 : WorkFeaturesViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            CheckTreeList();
            var pro = OperatingTreeList.FocusedNode.Tag as XmTzItem;
            if (pro == null)
            {
                return null;
            }
            if (pro.Type == XmTzItemType.数据值.ToString() || pro.Type == XmTzItemType.数据值_无特殊删除与替换.ToString() || pro.Type == XmTzItemType.千分比.ToString() || pro.Type == XmTzItemType.工程量.ToString() || pro.Type == XmTzItemType.项目编码.ToString() || pro.Type == XmTzItemType.计量单位.ToString())
            {
                return null;
            }
            // Only the focused feature's type is in the list. For example, with two selected rows
            // of that type and one of another type, only the two get tips.
            List<XmTzItemType> typeList = new List<XmTzItemType> { pro.TypeEnum };
            for (int i = 0; i < OperatingTreeList.Selection.Length; i++)
            {
                TreeListNode nt = OperatingTreeList.Selection[i];
                XmTzItem item = nt.Tag as XmTzItem;
                if (item == null)
                {
                    continue;
                }
                if (typeList.Contains(item.TypeEnum))
                {
                    item.Tips = StaticMethod.GetXmTzTypeTips(item.Type);
                }
            }
            // Returns null either way.
            return null;
        }
    }


}
