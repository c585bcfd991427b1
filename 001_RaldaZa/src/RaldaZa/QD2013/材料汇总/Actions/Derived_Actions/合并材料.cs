/*
 * Merges two or more selected summary rows into one. It checks the count and field consistency,
 * asks for confirmation, and calls MergeAll. It then keeps each original row's field values as
 * child records of a DecDataRec stored under a new HLItem marked OriginHL on the merged item,
 * relabels the item and rebuilds the tree. It returns null, so no history memento is returned.
 */
using System;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.Model.Xml数据管理类;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    /// <summary>
    /// 合并材料
    /// </summary>
    [Cmd("材料汇总.合并材料")]
    public class 合并材料 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClHzItemList clhzlist = new ClHzItemList();

            foreach (ClHzItem clhzitem in SelectItems)
            {
                clhzlist.Add(clhzitem);
            }

            // One row or none cannot be merged; an alert is shown and nothing changes.
            if (clhzlist.Count <= 1)
            {
                MessageBoxEx.ShowAlert("选择要合并的材料数量必须大于 1" + Environment.NewLine + "合并出错！");
                return null;
            }

            ///目前只考虑完善所有规格相同的材料
            if (!clhzlist.AllClhzMerge())
            {
                MessageBoxEx.ShowAlert("选择要合并的材料信息不一致 不能合并" + Environment.NewLine + "合并出错！");
                return null;
            }

            // Any answer but Yes stops before the rows are changed.
            if (MessageBoxEx.ShowYesNoAndTips(Strings.Instance.HlDataInputCheckTip) != System.Windows.Forms.DialogResult.Yes)
            {
                return null;
            }

            ///开始合并
            ClHzItem destItem = clhzlist.MergeAll();

            ///将汇总表中的数据 合并之后，明细表中的数据也会合并。
            ///合并后将子项调整指向 destItem

            ///将 汇总完成之前的原始数据放到合并后的辅材含量中
            /// 存储改动部分
            DecDataRec orininDataRec = new DecDataRec();
            // SelectItems is read again after MergeAll. Each row it yields adds one child record,
            // keyed by the row's Guid, holding the value of every available field.
            foreach (ClHzItem clhzitem in SelectItems)
            {
                DecDataRec temp = new DecDataRec();
                foreach (string fieldName in clhzitem.GetAvalibleFields())
                {
                    temp.FieldNames.Add(fieldName);
                    temp.Properties.Add(fieldName, clhzitem.GetFieldValue(fieldName));
                }
                temp.ASSEMBLY_CODE = clhzitem.Guid.ToString();
                orininDataRec.Children.Add(temp);
            }

            /// 存储改动部分
            HLItem hlitem = destItem.ClHllist.AddNew();
            // The OriginHL code marks this line as the holder of the rows' data from before the
            // merge.
            hlitem.SetFieldValue(hlitem.CodeFieldName, HLItem.OriginHL);
            hlitem.SetFieldValue(document.QuotaFullExpressDollarAndSign, "将材料汇总表合并之前的 辅材含量 移动到此项下");
            hlitem.DecDatacontent.AddChildDecDataRec(orininDataRec);

            destItem.Gclname = "根据《辅材含量》计算";
            destItem.CornerLabelText = "㊤";

            // The auxiliary list becomes a child of the merged item, and the tree is rebuilt from
            // those children so the new line appears.
            destItem.Children.AddNew(destItem.ClHllist);
            OperatingTreeList.RebuildList(destItem.Children);
            return null;
        }
    }
}
