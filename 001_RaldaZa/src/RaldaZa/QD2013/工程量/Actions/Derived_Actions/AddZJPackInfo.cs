/*
 * Applies the pricing data of the current 组价 item (CurItem read as a QdxModel) to the recent
 * project's item and to each of its child rows. It then rebuilds the project's 分部分项 data so the
 * navigation tree follows the change. PerformAction calls Data2QdItem once per row. Data2QdItem
 * either builds a new item from Qdx or updates the existing one in place, depending on whether
 * Qdx.id matches the row's DBId. Data2DeItem copies quantities and expression texts from a
 * DexModel onto an item and recomputes its merged quantity. HsCopy writes conversion logs back,
 * and SetYzgj copies expressions from a YzGjDe entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using RaldaZa.Framework.Core;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    public class AddZJPackInfo:AddData<Model.组价.ZjData>
    {
        /// <summary>
        /// Null whenever CurItem is not a QdxModel. Data2QdItem reads its id and bh without a null
        /// check, so CurItem must be a QdxModel before any row is applied.
        /// </summary>
        private Model.组价.QdxModel Qdx
        {
            get
            {
                return CurItem as Model.组价.QdxModel;
            }
        }
               
        private bool IsSl//是否触发数量
        {
            get
            {
                return Csr.Value == Columns.cs数量;
            }
        }
        private bool IsHs
        {
            get
            {
                return Csr.Value == Columns.cs含税合价 || Csr.Value == Columns.cs含税单价;
            }
        }
        #region AddZJPackInfo
        /// <summary>
        /// Runs inside a BonusSkinContext that is disposed on return. It always returns null, so
        /// none of the changes made here become an undo step.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            using (BonusSkinContext bonus = new BonusSkinContext())
            {
                var xmItem = workspace.RecentProject;
                // The project row is applied as CL unless CurRow is an XmItem. Child rows are
                // always applied as CL.
                CurItemType curItemType = CurItemType.CL;
                if (CurRow is XmItem)
                    curItemType = CurItemType.XM;
                // The focused node is captured before any data changes, so it can be focused again
                // once the tree has been rebuilt below.
                TreeListNode lastNode = workspace.CurTreeListNode;
                Data2QdItem(workspace, xmItem, curItemType);
                foreach(var childRow in ChildRows)
                {
                    // A child row that is not an XmItem becomes null through the cast and is then
                    // skipped by Data2QdItem's null check.
                    Data2QdItem(workspace, childRow as XmItem,CurItemType.CL );
                }
                #region 为了适应 组合单价 必须刷新导航树
                // The item's 分部分项 data is read first, then the workspace session data is updated,
                // and the same data is set back on the item. The order matters: the read has to
                // happen before the session update.
                var data = FBFXDataFetcher.GetFbfxFromXmItem(xmItem);
                this.DataContext.Workspace.UpdateXMDAtaInSeesion();
                DataHelper.SetFbfxToXmItem(xmItem, data);
                #endregion
                CurTreeList.SetFocusedNode(lastNode);
                this.IsModify = true;

                xmItem.PostData(new NotifyArgs(xmItem,NotifyType.EntityChanged));            
                return null;
            }             
        }
        /// <summary>
        /// A null row does nothing. Otherwise the row is either created from Qdx and placed in the
        /// tree, or updated in place. In the update case, when its code changes, the linked delay
        /// entries are given the new code.
        /// </summary>
        private  void Data2QdItem(IDocumentWorkspace workspace, XmItem xmItem, CurItemType curItemType)
        {
            if (xmItem != null)
            {             
                // Example: Qdx.id 15 against DBId 15 updates in place; an id of 0, or 15 against
                // 22, builds a new item.
                bool isnewXm = string.IsNullOrWhiteSpace(Qdx.id.ToString()) || Qdx.id == 0 || Qdx.id != xmItem.DBId;               
                if (xmItem.Bid !=null)
                {
                    // This applies only to a project split into bid segments. A Qdx code
                    // containing '-' but not the segment followed by '-' needs confirmation: with
                    // segment A, code B-3 asks and A-3 does not. Declining sets IsModify false and
                    // leaves this row unchanged.
                    if (Qdx.bh.Contains("-") && !Qdx.bh.Contains(xmItem.Bid.BidSegment+ "-"))
                    {
                        if ( ! MessageService.AskQuestion("当前项目已分标段，是否确认录入标段【"+ xmItem.Bid.BidSegment +"】以外项目【"+ Qdx.bh +"】？"))
                        {
                            this.IsModify = false;
                            return;
                        }
                    }                    
                }

                if (isnewXm)
                {
                    var newXm = Data2QdItem(workspace, Qdx, curItemType);
                    UpdateDePubHsLog(newXm, curItemType);
                    var curWorkItem = workspace.RecentProject as XmItem;
                    var curSpedata = workspace.RecentSpeDataCollection as SpeDataCollection;
                    CurTreeListNode = workspace.CurTreeListNode;

                    // FindIndex gives -1 when the recent speciality data collection is not among
                    // the item's collections, and PerformActionForCl then receives -1. Without a
                    // current work item, the new item is added through AddNewXm instead.
                    int indexof = xmItem.GatSpeDataCollection().FindIndex(i => i == curSpedata);
                    if (curWorkItem != null)
                    {
                        PerformActionForCl(curWorkItem, indexof, newXm);
                    }
                    else
                    {
                        AddNewXm(workspace, newXm);
                    }
                }
                else
                {
                    var curXmItem = de.OwnerXmItem;
                    SetWorkxmToCurMxItem(workspace, curXmItem);

                    // Only a code in Qdx that differs from the existing code goes through
                    // PerformAddingOfQdDataByCodePath. An equal code keeps the current entry.
                    if (Qdx.bh != de.bh)
                    {
                        //派生子目
                         deOwnerFbfxCollection.GetFbfxDataCollection().PerformAddingOfQdDataByCodePath(de,Qdx.bh,workspace);    
                    }
                   
                    List<HLItem> bhChangedHlList = new List<HLItem>();
                    // The old code is kept so that a code change made by the following steps can
                    // be detected.
                    string debhold = de.bh;
                    Data2QdItem(workspace, xmItem, curItemType);

                    xmItem.DataContext.Metadata.RefreshLookUp.Apply(RefreshBase.Xm费率, xmItem);

                    xmItem.PostData(new NotifyArgs(xmItem,NotifyType.EntityChanged));

                    // On a code change, each DelayldhlItem in the first DelayldhlCollection among
                    // the references takes the new code, and its HLItem is collected.
                    // AfterApplyDeAction then runs whether or not such a collection exists.
                    if (debhold != de.bh)//修改前后编码发生了变化
                    {
                        var delayldhl = de.RefCollections.FirstOrDefault(t => t is DelayldhlCollection) as DelayldhlCollection;
                        if (delayldhl != null)
                        {
                            foreach (DelayldhlItem temp in delayldhl)
                            {
                                temp.Bh = de.bh;
                                bhChangedHlList.Add(temp.RefHlItem);
                            }
                        }                     
                        AfterApplyDeAction(workspace, xmItem);
                    }
                }
            }            
        }
        /// <summary> 按编码从数据库【补充定额库】查询工料机信息，并组装到清单特征DataTable 中；
        /// </summary>
        /// <param name="xmItem"></param>
        /// <param name="bh"></param>
        public void GetXmItemInfoByBh(XmItem xmItem, string bh)
        {

        }
        #region HsCopy
        /// <summary>
        /// With a log, the stored DePubHsLog row matching the log's bh and Id gets the log's
        /// hsOprs. The log's OldData then takes its current hsOprs, materialid, ration and
        /// postData. Without a log, the action (when not null) is called with the item and
        /// curDeItem's bh.
        /// </summary>
        public void HsCopy(DePubHsLog log, XmItem xm, Model.组价.DexModel curDeItem, List<HLItem> bhChangedHlList, Action<XmItem, string> action)
        {
            if (log != null)
            {
                var item = TableHelper.Query<DePubHsLog>(Consts.DePubHsLog, Consts.DePubHsLog表名, item1 => item1.bh == log.bh && item1.Id == log.Id, log.bh);
                item.hsOprs = log.hsOprs;
                TableHelper.Update<DePubHsLog>(item, Consts.DePubHsLog表名);

                log.OldData.hsOprs = log.hsOprs;
                log.OldData.materialid = log.materialid;
                log.OldData.ration = log.ration;
                log.OldData.postData = log.postData;
                
                if (xm.RefCollections.Contains(log) == true)
                {
                    xm.RefCollections.Remove(log);
                }
                // Removing before adding keeps exactly one copy of the log in RefCollections and
                // places it at the end.
                xm.RefCollections.Add(log);
            }
            else //如果没有替换,应该将数据迁移到新的hslog中去,再调用添加功能
            {
                if (action != null)
                    action(xm, curDeItem.bh);
            }
        }
        #endregion
        /// <summary>
        /// Copies the DexModel's quantities, bounds and expression texts onto the item, recording
        /// in isXsSl whether any of them changed. Then it decides the quantity source and the
        /// merged quantity; qdsl and isSl come from the caller.
        /// </summary>
        public static void Data2DeItem(Model.组价.DexModel de, XmItem deItem, double qdsl, bool isSl)
        {
            bool isXsSl = false;
            deItem.CurHlCount = de.hl.Count();   
            
            // Only entries with a blank Formula are linked. Each is added at most once to the
            // item's references and at most once to the document's formula collection.
            foreach (var temp in de.qdzmList)
            {
                if (string.IsNullOrWhiteSpace(temp.Formula))
                {
                    if (deItem.RefCollections.Contains(temp) == false)
                        deItem.RefCollections.Add(temp);

                    if (deItem.DataContext.DeFormulaCollection.Contains(temp) == false)
                        deItem.DataContext.DeFormulaCollection.Add(temp);
                }
            }

            // Infinity counts as 0 for each numeric field, and a field is written only when it
            // differs, with every write setting isXsSl. Example: de.fsqdl = +∞ against
            // deItem.fsqdl 2 writes 0 to both fsqdl and fsqdlOp.
            if (Convert.ToDouble(double.IsInfinity(de.fsqdl) ? 0d : de.fsqdl) != deItem.fsqdl)
            {
                deItem.fsqdl = (double.IsInfinity(de.fsqdl) ? 0d : de.fsqdl);
                deItem.fsqdlOp = (double.IsInfinity(de.fsqdl) ? 0d : de.fsqdl);
                isXsSl = true;    
            }
            if (Convert.ToDouble(double.IsInfinity(de.msbgjc) ? 0d : de.msbgjc) != deItem.msbgjc)
            {
                deItem.msbgjc = (double.IsInfinity(de.msbgjc) ? 0d : de.msbgjc);
                isXsSl = true;
            }
            if (Convert.ToDouble(double.IsInfinity(de.hjzfjc) ? 0d : de.hjzfjc) != deItem.hjzfjc)
            {
                deItem.hjzfjc = (double.IsInfinity(de.hjzfjc) ? 0d : de.hjzfjc);
                isXsSl = true;
            }
            if (Convert.ToDouble(double.IsInfinity(de.cyxmin) ? 0d : de.cyxmin) != deItem.cyxmin)
            {
                deItem.cyxmin = (double.IsInfinity(de.cyxmin) ? 0d : de.cyxmin);
                isXsSl = true;
            }
            if (Convert.ToDouble(double.IsInfinity(de.bgh) ? 0d : de.bgh) != deItem.bgh)
            {
                deItem.bgh = (double.IsInfinity(de.bgh) ? 0d : de.bgh);
                isXsSl = true;
            }
            if (Convert.ToDouble(double.IsInfinity(de.cyxmax) ? 0d : de.cyxmax) != deItem.cyxmax)
            {
                deItem.cyxmax = (double.IsInfinity(de.cyxmax) ? 0d : de.cyxmax);
                isXsSl = true;
            }
            // Empty or null texts never clear a value on the item; a text is copied only when it
            // is non-empty and differs.
            if (string.IsNullOrEmpty(de.calcExpr) == false && deItem.calcExpr != de.calcExpr)
            {
                deItem.calcExpr = de.calcExpr;
                isXsSl = true;
            }
            if (string.IsNullOrEmpty(de.calcExpr2Msg) == false && deItem.calcExpr2Msg != de.calcExpr2Msg)
            {
                deItem.calcExpr2Msg = de.calcExpr2Msg;
                isXsSl = true;
            }
            if (string.IsNullOrEmpty(de.calcExpr3Msg) == false && deItem.calcExpr3Msg != de.calcExpr3Msg)
            {
                deItem.calcExpr3Msg = de.calcExpr3Msg;
                isXsSl = true;
            }
            if (string.IsNullOrEmpty(de.calcExpr4Msg) == false && deItem.calcExpr4Msg != de.calcExpr4Msg)
            {
                deItem.calcExpr4Msg = de.calcExpr4Msg;
                isXsSl = true;
            }
            if (string.IsNullOrEmpty(de.calcExpr5Msg) == false && deItem.calcExpr5Msg != de.calcExpr5Msg)
            {
                deItem.calcExpr5Msg = de.calcExpr5Msg;
                isXsSl = true;
            }
            if (string.IsNullOrEmpty(de.jsgcdlbm) == false && deItem.jsgcdlbm != de.jsgcdlbm)
            {
                deItem.jsgcdlbm = de.jsgcdlbm;
                isXsSl = true;
            }
            if (string.IsNullOrEmpty(de.jsgcdl) == false && deItem.jsgcdl != de.jsgcdl)
            {
                deItem.jsgcdl = de.jsgcdl;
                isXsSl = true;
            }
            if (string.IsNullOrEmpty(de.jczjgcdl) == false && deItem.jczjgcdl != de.jczjgcdl)
            {
                deItem.jczjgcdl = de.jczjgcdl;
                isXsSl = true;
            }

            // A null gljjsfmszc leaves gljjsf alone; true maps to 1 and false to 0. A change also
            // resets jdglxs to 0 but does not set isXsSl.
            if (de.gljjsfmszc != null && (de.gljjsfmszc == true ? 1 : 0) != deItem.gljjsf)
            {
                deItem.gljjsf = (de.gljjsfmszc == true ? 1 : 0);
                deItem.jdglxs = 0;
            }
            // When fields changed but activeData() is null, the quantity comes from qdsl instead.
            // isXsSl is then cleared, so the merge below depends on isSl alone.
            if (isXsSl && deItem.activeData() == null)
            {
                deItem.fsqdl = qdsl;
                deItem.fsqdlOp = deItem.SetOfChuanChaJiSuContext.DecimalPlaces.FormatQdslByItem(qdsl, deItem);
                isXsSl = false;
            }


            // Example: a 合并 item with isSl true, qdsl 3 and QuantityOp1 10 gets factor 3 and
            // MergedQty 30. On the other path a factor of 0 becomes 1, so QuantityOp1 10 gives
            // MergedQty 10.
            if (deItem.mergeBhmsry == MergeXcNoBhMsMergeNo.合并 && (isXsSl || isSl))
            {
                deItem.MergedRateFactor = isSl ? qdsl : deItem.fsqdl;
                deItem.MergedQty = deItem.QuantityOp1 * deItem.MergedRateFactor;
            }
            else
            {
                deItem.MergedRateFactor = deItem.MergedRateFactor == 0 ? 1 : deItem.MergedRateFactor;
                deItem.MergedQty = deItem.QuantityOp1 * deItem.MergedRateFactor;
            }
        }
        /// <summary>
        /// Each XhlModel replaces any line with the same MaterialID. The old line is deleted with a
        /// CollectionClear notification, then a new HLItem filled by Data2HlItem is appended.
        /// </summary>
        private void Data2HlItems2(IEnumerable<Model.组价.XhlModel> materialDatas, HLList hlItems, string SpecialtyName, string debh, Dictionary<long, long> dict, IDocumentWorkspace workspace)
        {
            foreach (Model.组价.XhlModel hl in materialDatas)
            {
                var remove = hlItems.FirstOrDefault(m => m.MaterialID == hl.id);
                if (remove != null)
                {
                    hlItems.Delete(remove, NotifyType.CollectionClear);
                }
                var hlItem = new HLItem(getMaterealTypeList: workspace.MaterialTypeListLoader); 
                hlItem.MaterialID = hl.id;
                Data2HlItem(hl, hlItem, SpecialtyName, debh, dict, workspace);
                hlItems.Add(hlItem);           
            }
        }
        private void Data2HlItem(Model.组价.XhlModel hl, HLItem hlItem, string SpecialtyName, string debh, Dictionary<long, long> dict, IDocumentWorkspace workspace)
        {
            // When hl.gs has gcgf 1, hl.gs.sml and hl.gs.bh replace the passed specialty name and
            // code that go to hsgsmc and hsgsid.
            if (hl.gs?.gcgf == 1)
            {
                SpecialtyName = hl.gs.sml;
                debh = hl.gs.bh;
            }
            hlItem.BH = hl.bh;
            hlItem.pzjh = hl.pzjh;
            hlItem.Sid = hl.sid;
            hlItem.MaterialType = hl.type;
            hlItem.fsqdl = hl.qdl;
            hlItem.fsqdlOp = hlItem.fsqdl;
            hlItem.hsgsid = debh;
            hlItem.hsgsmc = SpecialtyName;
            hlItem.fscb = hl.cb;
            hlItem.fscbOp = hl.cb;
             // insert for query and set name 解决标记下拉列表显示问题 
            if(hl.clb.meta != null)
            {
                hlItem.mcldt = workspace.FindMaterialType(Convert.ToInt16(hl.clb.meta.dtId));
            }
            hlItem.mcldl = hlItem.JbMcldl;
            hlItem.mclxl = hlItem.JbMclxl;

            var curCalcUnitFactor = hlItem.SetOfChuanChaJiSuContext.CalcUnitFactor;
            var curProfession = hlItem.SetOfChuanChaJiSuContext.Profession;
            // Both prices come from the same spand, converted once for DwId and once for FbDwId.
            // If exactly one comes out 0, it is filled from the other: copied when the units are
            // equal, otherwise converted between them. Example: fsdj 12, fbdj 0 and equal units
            // give fbdj 12.
            hlItem.fsdj = curCalcUnitFactor.GetClSpandDecimal(Convert.ToDecimal(hl.spand), hlItem.DwId);
            hlItem.fbdj = curCalcUnitFactor.GetClSpandDecimal(Convert.ToDecimal(hl.spand), hlItem.FbDwId);
            if (hlItem.fbdj == 0 && hlItem.fsdj != 0)
            {
                if (hlItem.DwId == hlItem.FbDwId)
                    hlItem.fbdj = hlItem.fsdj;
                else
                    hlItem.fbdj = curCalcUnitFactor.ToSpandDecimal(Convert.ToDecimal(hl.spand), hlItem.DwId, hlItem.FbDwId, curProfession);
            }
            if (hlItem.fsdj == 0 && hlItem.fbdj != 0)//(bug:修复消耗量分摊的时候，副单价一直为0，消耗量分摊)

            {
                if (hlItem.DwId == hlItem.FbDwId)
                    hlItem.fsdj = hlItem.fbdj;
                else
                    hlItem.fsdj = curCalcUnitFactor.ToSpandDecimal(Convert.ToDecimal(hl.spand), hlItem.FbDwId, hlItem.DwId);
            }
            // sfdf null or 0 maps ysfg through GetClfgCode; any other value sets 材. fsf and Re are
            // 是 only for exactly 1, so sfdf 2 gives 材 with fsf 否.
            if (hl.sfdf == null || hl.sfdf == 0)
            {
                hlItem.ysfg = ModelConverter.GetClfgCode(hl.ysfg);
            }
            else
            {
                hlItem.ysfg = "材";
            }
            hlItem.Sfgdj = hl.sfgdj;
            hlItem.fscbsfxzgg = hl.sfxzgg;

            // sfxzgg 1 also sets the merge mode to 合并; any other value leaves the line's current
            // mode.
            if (hl.sfxzgg == 1)
            {
                hlItem.mergeBhmsry = MergeXcNoBhMsMergeNo.合并;
            }

            // Only sfclj 1 gives 不取定值; every other value, null included, gives 取定额定值.
            hlItem.sfclj = (hl.sfclj == 1 ? MaterialIspriceType.不取定值 : MaterialIspriceType.取定额定值);
            hlItem.zcbl = hl.zcbl;
            hlItem.MaterialNum = hl.dwcl;
            // When TableHelper.dataChange is set, it is invoked with the line and a null second
            // argument before the remaining fields are written.
            var dataChange = TableHelper.dataChange;
            if (dataChange != null)
                dataChange.DynamicInvoke(hlItem, null);
            hlItem.changeCode = hl.changeCode;
            hlItem.x01 = (int)hl.x01;
            // Discount is 1 minus the reduction, so 0.15 gives 0.85. An infinite reduction gives
            // 0, not 1.
            hlItem.Discount = (double.IsInfinity(hl.DiscountReduced) ? 0d : 1 - hl.DiscountReduced);
            hlItem.hlbm = hl.code;
            hlItem.MbzczjHlbm = hl.zczjCode;
            // A line is main material only when x01 is 1 and the entry's isZhuCaiLiao is true.
            hlItem.IsMainMaterial = hlItem.x01 == 1 && hl.isZhuCaiLiao;
            hlItem.fsf = hl.sfdf == 1 ? "是" : "否";
            hlItem.Re = hl.sfdf == 1 ? "是" : "否";
            hlItem.Cqffj = (double.IsInfinity(hl.cqffjf) ? 0d : hl.cqffjf);
            hlItem.cqffjOp = hlItem.Cqffj;
            hlItem.scxhl = (double.IsInfinity(hl.sl) ? 0d : hl.sl);
            hlItem.CqIndex = (hl.cqxh == null ? CqIndex.无 : (CqIndex)hl.cqxh);
            // XxlSql comes from the Quota row whose bh and RationSource match the line's Code and
            // SourceCodePart. Without a match, XxlSql keeps its value.
            var quota = TableHelper.Query<Quota>(Consts.Quota, Consts.Quota表名, r => r.bh == hlItem.Code && r.RationSource == hlItem.SourceCodePart,hlItem.Code);
            if (quota != null)
                hlItem.XxlSql = quota.Ration;
            hlItem.loss = hl.lossrate;
            hlItem.SfgdjOld = hl.hqgdj == 1;
            hlItem.sffbgs = hl.sffbgs;
        }
        /// <summary>
        /// Matches the entry whose ddl id, and then store id, equal the item's. The five
        /// expressions of that store's first GgcStores element are copied onto the item. No match,
        /// or an empty GgcStores, leaves the item unchanged.
        /// </summary>
        public static void SetYzgj(Model.工具类.预制构件.YzGjDe yzgjDe, XmItem deItem, IDocumentWorkspace workspace)
        {
            var ddl = yzgjDe.DdlCollection.FirstOrDefault(x => deItem.ddl.id == x.ddl.id);
            if (ddl != null)
            {
                var store = ddl.Store.FirstOrDefault(x => deItem.store.id == x.store.id);
                if (store != null)
                {
                    if (store.GgcStores.Length > 0)
                    {
                        var gg = store.GgcStores.FirstOrDefault();
                        deItem.calcExpr    = gg.calcExpr1;
                        deItem.calcExpr2Msg  = gg.calcExpr2;
                        deItem.calcExpr3Msg  = gg.calcExpr3;
                        deItem.calcExpr4Msg  = gg.calcExpr4;
                        deItem.calcExpr5Msg  = gg.calcExpr5;
                    }
                }
            }
        }
        #endregion
        #region ReGetHsOprs
        private string ReGetHsOprs(HsType hsType, string oldHsOprs, Dictionary<long, long> dict, ref long ident, ref string hldata)
        {
            if (string.IsNullOrWhiteSpace(oldHsOprs)) return oldHsOprs;
            string newHsOprs = string.Empty;
            string id = string.Empty;
            if (hsType == HsType.clhzjy)
            {
                newHsOprs = oldHsOprs;
                long identity = IDGenerator.GetNewId();
                Model.计价库.ZaJuItem zajuItem;
                foreach (string temp in oldHsOprs.Split(';'))
                {
                    if (long.TryParse(temp.Split(',')[0], out ident))
                    {
                        id = temp.Split(',')[2];
                        if (dict.ContainsKey(Convert.ToInt64(id)))
                        {
                            newHsOprs = newHsOprs.Replace(id, dict[Convert.ToInt64(id)].ToString());
                        }
                        else
                        {
                            zajuItem = this.DataContext.Workspace.ZaJuItemDataProvider.QueryItems().FirstOrDefault(n => n.RefFbBz == Convert.ToInt64(id));
                            if (zajuItem != null)
                            {
                                dict[Convert.ToInt64(id)] = identity;

                                hldata += "插入二号换算工料机占位码信息：语句== INSERT INTO ZaJu  (Id, FbBz, MaterialNum, LcId, LcBh, Code, TableCode, Name, Spec, Unit, PriceType, Price, Factor, Num, Total, UpdatedBy, UpdatedOn, IsTZ) \r\n VALUES ("     // 转换id
                                   + identity + "," + dict[Convert.ToInt64(id)] + ",'" + zajuItem.MaterialNum + "'" + "," + zajuItem.LcId + ",'" + zajuItem.LcBh + "'"
                                   + ",'" + zajuItem.Code + "'" + ",'" + zajuItem.TableCode + "'" + ",'" + zajuItem.Name + "'" + ",'" + zajuItem.Spec + "'" + ",'" + zajuItem.Unit + "'"
                                   + "," + zajuItem.PriceType + "," + zajuItem.Price + "," + zajuItem.Factor + "," + zajuItem.Num + "," + zajuItem.Total
                                   + ",'" + zajuItem.UpdatedBy + "'" + "," + zajuItem.UpdatedOn + "," + zajuItem.IsTZ + ") ;\r\n";
                                newHsOprs = newHsOprs.Replace(id, dict[Convert.ToInt64(id)].ToString());
                                identity++;
                            }
                        }
                    }
                }
            }
            else if (hsType == HsType.wcyjgchssm)
            {
                newHsOprs = oldHsOprs;
                foreach (string temp in oldHsOprs.Split(';'))
                {
                    id = temp.Split(',')[2];
                    if (dict.ContainsKey(Convert.ToInt64(id)))
                    {
                        newHsOprs = newHsOprs.Replace(id, dict[Convert.ToInt64(id)].ToString());
                    }
                }
            }
            return newHsOprs;
        }
        #endregion
        /// <summary>
        /// de's owner is marked Updated before the DataContext check, so this happens even when
        /// DataContext is null. After the check, the first GcgljsItem reference is re-posted, and
        /// the owner's QuantityGuidOp is cleared when de has a DataContext. Finally global
        /// processing is reset for de with the given kind, Add by default.
        /// </summary>
        private void AfterApplyDeAction(IDocumentWorkspace workspace, XmItem xmItem, InvokeDataActionKind kind = InvokeDataActionKind.Add)
        {
            (de.OwnerXmItem as XmItem).RowState = RowStates.Updated; 
            if (DataContext == null)
                return;
            GcgljsItem gcgljs = de.RefCollections.FirstOrDefault(t => t is GcgljsItem) as GcgljsItem;
            if (gcgljs != null)
                gcgljs.PostData(new NotifyArgs(gcgljs, NotifyType.EntityChanged));

            if (de.DataContext != null)
                de.OwnerXmItem.QuantityGuidOp = string.Empty;
            workspace.ResetGlobalDePerform(de as XmItem, kind);
        }
    }
}
