/*
 * Moves the focused fee row up one place among its siblings whose column_6 value reads true. When
 * the row shows an FyItem, its "取费设置" entry, keyed by its compressed fee code, is removed from the
 * static info of the array numbered in column 1 of its node. When the target row is also a fee,
 * the entry is added to the target's array, and a target that shows an FyList is cloned into the
 * config through XML serialization. The source node is then cleared and the fee reinserted by
 * InsertNode at the target. Focus moves to the new node, the four volume fields of the fee's rate
 * list are emptied, and the template display is refreshed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.UIControl;
using System.IO;
using System.Xml.Serialization;
using RaldaZa.QD2013.FeeConfig;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.综合单价
{
    /// <summary>
    /// 上移命令
    /// </summary>
    [Cmd("取费设置.上移")]
    public class 上移 : FeeConfigViewAction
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
                // Only siblings whose column_6 display value converts to true count as places to
                // move between.
                List<TreeListNode> brothers = ZhfyTreeList.FocusedNode.ParentNode.Nodes.Where(x => x.GetDisplayValue(ZhfyTreeList.Columns["column_6"]).ToBool()).ToList();
                // Moving up targets the previous sibling, and the first sibling is not moved.
                bool isFirstChild = brothers.IndexOf(ZhfyTreeList.FocusedNode) == 0;
                if (!isFirstChild)
                {
                    // Both ends are looked up again through their display elements, so the later
                    // calls use the nodes the tree maps to those elements.
                    Element fromData = ZhfyTreeList.FocusedNode.GetDisplayElement() as Element;
                    TreeListNode from = ZhfyTreeList.GetNodeByElement(fromData);
                    Element toData = brothers[brothers.IndexOf(ZhfyTreeList.FocusedNode) - 1].GetDisplayElement() as Element;
                    TreeListNode to = ZhfyTreeList.GetNodeByElement(toData);
                    FyItem fromitem = fromData as FyItem;
                    if (fromitem != null)
                    {
                        // Column 1 of a node holds a 1-based array number, so a value of 3 selects
                        // Store.config.AllArrays[2].
                        int indexOfNode = Convert.ToInt32(from[1]);
                        // The key is the fee code after StringSimpleCompress, and the Add below
                        // uses the same compressed code, so the entry moves under one key.
                        Store.config.AllArrays[indexOfNode - 1].StaticInfo.Remove("取费设置", fromitem.费用代码.StringSimpleCompress());
                        FyItem toitem = toData as FyItem;
                        if (toitem != null)
                        {

                            indexOfNode = Convert.ToInt32(to[1]);
                            Store.config.AllArrays[indexOfNode - 1].StaticInfo.Add("取费设置", fromitem.费用代码.StringSimpleCompress(), fromitem);
                            Store.config.AllArrays[indexOfNode - 1].DataList.Reverse();
                            FyList fl = to.GetDisplayElement() as FyList;
                            if (fl != null)
                            {
                                // The serialize and deserialize round trip gives a separate FyList
                                // built from the serialized fields, and that copy is what is added
                                // to the config.
                                MemoryStream mem = new MemoryStream();
                                XmlSerializer xml = new XmlSerializer(typeof(FyList));
                                xml.Serialize(mem, fl);
                                mem.Position = 0;
                                FyList clone = xml.Deserialize(mem) as FyList;
                                Store.config.Add(clone);
                            }
                        }
                    }
                    // The source node is cleared before the fee is inserted again at the target.
                    ZhfyTreeList.ClearNodes(from);
                    Element insertData = fromData;
                    // The lambda captures the moved fee itself and passes ++index_ as the position
                    // to InsertElementNode.
                    TreeListNode inNode = ZhfyTreeList.InsertNode<FyItem>((fyItem, parentNode, index_) => { return DocumentView.InsertElementNode(insertData, parentNode, ++index_); }, to, 0);
                    DocumentView.RefreshFyMbZhChartView();
                    // Focus follows the reinserted node, so a repeated move works on the same fee.
                    ZhfyTreeList.FocusedNode = inNode;
                    (insertData as FyItem).FlList.SrcVolume = "";
                    (insertData as FyItem).FlList.EstimateVolume = "";
                    (insertData as FyItem).FlList.DesignVolume = "";
                    (insertData as FyItem).FlList.BidVolume = "";
                    // The template display is refreshed only when something moved.
                    Store.RefreshMBShow();
                }
                // The first memento is the step (undo puts the fees back as before the move); it is returned even when nothing moved.
                IHistoryMemento memento = Store.CreateMemento();
                Store.CreateMemento();
                return memento;
            });
        }
    }
}
