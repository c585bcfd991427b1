/*
 * Moves the focused fee row down one place among its siblings whose column_6 value reads true. For
 * a fee row, its compressed-code "取费设置" entry leaves the static info of the array numbered in
 * column 1 of its node. When the next sibling is also a fee, the entry joins that sibling's array,
 * and a target showing an FyList is cloned into the config by XML serialization. The node is
 * cleared and reinserted by InsertNode at the target, the rate list's four volume fields are
 * emptied, and focus moves to it. A memento is returned only after a move; a top row or the last
 * sibling gives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.FeeConfig;
using RaldaZa.UIControl;
using System.IO;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.综合单价
{
    /// <summary>
    /// 下移命令
    /// </summary>
    [Cmd("取费设置.下移")]
    public class 下移 : FeeConfigViewAction
    {
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="workspace">当前工作空间</param>
        /// <returns>历史备忘</returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return workspace.DoAction(work =>
            {
                // A top row shows a fee table's list: the tables keep their order.
                if (ZhfyTreeList.FocusedNode.ParentNode == null)
                    return null;
                // Siblings are the parent's children whose column_6 value is true. The focused
                // node must be one of these siblings.
                List<TreeListNode> brothers = ZhfyTreeList.FocusedNode.ParentNode.Nodes.Where(x => x.GetDisplayValue(ZhfyTreeList.Columns["column_6"]).ToBool()).ToList();
                // LastIndexOf equals Count - 1 for the last sibling, so a row at the end stays
                // where it is and the action returns null.
                bool isLastChild = brothers.LastIndexOf(ZhfyTreeList.FocusedNode) == brothers.Count - 1;
                if (!isLastChild)
                {
                    Element fromData = ZhfyTreeList.FocusedNode.GetDisplayElement() as Element;
                    TreeListNode from = ZhfyTreeList.GetNodeByElement(fromData);
                    // The target is the next entry of the filtered list, so tree children whose
                    // column_6 is false are passed over.
                    Element toData = brothers[brothers.LastIndexOf(ZhfyTreeList.FocusedNode) + 1].GetDisplayElement() as Element;
                    TreeListNode to = ZhfyTreeList.GetNodeByElement(toData);


                    FyItem fromitem = fromData as FyItem;
                    if (fromitem != null)
                    {
                        // Column 1 holds a 1-based array number, so a value of 2 selects
                        // AllArrays[1].
                        int indexOfNode = Convert.ToInt32(from[1]);
                        Store.config.AllArrays[indexOfNode - 1].StaticInfo.Remove("取费设置", fromitem.费用代码.StringSimpleCompress());
                        FyItem toitem = toData as FyItem;
                        if (toitem != null)
                        {

                            indexOfNode = Convert.ToInt32(to[1]);
                            // The same compressed fee code that was removed above is the key here,
                            // so the entry moves under one key.
                            Store.config.AllArrays[indexOfNode - 1].StaticInfo.Add("取费设置", fromitem.费用代码.StringSimpleCompress(), fromitem);
                            Store.config.AllArrays[indexOfNode - 1].DataList.Reverse();
                            FyList fl = to.GetDisplayElement() as FyList;
                            if (fl != null)
                            {
                                // The XmlSerializer round trip yields a separate FyList from the
                                // serialized fields, and that copy is added to the config.
                                MemoryStream mem = new MemoryStream();
                                XmlSerializer xml = new XmlSerializer(typeof(FyList));
                                xml.Serialize(mem, fl);
                                mem.Position = 0;
                                FyList clone = xml.Deserialize(mem) as FyList;
                                Store.config.Add(clone);
                            }
                        }
                    }
                    ZhfyTreeList.ClearNodes(from);
                    Element insertData = fromData;
                    // Unlike the upward move, index_ is passed to InsertElementNode unchanged.
                    TreeListNode insertNode = ZhfyTreeList.InsertNode<FyItem>((fyItem, parentNode, index_) => { return DocumentView.InsertElementNode(insertData, parentNode, index_); }, to, 0);
                    (insertData as FyItem).FlList.SrcVolume = "";
                    (insertData as FyItem).FlList.EstimateVolume = "";
                    (insertData as FyItem).FlList.DesignVolume = "";
                    (insertData as FyItem).FlList.BidVolume = "";
                    DocumentView.RefreshFyMbZhChartView();
                    // Focus follows the reinserted node, so a repeated move works on the same fee.
                    ZhfyTreeList.FocusedNode = insertNode;
                    // The step: undo puts the fees back as before the move.
                    return Store.CreateMemento();
                }
                return null;
            });
        }
    }
}
