/*
 * PerformAction inserts a new child row under the focused summary row and propagates it. It
 * creates 套子墙 entries when the first selected item is bound, registers a creation bill through
 * FxUtil, and adds the ClItem to the parent summary items. It then refreshes the first selected
 * item and recalculates the linked kzd items. Two GenAndSetMementoMonitors and two SaveCurTz calls
 * make up the returned CompositeMemento.
 */
using System;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using RaldaZa.QD2013.Model;
using DevExpress.XtraSpreadsheet;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;
using System.IO;

namespace RaldaZa.QD2013.装材汇总.Actions.Derived_Actions
{
    [Cmd("装材汇总.插入")]
    public class 插入 : ZchzViewAction
    {
        //**************【装材汇总】中插入子目

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            SaveCurTz();
            XmList xmList = fxgcs.XmLists.CurXmList;
            // With no level-0 item the action returns null without a message.
            if (Common.Utils.CountOf(xmList.XmItems, x => x.Level == 0) == 0)
                return null;
            // The focused row must be selected (the steps below work on the first selected item);
            // else nothing is added.
            Common.Error.AssertTrue(Tree.focusedNode != null && Tree.focusedNode.Selected);

            Bind绑定处理.Instance.RemoveHook(BookBind);
            Sheet.BeginUpdate();
            TreeListNode node = Tree.focusedNode;
            ZpsClItem item = ZpsClItem.FromNode(node);
            new KeepHorizontalForTree(Tree, node);
            // The new row is placed after item.LastChild, and its children's Xh values are set to
            // zero.
            TreeListNode newNode = item.Xm.NewRow(CurChildClItems, item, item.LastChild);
            ZcHelper.SetXhChildrenZero(newNode);
            ZpsClItem child = ZpsClItem.FromNode(newNode);

            GenAndSetMementoMonitor mt = new GenAndSetMementoMonitor(当前分析工程);
            ZpsClItem[] zpsClItem = fxgcs.AllSelZcItems;
            // 套子墙 entries are created only when the new child can Tzc and the first selected
            // item's BkID is bound, and only on Fxgcs that include the child's bkids.
            if (child.CurClItem.CanTzc() && Bind绑定处理.Instance.TestBk(zpsClItem[0].BkID))
            {
                fxgcs.When(c => IsIncludeBk(c, child.CurClItem.Bkids)).ForEach(x => x.创建套子墙(CreateWzbFunctionSelectPrarams(child), GenFx, SetMementoMonitor.ShareInF(mt)));
            }

            // kzds holds the current gcl node item of each linked Xm's parent; it feeds 套土石方枕木,
            // CalcSumSetIxm and 套子墙 below.
            ZpsClItem[] kzds = child.LinkedXms.Map(_ => _.Parent.GetCurGclNode()).Map(x => ZpsClItem.FromNode(x));
            

            GenAndSetMementoMonitor mt2 = new GenAndSetMementoMonitor(当前分析工程);
            // The single-element array makes this block run exactly once for the new child.
            new[] { child }.ForEach(c =>
            {
                XmItem xm = c.Xm;
                XmItem pitem = xm.Parent.GetMostParent();
                XmItem pitem2 = xm.GetKzdPureParent();
                AxZchzBill zchzBill = c.GetMostZcParentMnt(node);
                // The memento name is concatenated with no separator between the sheet name and
                // node.Id; sheet "S1" with Id 12 gives "…子目_S112".
                string name = "新增" + zchzBill.GetLb("材") + "子目_" + 当前分析工程.SheetName  + node.Id;
                BaseMem mem = new BaseMem(name);
                new FxUtil(当前分析工程, zchzBill).GetAndSetBill(StagyType.Create, mt);
                mem.AddMemento(OptType.GenThenSet, mt);
                ZcHelper.AddXmClItem(pitem2, pitem, node, xm.CurClItem, xm.CurQdRow, xm.BkID);
                
                zpsClItem[0].Xm.UPData2OldClItems(xm.BkID);
                zpsClItem[0].UpdateMoreClItemInfo().ColumPaste();
                zpsClItem[0].Xm.ParentXmitem.children.ForEach(x => x.CurClItem.SetQdMsRow()); 
                zpsClItem[0].SetJJfxFactCost(0);


                // Material info is set only in quick-generation mode when the item has fewer tree
                // children than LocalClItems.
                if (isqdjj && item.ChildCount < item.Xm.LocalClItems.Count)
                {
                    ClItem.SetMaterialInfo(pitem2, string.Format(@"2-项/{0}", xm.Parent.Xh), 当前分析工程, zchzBill.GetGclBk());
                }
                mt.stage = MementoStage.OptEnd;
            });
            
            // Runs only when isAdd3zc is set and there is more than one Fxgc.
            if (isAdd3zc && fxgcs.Length > 1)
                套土石方枕木(kzds, fxgcs);
            CalcSumSetIxm(kzds);
            套子墙(kzds);
            mt2.AddMonitorCore2(fxgcs.关联当前分析工程(fxgcs.当前工程), 222);

            IHistoryMemento mm = SaveCurTz();
            return new CompositeMemento(mm, mt.genMemento(), mt2.genMemento());
        }
    }
}
