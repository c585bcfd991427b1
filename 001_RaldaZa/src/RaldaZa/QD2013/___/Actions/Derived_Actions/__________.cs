using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    /// <summary>
    /// 名称同步修改事件
    /// </summary>
    [Cmd("工程量.名称同步修改")]
    public class 名称同步修改 : FbfxViewAction
    {      
        /// <summary>
        /// Builds a code-to-name map from the selected XmItems. For a duplicate code, the last item
        /// wins.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace documentWorkspace)
        {
            IWaitDialog f = null;
            using (BonusSkinContext bonus = new BonusSkinContext())
            {
                try
                {
                    f = MessageService.ShowWaitForm("正在修改项目特征，请稍后……");
                    Hashtable ht = new Hashtable();
                    var itemList = GetDeItemTreeListNodesWithChild(documentWorkspace).ToList();
                    itemList.ForEach((it) => { if (it is XmItem) { ht[(it as XmItem).bh] = it.name; } });
                    itemList.ForEach(it =>
                    {
                        var nodelist = GetLevelOtherNodes(documentWorkspace.GetXmItemTreeListNode(), documentWorkspace.GetXmItemTreeListNode(), new List<TreeListNode>());
                        // An XmItem always matches its own map entry, so this passes only when
                        // another selected item has the same code and a different name. A DexItem
                        // passes only when it shares a code with a selected XmItem.
                        if (ht.ContainsKey(it.bh) && !it.name.Equals(ht[it.bh]))
                        {
                            if (it is XmItem)
                            {
                                // Renames and re-sums every other item in the tree with
                                // Transformation 0, leaving out the source item.
                                var itemListData = nodelist.Select(c => c._RefBo as XmItem).Where(i => i != null && i != it && i.Transformation == 0);
                                foreach (var itemm in itemListData)
                                {
                                    itemm.SetName(it.name);
                                    documentWorkspace.SumJigeItem(itemm);
                                }
                                documentWorkspace.UpdateNameInSeesion();
                            }
                            else if (it is DexItem)
                            {
                                var de = it as DexItem;
                                // Only applies under the 陕西地区标准 template with a non-blank
                                // ChildName. Matches use the first child's ZiMuBh, so the source
                                // needs a non-empty ChildItemCollection.
                                if (de.SetOfChuanChaJiSuContext.QdTemplate == QdTemplate.陕西地区标准 && !string.IsNullOrWhiteSpace(de.ChildName))
                                {
                                    var itcr = (it as DexItem).RefCollections.FirstOrDefault(r => r is ChildItemCollection);
                                    nodelist = GetLevelOtherNodes(documentWorkspace.CurTreeListNode.ParentNode, documentWorkspace.GetXmItemTreeListNode(), new List<TreeListNode>());
                                    var itemListData = nodelist.Select(n => n._RefBo as XmItem).Where(i => i != null && i.Count() > 0);
                                    var deItems = new List<DexItem>();

                                    foreach (var item in itemListData)
                                    {
                                        foreach (var it1 in item)
                                        {
                                            var temp = it1.RefCollections.FirstOrDefault(r => r is ChildItemCollection);
                                            if (temp != null && (temp as ChildItemCollection).Count > 0 && (temp as ChildItemCollection).First().ZiMuBh == (itcr as ChildItemCollection).First().ZiMuBh)
                                            {
                                                deItems.Add(it1);
                                            }
                                        }
                                    }
                                    foreach (var deitem in deItems)
                                    {
                                        deitem.SetName(it.name);
                                        documentWorkspace.SumJigeItem(deitem);
                                    }
                                    documentWorkspace.UpdateNameInSeesion();
                                }
                            }
                        }
                    });
                    return null;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Runs even when an exception occurs, so the wait form always closes.
                    if (f != null)
                        f.Slowly(viewSettingContext.WaitDialogCloseLatency);
                }
            }
        }
    }
}
