/*
 * Applies deduction conversions described by KhsOpr to project items. ExecHs adjusts TxSL of
 * labour, material and machine items one at a time through an undoable Redo and writes a DeKhsLog
 * for the change. ExecHsOnQd rewrites the operation's target expression and runs it through
 * Execute twice, plain and with the "%保留原始数据" suffix. It then records an OprControlItemEx with
 * Result "1" and logs. Undo replays that recorded expression on a given project and removes the
 * entry, and Execute resolves an expression to a control item after creating parameters the
 * project lacks.
 */
using RaldaZa.QD2013.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 扣减换算功能实现类
    /// </summary>
    public static class KhsUtils
    {
        /// <summary>
        /// 执行扣减换算项个体操作
        /// </summary>
        /// <param name="dex">生成工料机项目</param>
        /// <param name="opr">定额扣减操作</param>
        /// <returns></returns>
        public static bool ExecHs(XmItem dex, KhsOpr opr)
        {
            var ret = false;
            HsOprHelper helper = new HsOprHelper(opr);

            // Shared worker for the three branches below. For each item, the deduction value sl is
            // computed from the source expression keys and the item's own data, and items giving 0
            // are skipped.
            Action<IEnumerable<HLItem>, double?> doHs = (list, fxs) =>
            {
                foreach (HLItem p in list)
                {
                    //定额扣减式值 = 扣减式 值计算
                    double sl = HsOprHelper.OperationalVal(opr.SourceExp.AssKeys, GlobalFilterFunctions.GetCkzbh(p.BH), (k,idents) => HsOprHelper.GetValueFromDEItem(k, p, idents));
                    if (sl != 0)
                    {
                        // With no factor the value is added as is; otherwise it is scaled by fxs
                        // percent. Example: TxSL 10, sl 4 and fxs 50 give 10 + 4 * 50 / 100 = 12.
                        // With fxs 100 the result equals TxSL + sl.
                        double? slNew = fxs == null ? p.TxSL + sl : p.TxSL + sl * fxs / 100;
                        Func<IMemento> Undo = () => ModifyUndo.MakeModifyUndo(p, HLC.TXSL, slNew);
                        //生成定额换算退订记录
                        Func<IMemento> log = () =>
                        {
                            DeKhsLog tlog = new DeKhsLog(opr.OperationName);
                            HsOprHelper.LogBaseData(p, tlog);
                            return DBFactory.GetRep<ISerialRep<DeKhsLog, long>>().Insert(tlog);
                        };
                        // Redo applies the new TxSL and writes the log, and its undo half reverts
                        // the value and writes a log as well. The loop stops at the first item
                        // whose Exec returns true, so at most one item is changed per call, and
                        // ret holds the last Exec outcome.
                        ret = HsOprHelper.Exec(new Redo(() =>
                             {
                                 ModifyUndo.Redo(Undo().GetReadeMementor());
                                 return log().GetReadeMementor();
                             }, () =>
                             {
                                 ModifyUndo.Undo(Undo());
                                 return log();
                             }));
                        if (ret)
                            break;
                    }
                }
            };
            // A non-empty FxbfFlag takes priority. Next comes a G match, or no IsMatch, with at
            // least two expression parameters. Everything else falls to the last branch.
            if (!string.IsNullOrEmpty(opr.FxbfFlag))
            {
                #region 扣减项目不为空
                Source sfxs = opr.SourceExp[opr.FxbfFlag];
                // A numeric source is a percentage applied to items of the HLFW.ZJ catalog. A
                // missing catalog or item list changes nothing and leaves ret false.
                if (sfxs is NumSource)
                {
                    double fxs = sfxs.ReadOne<double>(null);
                    GcCatalogHelper helper1 = new GcCatalogHelper(dex);
                    var catalog = helper1.GetFbInfoItem(HLFW.ZJ);
                    var list = catalog != null ? catalog.GetHLItems() : null;
                    if (list != null)
                        doHs(list, fxs);
                }
                else if (sfxs is StringSource)
                {//满足扣减项定额逻辑 走扣减项定额逻辑
                    var exp = sfxs.ReadOne<string>(null);
                    // A trailing "[name" or "[name.ext" part is stripped, and the rest names a DE
                    // in Dekws. That DE's GLItems receive the deduction at 100 percent, which is
                    // the unscaled value.
                    string fxbfDeName = (Regex.Replace(exp, @"\[\w+(\x2E\w+)?$", "")).Trim();
                    var dekws = dex.Dekws;
                    DEItem ret2 = dekws.OfType<DEItem>().Where(x => x.No == fxbfDeName).FirstOrDefault();
                    if (ret2 != null)
                    {
                        doHs(ret2.GLItems, 100);
                    }
                }
                #endregion
            }
			else if ((opr.IsMatch == null || opr.IsMatch(opr, GLSelect.G)) && helper.ExpPars.Count >= 2) //存在分费辅费时选择人工，如果不存在选中人工
            {
                #region 扣减工料机的人工,主料耗量,辅材
                // The second expression parameter selects the source, and only a numeric one acts,
                // on the HLFW.YJ catalog. Any other source type leaves ret false.
                Source sfxs = opr.SourceExp.KeySource(helper.ExpPars[1]);
                if (sfxs is NumSource)
                {
                    double fxs = sfxs.ReadOne<double>(null);
                    GcCatalogHelper helper1 = new GcCatalogHelper(dex);
                    var catalog = helper1.GetFbInfoItem(HLFW.YJ);
                    var list = catalog != null ? catalog.GetHLItems() : null;
                    if (list != null)
                        doHs(list, fxs);
                }
                #endregion
            }
            else
            {
                #region 扣减人料机的的人工,主料耗量,辅材
                GcCatalogHelper helper1 = new GcCatalogHelper(dex);
                var catalog = helper1.GetFbInfoItem(HLFW.YJ);
                var list = catalog != null ? catalog.GetHLItems() : null;
                if (list != null)
                {
                    var refrenceExpVal = 0.0;
                    var refrenceExp = dex.ConfigGlobals.Get<DivConfig>().Data.ExpResult;
                    // A non-zero reference value from the DivConfig expression narrows the items.
                    // With a result of 20, only items whose TxSL is at most 10 take part. Items
                    // with a null TxSL drop out because the lifted comparison is false. A zero or
                    // missing reference keeps every item.
                    if (!string.IsNullOrEmpty(refrenceExp))
                    {
                        refrenceExpVal = new ExpressionOpr(refrenceExp).Exp.Operational();
                    }
                    if (refrenceExpVal != 0)
                    {
                        list = list.Where(p => p.TxSL / refrenceExpVal <= 0.5).ToList();
                    }
                    doHs(list, null);
                }
                #endregion
            }
            return ret;
        }

        /// <summary>
        /// 扣减换算操作生成下级的定额操作
        /// </summary>
        /// <param name="qdx">清单项目工程文件</param>
        /// <param name="opr">定额扣减操作</param>
        /// <returns></returns>
        public static bool ExecHsOnQd(XmItem qdx, KhsOpr opr)
        {
            var ret = false;
            string repExp = opr.TargetExp.Exp;
            //找对应的定额换算操作添加为编控定额换算项操作
            var matches = Regex.Matches(repExp, @"(\\d+\x3A)?\w+\x5C\w+\x5C[^\x5C]+[.]((cnp)|(CNP))");
            bool IsDeModified = false;
            string mark = KhsOprMan.Instance.Mark;
            foreach (Match match in matches)
            {
                var dePath = match.Value;
                // Each matched .cnp path gets the mark inserted right after its last backslash, so
                // with mark "K" the path "x\y\z.cnp" becomes "x\y\Kz.cnp". String.Replace changes
                // every copy of that path in repExp.
                repExp = repExp.Replace(dePath, dePath.Insert(dePath.LastIndexOf(@"\") + 1, mark));
                if (GlobalConfigs.Get<BasicConfig>().Data.ChangeBgByKhs)
                {
                    IsDeModified = true;
                }
            }
            // When ChangeBgByKhs is on and at least one path matched, the marked text is dropped.
            // The mark is instead joined to the untouched target expression with the \x2F
            // separator.
            if (IsDeModified)
            {
                repExp = string.Format("{0}\x2F{1}", mark, opr.TargetExp.Exp);
            }
            if (!string.IsNullOrEmpty(opr.FxbfFlag))
            {
                #region 扣减项目明细
                // Called for each parameter of the rewritten expression. When the parameter names
                // a DE in the list project, a new DEItem numbered "{Code}:{Index}" is built from
                // the list file's item. It is added under the parent of every DE in the target
                // file's "分部分项" item whose number equals the GetLastIndex position. The name is
                // returned unchanged.
                Func<string, string> freplace = (fxbfDeName) =>
                {
                    var dekws = qdx.Dekws;
                    DEItem ret2 = dekws.OfType<DEItem>().Where(x => x.No == fxbfDeName).FirstOrDefault();

                    if (ret2 != null)
                    {
                        var index = ret2.Index;

                        var src = new XmItem(qdx.FilePath)[fxbfDeName];

                        var src1 = new XmItem((System.IO.Path.Combine(QDGlobalConfig.GcDir, repExp)))["分部分项"];


                        var sz = GetLastIndex(src1);

                        DEItem iteem = new DEItem() { Regulation = src.Regulation, No = src.Code + ":" + index, Name = ret2.Name, PSL = 1, GCLMC = ret2.GCLMC };

                        var list = src1.Dekws;

                        list.OfType<DEItem>().Where(p => p.No == sz).ForEach(p => p.Parent.TreeAdd(iteem));
                    }

                    return fxbfDeName;
                };
                var dvr = new ExpressionOpr(repExp);
                var pars = dvr.Pars;

                // Every parameter becomes a path of the form A:{name}\{name}\{name}.cnp, where all
                // three parts are the same parameter name because freplace returns its argument.
                repExp = dvr.RepString((p) =>
                {
                    if (pars.Contains(p))
                    {
                        var deName = freplace(p);
                        return string.Format("A:{0}\x5C{1}\x5C{2}.cnp", deName, p, deName);
                    }
                    return p;
                });

                #endregion

            }
            //给默认定额管理明细扣减项编号赋值
            string esamount = "";
            // The five IndentMarkNo values map to the letters A to E, used as a prefix. Any other
            // value, or an empty one, gives no prefix.
            if (!string.IsNullOrEmpty(qdx.IndentMarkNo))
            {
                esamount = System.String.Empty;
                if (qdx.IndentMarkNo == "zjf:")
                {
                    esamount = "A";
                }
                else if (qdx.IndentMarkNo == "rgf:")
                {
                    esamount = "B";
                }
                else if (qdx.IndentMarkNo == "clf:")
                {
                    esamount = "C";
                }
                else if (qdx.IndentMarkNo == "qtf:")
                {
                    esamount = "D";
                }
                else if (qdx.IndentMarkNo == "zcyq:")
                {
                    esamount = "E";
                }
            }
            // The suffix carries remark, submitter and ratio range, then StartCode, or EndCode
            // when StartCode is empty. IgnoreType follows in brackets unless it is empty or "无".
            // NormalizeSign runs over the expression and suffix, but not over the letter prefix or
            // the AttachInfo appended later.
            var exp = (string.IsNullOrEmpty(esamount) ? "" :esamount + ":") + KdhsUtils.NormalizeSign(repExp + string.Format(@"|系数{0}≈{1}{2}-{3}{4}{5}"
                      , opr.Remark, opr.SubmitName, opr.RatioRange, (!string.IsNullOrEmpty(opr.StartCode) ? opr.StartCode : opr.EndCode), 
                      (!string.IsNullOrEmpty(opr.IgnoreType) && !opr.IgnoreType.Equals("无") ? "[" + opr.IgnoreType + "]" : ""),
                      opr.CanZGZJStr));

            if (!string.IsNullOrEmpty(qdx.AttachInfo))
            {
                exp +="||"+qdx.AttachInfo;
            }
            // The suffixed Execute runs only after the plain one succeeds. Both must succeed
            // before the control entry is added, the project saved and the log written.
            if (Execute(qdx, exp)
                && Execute(qdx, exp + "%保留原始数据"))
            {
                #region 添加扩展操作
                // The clone's Set receives a callback that calls Undo for this project. The new
                // entry holds the full expression in Oexp with Result "1", which is what Undo
                // later searches for.
                qdx.ThisClone().Set(qdx.OprControls, (undo) => Undo(qdx, undo))
                    .Add(new OprControlItemEx() { Oexp = exp, Result = "1", Name = opr.OperationName });
                Func<IMemento> r = () => { qdx.SavePostpon(); return null; };
                Func<IMemento> r2 = () => { qdx.SaveDEItemsPostpon(); return null; };
                HsOprHelper.Exec(new Redo(r, r2)).Destroy();
                QDDbServices.ExeForEachs();
                ret = true;
                //生成定额换算退订记录
                Func<IMemento> log = () =>
                {
                    DeKhsLog tlog = new DeKhsLog(opr.OperationName);
                    // HashName holds Base64 text, which is decoded as UTF-8 into the log's GCQDDM.
                    tlog.GCQDDM = Encoding.UTF8.GetString(Convert.FromBase64String(qdx.HashName));
                    tlog.DEBGCMB = repExp;
                    return DBFactory.GetRep<ISerialRep<DeKhsLog, long>>().Insert(tlog);
                };
                log().Destroy();
                #endregion
            }
            return ret;
        }


        private static string GetLastIndex(XmItem src1)
        {
            // Returns null when the current project has no "扣减项" mark record. Otherwise the DE
            // with the highest Fooder decides the position. A TmBHMarkNode Fooder gives
            // "{Index}:{Keep+1}", a TmBHMarkNode one level up gives "{ConfigType}:{Keep+1}", and
            // anything else gives "{Index}:0". Example: Index 3 and Keep 4 give "3:5".
            var tiaomu = QDGlobalConfig.Xmtj.DEFIndentMarkRds.Where(p => p.Name == "扣减项").FirstOrDefault();
            if (tiaomu != null)
            {
                var result = src1.Dekws;

                var target = result.OfType<DEItem>().OrderByDescending(p => p.Fooder).FirstOrDefault();

                var bes = "";

                if (target != null && target.Fooder is TmBHMarkNode)
                {
                    bes = tiaomu.Index +":" + (((TmBHMarkNode)target.Fooder).Keep + 1);
                }
                else if (target != null && target.Fooder != null && target.Fooder.Fooder is TmBHMarkNode)
                {
                    bes = ((TmBHMarkNode)target.Fooder.Fooder).ConfigType + ":" + (((TmBHMarkNode)target.Fooder.Fooder).Keep + 1);
                }
                else
                {
                    //找不到扣减项目 添加到本文件的索引0下
                    bes = tiaomu.Index + ":0";
                }
                return bes;
            }
            return null;
        }

        /// <summary>
        /// 解除定额换算
        /// </summary>
        /// <param name="xmItem"></param>
        /// <param name="undo"></param>
        /// <returns></returns>
        private static bool Undo(XmItem xmItem, XmItem undo)
        {
            var ret = new Func<IMemento>(() =>
            {
                // Takes the first control entry with Result "1" and strips a trailing "%保留原始数据".
                // Both Execute calls below therefore start from the plain expression.
                var toRemove = xmItem.OprControls.Where(x => x.Result == "1").Select(x => x.Oexp).FirstOrDefault();
                var undoString = toRemove != null && toRemove.EndsWith("%保留原始数据")
                    ? toRemove.Remove(toRemove.Length - "%保留原始数据".Length)
                    : toRemove;
                Func<IMemento> r1 = () => { undo.SimpleClone(true).SavePostpon(); return null; };
                Func<IMemento> r2 = () => { undo.SaveDEItemsPostpon(); return null; };
                // Only when both runs succeed are the saves made, the first Result "1" entry
                // removed from the undo project's controls and a log written. Otherwise null comes
                // back and nothing is pushed onto the undo stack.
                if (Execute(undo, undoString)
                    && Execute(undo, undoString + "%保留原始数据"))
                {
                    HsOprHelper.Exec(new Redo(r1, r2)).Destroy();
                    QDDbServices.ExeForEachs();
                    //从工程定额操作控制项中清除扩展操作
                    var set = undo.OprControls;
                    set.Remove(set.Where(x => x.Result == "1").FirstOrDefault());
                    //生成定额换算退订记录
                    xmItem.DivisionName = null;
                    Func<IMemento> _log = () =>
                    {
                        BaseDeHsLog hsLog = new BaseDeHsLog(toRemove);
                        DeHsHelper.LogBaseData(xmItem, hsLog);
                        return DBFactory.GetRep<ISerialRep<BaseDeHsLog, long>>().Insert(hsLog);
                    };
                    return _log().GetReadeMementor();
                   
                }
                return null;
            }
                );
            var log = ret();
            if (log != null)
                ModifyUndo.AddUndo(log);
            return log != null;
        }

        /// <summary>
        /// A true result only means a control item was found for the expression. A failed
        /// InnerOperator removes the produced item but still returns true.
        /// </summary>
        private static bool Execute(XmItem xmItem, string exp)
        {
            OprControlItemEx oprControlItem = HsOprHelper.GetOprControlItem(xmItem, exp);
            if (oprControlItem == null)
                return false;
            ExpressionOpr opr = new ExpressionOpr(oprControlItem.Name);
            // Each parameter the project lacks is created first by a recursive Execute, whose
            // expression carries that parameter's From and To names from the control item.
            foreach (var expPar in opr.Pars)
                if (xmItem[expPar] == null)
                Execute(xmItem, expPar + string.Format("%From={0}&To={1}"
                , oprControlItem.ElementName[expPar], oprControlItem.ElementHashName[expPar]));
            OptionHashProvider.ReplaceOprs(opr, oprControlItem.ElementHashName);
            //执行操作,如果失败则从工程项目中移除释放对象
            if (!HsOprHelper.InnerOperator(xmItem, opr, QDBConstDefine.FolderNames.AutoTongzhou, QDBConstDefine.FolderNames.AutoTongzhou, oprControlItem.Name, ".cnp"))
                xmItem.Remove(xmItem[oprControlItem.Name]);
            return true;
        }
        /// <summary>
        /// 判断是否锁定材料单价
        /// </summary>
        /// <param name="dex">生成工料机项目</param>
        /// <param name="opr">定额扣减操作</param>
        /// <returns></returns>
        public static bool IsLockCLDJ(XmItem dex, KhsOpr opr)
        {
            bool isLock = false;
            Action<HLItem> action = p =>
            {
                // Each visited item overwrites isLock, so the result reflects the last item with
                // non-zero TxSL rather than any of them.
                isLock = p.Dwj != null && p.Dwj.Value != 0;
            };

            // A null IsMatch or a G match checks the HLFW.CJ catalog. Otherwise an A match checks
            // GL items of every DE whose Mcbh is "1001000010".
            if (opr.IsMatch == null || opr.IsMatch(opr, GLSelect.G))
            {
                GcCatalogHelper helper = new GcCatalogHelper(dex);
                GcCatalog catalog = helper.GetFbInfoItem(HLFW.CJ);
                if (catalog != null)
                {
                    catalog.GetHlItems().Where(p => p.TxSL != 0).ForEach(action);
                }
            }
            else if (opr.IsMatch == null || opr.IsMatch(opr, GLSelect.A))
            {
                var list = dex.Dekws.OfType<DEItem>().SelectMany(x => x.GLItems).Where(x => x.TxSL != 0 && GlobalFilterFunctions.GetMcbh(x.BH) == "1001000010").ToList();
                list.ForEach(action);
            }

            return isLock;
        }

    }
}
