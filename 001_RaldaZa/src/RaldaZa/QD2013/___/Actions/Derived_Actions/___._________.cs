using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using System;
using System.Linq;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Back-calculates consumption quantities so that bill totals meet the bill's control price.
    /// Runs only in 清单控制价 documents; any other document returns null.
    /// </summary>
    [Cmd("消耗量.清单控制价反算数量")]
    public class 清单控制价反算数量 : XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (_docWorkspaceSrv.CurrentDocument.Type == DocumentTreeItemType2.清单控制价)
            {
                var gm = new GenAndSetMementoMonitor(null, _docWorkspaceSrv.CurrentDocument);

                // 分部分项 and 定额 item types use the section or quota price fields of XmItem. Every
                // other type works on the selected rows of the list's parent item.
                if (this.ItemType == GclType.分部分项)
                {
                    var value = this.XmItem;
                    var mm = new CompoundActionMementoMonitor(value.Name, _docWorkspaceSrv.CurrentDocument, true, gm);
                    using (var opLocker = this.TreeList.CreateOperationLocker())
                    {
                        this.DoAction(mm, value.Qdjj_Kzjejj_KzjHj_Qd.Qdjj_Sbf_Qd_Kqjsf, value.Qdjj_Zhhjj_Hj_Qd, value, null, null, this.Entry.PrjCalc);
                        opLocker.RaiseOperaionFinishedEvent();
                    }

                    this.EndAction();
                    return mm;
                }
                else
                    if (this.ItemType == GclType.定额)
                    {
                        var value2 = this.XmItem;
                        var mm2 = new CompoundActionMementoMonitor(value2.Name, _docWorkspaceSrv.CurrentDocument, true, gm);
                        using (var opLocker2 = this.TreeList.CreateOperationLocker())
                        {
                            this.DoAction(mm2, value2.Qdjj_Kzjejj_KzjHj_De.Qdjj_Sbf_De_KzDj, value2.Qdjj_Zhhjj_Hj_De, null, value2, null, this.Entry.PrjCalc);
                            opLocker2.RaiseOperaionFinishedEvent();
                        }

                        this.EndAction();
                        return mm2;
                    }
                    else
                    {
                        var list_item = this.List.Parent;
                        var list_item_type = list_item.Type;
                        // The list's parent must be a real item, not None or 子目.
                        if (list_item_type != GclType.None && list_item_type != GclType.子目)
                        {
                            //得到清单或者定额，只执行一次
                            XmItem xmItem;
                            xmItem = _docWorkspaceSrv.CurrentDocument.PrjTree.AllItemsOfGcid[list_item.Gcid];
                            var xmItemType = xmItem.DocTempType;
                            double Price;
                            string mdStr;
                            // Only a 清单控制价 document gets the "price/量[quantity]" text, shown with
                            // four decimals. Any other type gets Price 1 and empty text.
                            switch (_docWorkspaceSrv.CurrentDocument.Type)
                            {
                                case DocumentTreeItemType2.清单控制价:
                                    Price = xmItem.Qdjj_Kzjejj_KzjHj_Qd.Qdjj_Sbf_Qd_Kqjsf;
                                    mdStr = string.Format("{0}/量[{1}]", MathExt.FormatWith("9.0000", Price), xmItem.Qdjj_Sl_Qd.ToString("9.0000"));
                                    break;
                                default:
                                    Price = 1;
                                    mdStr = "";
                                    break;
                            }
                            double qdKzjDj;
                            qdKzjDj = xmItem.Qdjj_Kzjejj_KzjHj_Qd.Qdjj_Sbf_Qd_Kqjsf;
                            double qdDj;
                            qdDj = xmItem.Qdjj_Zhhjj_Hj_Qd;
                            XmItem curQdItem;
                            XmItem curDeItem;
                            curQdItem = xmItem;
                            curDeItem = _docWorkspaceSrv.CurrentDocument.PrjTree.AllDeItems.FirstOrDefault(x => x.Id.Equals(xmItem.Gcid));

                            var mementos = new GenAndSetMementoMonitor(null, _docWorkspaceSrv.CurrentDocument);

                            using (var tm = this.TreeList.CreateOperationLocker())
                            {
                                // Only selected HLItems that IsOut does not exclude are used.
                                // 消耗量子目 rows go through DoAction, and 工料机 rows are recomputed from
                                // their Ext.
                                var needUpdateItems = from item in this.TreeList.Operator.SelectedItems
                                                      where item is HLItem && !TreeList.Operator.IsOut((HLItem)item)
                                                      select item as HLItem;
                                var uii = needUpdateItems.Where(x => x.Type == GclType.消耗量子目).ToList();
                                var uii2 = needUpdateItems.Where(x => x.Type == GclType.工料机).ToList();
                                // With no eligible rows, the locked operation is finished, a
                                // failure message is shown, and the method falls through to return
                                // null.
                                if (uii.Count == 0 && uii2.Count == 0)
                                {
                                    tm.RaiseOperaionFinishedEvent();
                                    Entry.LocateForm(string.Format("没有符合条件的项目，操作失败!", mdStr));
                                }
                                else
                                {
                                    foreach (var item in uii)
                                    {
                                        var mm = new CompoundActionMementoMonitor(item.Bm + " " + item.Name, _docWorkspaceSrv.CurrentDocument, true, mementos);
                                        DoAction(mm, qdKzjDj, qdDj, curQdItem, curDeItem, item, this.Entry.PrjCalc);
                                    }

                                    var j = new jgApi2.jgApi();
                                    foreach (var item in uii2)
                                    {
                                        // Each material row's Ext is run through jgApi, and then
                                        // GetHqxhl adjusts MatSl in place through ref.
                                        j.Run(item.Ext);
                                        var matSl = item.MatSl;
                                        j.GetHqxhl(ref matSl);
                                        item.MatSl = matSl;
                                    }
                                    tm.RaiseOperaionFinishedEvent();
                                    EndAction();

                                    // The total price is flagged dirty. The message uses the text
                                    // left by the last DoAction call.
                                    workspace.Document.IsTotalPriceDirty = true;
                                    Entry.LocateForm(string.Format("子目【{0}】{1}(设定{2})，操作成功!", message, Message, mdStr));
                                    TreeList.Tag = true;
                                    return mementos;
                                }
                            }
                        }
                    }
            }
            return null;
        }

        /// <summary>
        /// A qdKzjDj of exactly -1 (within double.Epsilon) takes the bid path. Any other value is
        /// treated as a control price.
        /// </summary>
        private void DoAction(GenAndSetMementoMonitor mementos, double qdKzjDj, double qdDj, XmItem curQdItem, XmItem curDeItem, HLItem hlItem, ProjectCalcHelper calctor)
        {
            double newValue = 0;
            var p = new jgApi2.jgApi.tagInParam();
            switch (hlItem.Type)
            {
                case GclType.消耗量子目:
                    var oldValue = hlItem.Cyl;

                    //控制价
                    if (Math.Abs(qdKzjDj + 1) > double.Epsilon)
                    {
                        //先进行消耗量反算金额，不改变控制价;
                        p.Dj = hlItem.Sjdj;
                        // The same parameter set is rebuilt before every reverse calculation, from
                        // the row's Sjdj and Zhj and the bill's Gcts.
                        p.Djmd = 9;
                        p.Zfy = hlItem.Zhj;
                        p.Ssts = curQdItem.XMGZInfo.Gcts;
                        p.ClassID = 701;
                        p.Type = 70;

                        newValue = GetReverseCalculated(curQdItem.Gcl, calctor.Code, p);

                        // A zero result leaves the row's quantity unchanged.
                        if (Math.Abs(newValue) > double.Epsilon)
                        {
                            var mm = new ChangedQdCyl2(calctor, curDeItem, curQdItem, hlItem, true);
                            mm.ChangeWhenQdChange2(newValue);
                            mm.ChangeWhenQdAllOk();
                            mementos.Add(mm.Mementos.Values);
                        }

                        //开始控制调整;
                        HLItem fBu = null;
                        // If the bill total is below the control price, the 补差金额 section is used.
                        // If it is above, the 甲供材料费 section is used. If they are equal, fBu stays
                        // null and no adjustment runs.
                        if (curQdItem.Sbf_Qd_Qdhj < qdKzjDj) { fBu = curQdItem.Fbs.FirstOrDefault(x => x.Type == GclType.其他费用_补差金额_分部); }
                        else
                            if (curQdItem.Sbf_Qd_Qdhj > qdKzjDj) { fBu = curQdItem.Fbs.FirstOrDefault(x => x.Type == GclType.其他费用_甲供材料费_分部); }

                        if (null != fBu)
                        {
                            var mm = new ChangedFbCalctor(fBu, calctor, curQdItem, curDeItem);
                            // Runs at most seven passes and stops early once the bill total equals
                            // the control price exactly. Each pass feeds the section's current
                            // amount plus the reverse result into ChangeWhenFbChange. The current
                            // amount is Fbfxgcl when the section has an active quantity, otherwise
                            // Hj.
                            for (var i = 1; i < 8; i++)
                            {
                                if (curQdItem.Sbf_Qd_Qdhj == qdKzjDj) break;

                                p.Dj = hlItem.Sjdj;
                                p.Djmd = 9;
                                p.Zfy = hlItem.Zhj;
                                p.Ssts = curQdItem.XMGZInfo.Gcts;
                                p.ClassID = 701;
                                p.Type = 70;

                                var oldv = fBu.HasGclAndIsActive ? fBu.Fbfxgcl : fBu.HJ;
                                var cylsum = GetReverseCalculated(curQdItem.Gcl, calctor.Code, p);

                                newValue = hlItem.Cyl;

                                mm.ChangeWhenFbChange(oldv + cylsum);
                            }

                            mementos.Add(mm.Mementos.Values);
                        }
                    }
                    //投标报价
                    else
                    {
                        //调整量;
                        p.Dj = hlItem.Sjdj;
                        p.Djmd = 9;
                        p.Zfy = hlItem.Zhj;
                        p.Ssts = curQdItem.XMGZInfo.Gcts;
                        p.ClassID = 701;
                        p.Type = 70;
                        newValue = GetReverseCalculated(curQdItem.Gcl, calctor.Code, p);

                        // The bid path writes only when the computed value differs from the
                        // current Cyl.
                        if (!newValue.Equals(hlItem.Cyl))
                        {
                            var mm = new ChangedQdCyl2(calctor, curDeItem, curQdItem, hlItem, true);
                            mm.ChangeWhenQdChange2(newValue);
                            mm.ChangeWhenQdAllOk();
                            mementos.Add(mm.Mementos.Values);
                        }
                    }
                    // message and Message are overwritten on each call, so the final text reflects
                    // the last row processed.
                    message = hlItem.List.Parent.Bm + " " + hlItem.List.Parent.Name;
                    Message = "子目【" + hlItem.Bm + " " + hlItem.Name + "】修改工程量为:" + newValue;
                    break;

                case GclType.工料机:
                    // A material row is recalculated only when its Zhj equals the bill's combined
                    // unit price. Otherwise it is left unchanged and Message keeps its previous
                    // text.
                    if (Math.Abs(qdDj - hlItem.Zhj) > double.Epsilon) break;


                    p.Dj = hlItem.Sjdj;
                    p.Djmd = 9;
                    p.Zfy = hlItem.Zhj;
                    p.Ssts = curQdItem.XMGZInfo.Gcts;
                    p.ClassID = 701;
                    p.Type = 70;
                    // Rows from Jgcl use their own 乡村系数 expression instead of the calculator code.
                    newValue = GetReverseCalculated(curQdItem.Gcl, hlItem.IsFromJgcl ? hlItem.GetExp("乡村系数") : calctor.Code, p);

                    // The result is rounded to the number of decimals MatSl already has. For
                    // example, if MatSl is 1.25, a computed 1.23456 becomes 1.23.
                    newValue = MathExt.Round(newValue, MathExt.GetDecimalDigits(hlItem.MatSl));
                    if (Math.Abs(newValue - hlItem.MatSl) > double.Epsilon)
                    {
                        var oldSl = hlItem.MatSl;
                        hlItem.MatSl = newValue;
                         Message = string.Format("子目【{0}】工料机数量 由{1}变为{2}。 ", hlItem.Bm + " " + hlItem.Name, oldSl, hlItem.MatSl);
                    }
                    else
                    {
                         Message = string.Format("子目【{0}】工料机数量没有变化, 计算值={1}。 ", hlItem.Bm + " " + hlItem.Name, newValue);
                    }
                    break;
            }
        }

        private string message { get; set; }
        private string Message { get; set; }
    }
}
