/*
 * Adjusts the safety-fee rows (those flagged IsAqwmsgf) of a document's works so that their
 * amounts fit the base left over from each catalog's total. Execute collects an AqwmsgAdjustItem
 * copy of each row from the work lists that the document options enable, and gives each copy its
 * control-price base (KZJ). It then twice spreads the catalog's surplus over the copies by
 * system-rate share and runs DiffAqwmHj. Last, it resets system rates and lets each copy's Update
 * write HJ back to its row. Copies hold the row's values, so nothing reaches a row before Update.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using System.Linq;
using RaldaZa.Framework;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// 安全文明施工费分费率的调整规则计算器
    /// </summary>
    public class AqwmsgfAdjustHelper
    {
        /// <summary>
        /// Rule and calculator given to every AqwmsgAdjustItem this helper creates; IsJzByFxgc,
        /// UpdateCatalogAqwmItem and ResetSysFl read it.
        /// </summary>
        private AqwmsgfAdjustParam _param;

        public AqwmsgfAdjustHelper(AqwmsgfAdjustParam param)
        {
            this._param = param;
        }

        /// <summary>
        /// The catalog's parent must be the Document: with any other parent doc is null and reading
        /// its options fails.
        /// </summary>
        public void Execute(GcCatalog catalog)
        {
            var doc = catalog.Parent as Document;
            var aqwmCatalogList = GetAqwmsgfList(doc);
            // With no safety rows in the enabled lists nothing changes, not even the rate reset at
            // the end.
            if (aqwmCatalogList.Count == 0) return;

            // Under the per-bill rule with a work-level safety fee, the rows keep their rates and
            // the pass ends before any amount is adjusted or written.
            if (IsJzByFxgc(doc))
            {
                HaveModifyFlByBase(doc);
                return;
            }

            // The catalog total is the base that the building/installation copies' KZJ values are
            // measured against.
            var hj = catalog.HJ;

            // KZJ must be filled before the sums below read it.
            UpdateCatalogAqwmItem(aqwmCatalogList);



            var newAqwmHj = aqwmCatalogList.Sum(n => n.HJ);

            // Only building/installation copies (IsJZorAZ) count toward the used base.
            var sumJzJs = aqwmCatalogList
                .Where(p => p.IsJZorAZ == true)
                .Sum(n => n.KZJ);
            // Example: hj 1000 and sumJzJs 800 give diff 200; a copy with XTFL 2 under catalog.FL
            // 10 gets HJ = 200 * 2 / 90 ≈ 4.44. The amount is replaced, not added to, and copies
            // from the pricing-category list keep theirs.
            if (sumJzJs < hj)
            {
                var diff = hj - sumJzJs;
                //剩余的基础转换为临时设施费
                aqwmCatalogList.ForEach(aq =>
                {
                    if (aq.IsJJLBAndFj == false)
                    {
                        var per = aq.XTFL / (100 - catalog.FL);
                        aq.HJ = diff * per;
                    }
                });
            }

            // Only copies whose amount the user did not set are summed, so aqwmHj - kzjAqwmHj
            // inside DiffAqwmHj is the total of the user-set amounts.
            var kzjAqwmHj = aqwmCatalogList.Where(n => n.IsCanAdjust == true)
                .Sum(n => n.HJ);
            newAqwmHj = aqwmCatalogList.Sum(n => n.HJ);
            DiffAqwmHj(aqwmCatalogList, newAqwmHj, kzjAqwmHj);

            //第二步调整安全文明施工费的分费率
            hj = catalog.HJ;
            // Second pass: KZJ is unchanged, so the same spread again replaces the
            // non-pricing-category amounts before DiffAqwmHj runs once more.
            sumJzJs = aqwmCatalogList.Where(p => p.IsJZorAZ == true).Sum(n => n.KZJ);

            if (sumJzJs < hj)
            {
                var diff = hj - sumJzJs;
                //剩余的基础转换为临时设施费
                aqwmCatalogList.ForEach(aq =>
                {
                    if (aq.IsJJLBAndFj == false)
                    {
                        var per = aq.XTFL / (100 - catalog.FL);
                        aq.HJ = diff * per;
                    }
                });
            }



            var kzjAqwmHjLast = aqwmCatalogList.Where(n => n.IsCanAdjust == true)
                .Sum(n => n.HJ);

            newAqwmHj = aqwmCatalogList.Sum(n => n.HJ);

            DiffAqwmHj(aqwmCatalogList, newAqwmHj, kzjAqwmHjLast);

            // Rates are reset before the limit helper runs and before any amount is written to a
            // row.
            ResetSysFl(doc);
            AdjustLimitAqwmsgf(doc);
            // Only here do the adjusted amounts reach the fee rows.
            foreach (var aq in aqwmCatalogList)
            {
                aq.Update();
            }
        }

        /// <summary>
        /// 对比方案明细: after the whole project is calculated, the safety fee of each catalog directly under the
        /// project is set against its base and adjusted (Execute).
        /// </summary>
        public void 对比方案明细(Document doc)
        {
            if (doc == null)
                return;
            // Each call collects rows from the whole document rather than from the catalog, so the
            // same rows are adjusted once per top-level catalog, each time against that catalog's
            // total.
            foreach (var catalog in doc.Catalogs)
            {
                this.Execute(catalog);
            }
        }

        /// <summary>
        /// Builds one copy per flagged row of each enabled list. Building/installation copies get
        /// IsJZorAZ and other-item copies get IsJJLBAndFj; the rest get neither. A work found in
        /// two lists yields two copies.
        /// </summary>
        private List<AqwmsgAdjustItem> GetAqwmsgfList(Document doc)
        {
            List<AqwmsgAdjustItem> aqwmCatalogList = new List<AqwmsgAdjustItem>();
            var model = doc.Options.Aqwmsgf;
            if (model.Jzazgc)
            {
                doc.jzazList.ForEach(x => x.GetAllSubItems().ForEach(p =>
                {
                    if (p.IsAqwmsgf == true)
                        aqwmCatalogList.Add(new AqwmsgAdjustItem(this._param) { IsJZorAZ = true }.Load(p));
                }));
            }
            if (model.JjlbGcAndFj)
            {
                doc.qtxmList.ForEach(x => x.GetAllSubItems().ForEach(p =>
                {
                    if (p.IsAqwmsgf == true)
                        aqwmCatalogList.Add(new AqwmsgAdjustItem(this._param) { IsJJLBAndFj = true }.Load(p));
                }));
            }
            if (model.QypzGc)
            {
                doc.gczjList.ForEach(x => x.GetAllSubItems().ForEach(p =>
                {
                    if (p.IsAqwmsgf == true)
                        aqwmCatalogList.Add(new AqwmsgAdjustItem(this._param).Load(p));
                }));
            }
            if (model.QtGc)
            {
                doc.otherGcList.ForEach(x => x.GetAllSubItems().ForEach(p =>
                {
                    if (p.IsAqwmsgf == true)
                        aqwmCatalogList.Add(new AqwmsgAdjustItem(this._param).Load(p));
                }));
            }
            if (model.Fbfx)
            {
                doc.fbList.ForEach(x => x.GetAllSubItems().ForEach(p =>
                {
                    if (p.IsAqwmsgf == true)
                        aqwmCatalogList.Add(new AqwmsgAdjustItem(this._param).Load(p));
                }));
            }
            return aqwmCatalogList;
        }

        /// <summary>
        /// True only under the per-bill rule when the document carries a work-level safety fee.
        /// </summary>
        private bool IsJzByFxgc(Document doc)
        {
            return this._param.PrjectRule == PrjectRule.BYQDDRULE && doc.HasGcAqf;
        }

        #region 按清单调整
        /// <summary>
        /// Zeroes each safety row's base and takes its rate from a companion: for sub-parts the
        /// row's jx item, for other works the work's own FL. The work's TSFY or FEE is kept as a
        /// temporary value that is cleared on calculation.
        /// </summary>
        private void HaveModifyFlByBase(Document doc)
        {
            doc.fbList.ForEach(p => p.GetAllSubItems().ForEach(fx =>
            {
                fx.GetJxfyItems().ForEach(jis =>
                {
                    var aqwmsgf = jis.aqf;
                    if (aqwmsgf.IsAqwmsgf == true)
                    {
                        aqwmsgf.BeginEdit();
                        aqwmsgf.BASE = 0;
                        aqwmsgf.FL = jis.jx.FL;
                        jis.js.keepPropertyTemporaryValue("TSFY", fx.TSFY, TempValueClearType.HaveCalculate);
                        aqwmsgf.EndEdit();
                    }
                });
            }));

            doc.otherGcList.ForEach(p => p.GetAllSubItems().ForEach(fx =>
            {
                fx.jxfyItems.ForEach(aqwmsgf =>
                {
                    if (aqwmsgf.IsAqwmsgf == true)
                    {
                        aqwmsgf.BeginEdit();
                        aqwmsgf.BASE = 0;
                        aqwmsgf.FL = fx.FL;
                        // The list entry's grandparent must be a Zb whose parent is a TsfyItem;
                        // otherwise the cast gives null and the call throws.
                        var tsfyOrZb = p.Parent.Parent;
                        ((tsfyOrZb as Zb).Parent as TsfyItem).keepPropertyTemporaryValue("FEE", fx.FEE, TempValueClearType.HaveCalculate);
                        aqwmsgf.EndEdit();
                    }
                });
            }));
        }
        #endregion
        #region 计算后处理
        /// <summary>
        /// KZJ is the GetNewFlFx rate for unit and sub-part catalogs while jjlbgcqdCount is set;
        /// otherwise it is (HJ - CLFY) * (100 - FL) / 100. Example: HJ 1000, CLFY 200 and FL 10
        /// give 800 * 90 / 100 = 720.
        /// </summary>
        private void UpdateCatalogAqwmItem(IEnumerable<AqwmsgAdjustItem> aqwmCatalogList)
        {
            aqwmCatalogList.ForEach(aqAdj =>
            {
                var cat = aqAdj.GcCatalog;
                if ((cat.TypeEnum == GcTypeEnum.Dw || cat.TypeEnum == GcTypeEnum.Fbfx)
                    && this._param.ProjectCalctor.jjlbgcqdCount == true)
                {
                    aqAdj.KZJ = GetNewFlFx(aqAdj.Fyitem);
                }
                else
                {
                    aqAdj.KZJ = (cat.HJ - cat.CLFY) * (100 - cat.FL) / 100;
                }
            });
        }

        /// <summary>
        /// Returns the sum of all copies' amounts when sumJzJs is zero, else the given newAqwmHj.
        /// </summary>
        private double GetNewSumAqwmHj(IEnumerable<AqwmsgAdjustItem> aqwmCatalogList, double newAqwmHj, double sumJzJs)
        {
            if (sumJzJs == 0)
            {
                return aqwmCatalogList.Sum(n => n.HJ);
            }

            return newAqwmHj;
        }

        /// <summary>
        /// 计算应计安全文明施工费 和 控制价调整值的差异额
        /// </summary>
        /// <param name="aqwmCataloglist"></param>
        /// <param name="aqwmHj"></param>
        /// <param name="kzjAqwmHj"></param>
        private void DiffAqwmHj(IEnumerable<AqwmsgAdjustItem> aqwmCataloglist, double aqwmHj, double kzjAqwmHj)
        {
            // Nothing changes unless num is negative.
            var c = aqwmCataloglist.Count();
            var num = aqwmHj - kzjAqwmHj;
            var fl = aqwmCataloglist.Sum(n => n.FL);
            if (num < 0)  //则新值小于控制价
            {
                var hj = aqwmCataloglist.Sum(n => n.HJ);
                var isOk = false;
                // The query is lazy and is re-sorted on each pass. Because it is sorted by HJ from
                // high to low, whenever any copy reaches a threshold the largest copy does, so the
                // copy changed is always the largest adjustable one.
                var aqwmList = aqwmCataloglist.Where(n => n.IsCanAdjust == true)
                    .OrderByDescending(p => p.HJ);

                Action<double> doAdjustIt = (cj) =>
                {
                    aqwmList.ForEach(aq =>
                    {
                        // ForEach cannot break, so once a copy is changed this return skips the
                        // remaining copies.
                        if (isOk) return;

                        if (aq.HJ >= cj)
                        {
                            // Example: JS 100, FL 2 and cj 0.01 give HJ = 100 + 0.01 * 2 / 100 =
                            // 100.0002.
                            aq.HJ = aq.JS + cj * aq.FL / 100;
                            isOk = true;
                        }
                    });
                };

                // Thresholds rise from 0.01 by 0.01 steps, then jump to 10 and 1000. Since the
                // largest copy is tested first, failing at the small steps means it is below them,
                // so the later thresholds fail too.
                for (var i = 0.01; i <= 0.06; i += 0.01)
                {
                    doAdjustIt(i);
                    if (isOk) break;
                }

                if (!isOk)
                {
                    doAdjustIt(10);
                    if (!isOk)
                    {
                        doAdjustIt(1000);
                    }
                }
                if (!isOk)
                {
                    var cha = aqwmHj - kzjAqwmHj;
                    var hj2 = aqwmCataloglist.Where(p => p.IsCanAdjust == true).Sum(n => n.HJ);
                    var aqf = aqwmCataloglist.Where(p => p.IsCanAdjust == true).OrderByDescending(p => p.HJ).FirstOrDefault();
                    // Fallback scales the largest adjustable copy by the gap over the other
                    // adjustable amounts. Example: cha -1, hj2 0.01 and largest 0.008 give 0.008 *
                    // -1 / 0.002 = -4.
                    aqf.HJ = aqf.HJ * cha / (hj2 - aqf.HJ);
                    isOk = true;
                }
            }
        }

        /// <summary>
        /// Under the per-bill rule the sub-part fee rows are reset; otherwise the cost-summary rows
        /// are. In both cases only rows of type 1 whose name contains 安全 are reset, first the
        /// system rate and then the base.
        /// </summary>
        private void ResetSysFl(Document doc)
        {
            if (this._param.PrjectRule == PrjectRule.BYQDDRULE)
            {
                doc.fxgclist.ForEach(fxi =>
                {
                    fxi.fxfyList.ForEach(fx =>
                    {
                        if (fx.TYPE == 1 && fx.NAME.Contains("安全"))
                        {
                            FxSysItmeHelper.ResetSysFl(fx);
                            FxSysItmeHelper.ResetBase(fx);
                        }

                    });


                });
                return;
            }

            doc.gczjList.ForEach(wc =>
            {
                wc.wcfyList.ForEach(wcf =>
                {
                    if (wcf.TYPE == 1 && wcf.NAME.Contains("安全"))
                    {
                        FxSysItmeHelper.ResetSysFl(wcf);
                        FxSysItmeHelper.ResetBase(wcf);
                    }
                });
            });
        }

        private void AdjustLimitAqwmsgf(Document doc)
        {
            Aqwmsgfupdatehelper.qd(doc);
        }



        #endregion
        

        #region 狭义的系统变更 及 兼修改本的变更方法
        public void LockAndAdjustAqwmsgf(DocumentAqwmsgfOption option, GcCatalog gcCatalog)
        {
            // Max picks the greatest safety row by FyItem's own ordering.
            var fyitem = gcCatalog.GetJxfyItems().Max(n => n.aqf);
            var fl = fyitem.FL;

            switch (option.Type)
            {
                // Control-price mode: the virtual material fee is the option amount minus the
                // current material fee. Example: Dwaqf 5000 and CLFY 3000 give 2000. The fee comes
                // from the catalog, or from the unit for a sub-part, once calculated, else from
                // the row.
                case ProjectCalctor.AqwmsgfType.KZJ:

                    fyitem.VirtualValue4FL = -1;
                    fyitem.GetPropertyDefaultValue("CLFY");//获取一个分费属性默认值

                    if (gcCatalog.TypeEnum == GcTypeEnum.Dw)
                    {
                        var clfy = gcCatalog.HaveCalculate == true ? gcCatalog.CLFY : fyitem.CLFY;
                        //将剩余的  金额转移为材料费

                        fyitem.VirtualValue4Clfy = option.Dwaqf - clfy;
                    }
                    else if (gcCatalog.TypeEnum == GcTypeEnum.Fbfx)
                    {
                        // A sub-part's parent must be an Fxgc under a Dwgc; otherwise the cast
                        // gives null.
                        var dw = (gcCatalog.Parent as Fxgc).Parent as Dwgc;
                        var clfy = dw.HaveCalculate == true ? dw.CLFY : fyitem.CLFY;

                        fyitem.VirtualValue4Clfy = option.Dwaqf - clfy;
                    }
                    else
                    {
                        fyitem.VirtualValue4Clfy = option.Jzazaqf - gcCatalog.CLFY;
                    }


                    break;
                case ProjectCalctor.AqwmsgfType.PT:
                    //强制重置一些  （设置 材料费 和 分费率是 始终不变）
                    fyitem.VirtualValue4FL = -1;
                    fyitem.VirtualValue4Clfy = -1;

                    break;
                // Custom mode holds the current rate as both real and virtual rate and moves the
                // rest of Zdyaqf into the material fee.
                case ProjectCalctor.AqwmsgfType.ZDY:
                    //锁定 单位取费模板FL不变   将剩余的 转移为 材料费
                    fyitem.FL = fl;
                    fyitem.VirtualValue4FL = fl;
                    fyitem.GetPropertyDefaultValue("CLFY");//获取一个分费属性默认值
                    fyitem.VirtualValue4Clfy = option.Zdyaqf - gcCatalog.CLFY;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Sets the catalog's rate to the document's safety-fee option rate; the catalog must sit
        /// under an Fxgc whose grandparent is the Document.
        /// </summary>
        private void LockAqwmsgfByKzjFl(GcCatalog cat)
        {
            var doc = (cat.Parent as Fxgc).Parent.Parent as Document;

            var fl = doc.Options.Aqwmsgf.Fl;
            cat.FL = fl;

        }

        public void LockAndAdjustAqwmsgfDwNew(GcCatalog cat, bool useKzjfl = false)
        {
            LockAqwmsgfByKzjFl(cat);
            AutoAdjustAqwmsgfDwNew(cat, true);
        }

        /// <summary>
        /// The rate is locked first so that the adjust step reads the locked rate; true is always
        /// passed, whatever useKzjfl holds.
        /// </summary>
        public void LockAndAdjustAqwmsgfDw(GcCatalog cat, bool useKzjfl = false)
        {
            LockAqwmsgfByKzjFl(cat);
            AutoAdjustAqwmsgfDw(cat, true);
        }

        public void LockAndAdjustAqwmsgfFx(GcCatalog cat, bool useKzjfl = false)
        {
            LockAqwmsgfByKzjFl(cat);
            AutoAdjustAqwmsgfFx(cat, true);
        }

        private void AutoAdjustAqwmsgfDwNew(GcCatalog catalog, bool useKzjfl)
        {
        }

        private void AutoAdjustAqwmsgfDw(GcCatalog catalog, bool useKzjfl)
        {
            var doc = (catalog.Parent as Fxgc).Parent.Parent as Document;
            var options = doc.Options.Aqwmsgf;
            var dw = (catalog.Parent as Fxgc).Parent as Dwgc;
            var catName = catalog.Parent.Name;
            // Chooses, among the unit's sub-parts named like the catalog's parent, the highest
            // ComplexIdNumber; Max throws if none matches.
            var complexIds = dw.FBFXList.Where(p => p.NAME == catName)
                .Max(p => p.ComplexIdNumber);


            var fxgcAqwms = new List<Fxgc>();


            // All of the adjustment runs only while the second-adjustment option is off.
            if (options.TwiceAdj == false)
            {
                dw.FBFXList.ForEach(fx =>
                {
                    if (fx.ComplexIdNumber == complexIds)
                    {
                        fx.GetAllSubItems().ForEach(p => { fxgcAqwms.Add(p); });

                        fx.GetJxfyItems().ForEach(fy =>
                        {
                            if (fy.aqf.IsAqwmsgf == true)
                            {
                                var fl_sys = catalog.FL;

                                fy.aqf.VirtualValue4FL = fl_sys;
                            }
                        });
                    }
                });

                var aqwmList = new List<AqwmsgAdjustItem>();
                fxgcAqwms.ForEach(p => p.GetJxfyItems().ForEach(jis =>
                {
                    var aqwmsgf = jis.aqf;
                    if (aqwmsgf.IsAqwmsgf == false) return;
                    // These copies skip Load, so JS, FL, XTFL, HJ and all flags start at zero or
                    // false rather than at the row's values.
                    aqwmList.Add(new AqwmsgAdjustItem(this._param) { Fyitem = aqwmsgf, GcCatalog = jis.js });
                }));

                if (aqwmList.Count == 0) return;
                var newAqwmHj = aqwmList.Sum(n => n.HJ);
                var sumJzJs = aqwmList.Where(p => p.IsJZorAZ == true).Sum(n => n.KZJ);
                // The unit's base is HJ once calculated, else QDHJ, the same as UnitBase.
                if (sumJzJs < (dw.HaveCalculate == true ? dw.HJ : dw.QDHJ))
                {
                    var diff = (dw.HaveCalculate == true ? dw.HJ : dw.QDHJ) - sumJzJs;
                    //剩余的基础转换为临时设施费
                    aqwmList.ForEach(aq =>
                    {
                        if (aq.IsJJLBAndFj == false)
                        {
                            var per = aq.XTFL / (100 - dw.FL);
                            aq.HJ = diff * per;
                        }
                    });
                }

                var kzjAqwmHj = aqwmList.Where(n => n.IsCanAdjust == true)
                    .Sum(n => n.HJ);
                newAqwmHj = aqwmList.Sum(n => n.HJ);
                DiffAqwmHj(aqwmList, newAqwmHj, kzjAqwmHj);

                //第二步调整安全文明施工费的分费率
                var dwHj = dw.HaveCalculate == true ? dw.HJ : dw.QDHJ;
                sumJzJs = aqwmList.Where(p => p.IsJZorAZ == true).Sum(n => n.KZJ);

                if (sumJzJs < dwHj)
                {
                    var diff = dwHj - sumJzJs;
                    //剩余的基础转换为临时设施费
                    aqwmList.ForEach(aq =>
                    {
                        if (aq.IsJJLBAndFj == false)
                        {
                            var per = aq.XTFL / (100 - dw.FL);
                            aq.HJ = diff * per;
                        }
                    });
                }

                var kzjAqwmHjLast = aqwmList.Where(n => n.IsCanAdjust == true)
                    .Sum(n => n.HJ);

                newAqwmHj = aqwmList.Sum(n => n.HJ);

                DiffAqwmHj(aqwmList, newAqwmHj, kzjAqwmHjLast);

                foreach (var aq in aqwmList)
                {
                    aq.Update();
                }

                // Each matching sub-part overwrites both sums, so the last matching one wins.
                // sumJine is the greatest row amount (HSJXHJ * K / 100 when K is positive, else
                // RJ). Example: HSJXHJ 10000 and K 2 give 200.
                var sumJine = 0.0;
                var sumFl = 0.0;
                dw.FBFXList.ForEach(fx =>
                {
                    if (fx.ComplexIdNumber == complexIds)
                    {
                        sumJine = fx.GetJxfyItems().Max(p => p.aqf.K > 0 ? fx.HSJXHJ * p.aqf.K / 100 : p.aqf.RJ);
                        var qtTemp = fx.GetJxfyItems().Max(p => p.jx.FL * fx.HSJXHJ / 100);
                        sumFl = qtTemp + sumJine;
                    }
                });


                // When the sub-part amount exceeds the copies' total, the unit's safety row takes
                // the difference in RJ. Its rate shifts by sumFl as a percent of dw.HJ minus the
                // largest copy rate; example: sumFl 300, dw.HJ 10000 and largest rate 0 give FL +=
                // 3.
                if (sumJine > aqwmList.Sum(p => p.HJ))
                {
                    var aqwmsgf = dw.GetJxfyItems().Max(p => p.aqf);
                    aqwmsgf.RJ += sumJine - aqwmList.Sum(p => p.HJ);
                    aqwmsgf.FL += -(aqwmList.Max(p => p.FL) - (sumFl / dw.HJ * 100));
                    aqwmsgf.VirtualValue4FL = aqwmsgf.FL;
                }
            }
        }

        private void AutoAdjustAqwmsgfFx(GcCatalog catalog, bool useKzjfl)
        {
        }

        #region 替身组件  
        internal static double UnitBase(GcCatalog dw)
        {
            return dw.HaveCalculate == true ? dw.HJ : dw.QDHJ;
        }
        /// <summary>
        /// Example: a calculated HJ of 20000 and fl 3 give 600.
        /// </summary>
        internal static double PercentOfUnitBase(GcCatalog dw, double fl)
        {
            return UnitBase(dw) * fl / 100;
        }    
        /// <summary>
        /// Steps the rate down from 100 by 0.01 until the rounded JS + CLFY * rate / 100 is at most
        /// TempValue4Rj, and returns that rate. Example: JS 100, CLFY 1000 and TempValue4Rj 150
        /// stop near 5. With no match the loop ends at about zero.
        /// </summary>
        private double GetNewFlFx(FyItem aqwmsgf)
        {
            double csjine = aqwmsgf.JS;
            double cscailiaofei = aqwmsgf.CLFY;
            double flnew = 0;
            double newRj = 0;
            for (flnew = 100; flnew > 0; flnew -= 0.01)
            {
                newRj = csjine + cscailiaofei * flnew / 100;
                newRj = newRj.Round();
                if (newRj <= aqwmsgf.TempValue4Rj)
                    break;
            }
            return flnew;
        }
        internal static void SetAqfRate(GcCatalog cat, double fl)
        {
            // Max is used only to visit each row and assign the rate, and its result is discarded;
            // a catalog with no rows makes Max throw.
            cat.GetJxfyItems().Max(p => p.aqf.FL = fl);
        }
        internal static void SetAqfVirtualRate(GcCatalog cat, double fl)
        {
            cat.GetJxfyItems().Max(p => p.aqf.VirtualValue4FL = fl);
        }
        #endregion
        #endregion
    }



    public partial class ProjectCalctor
    {
        /// <summary>
        /// How the safety fee is held (DocumentAqwmsgfOption.Type): plain, at the control price, at a user's amount.
        /// </summary>
        public enum AqwmsgfType
        {
            PT,
            KZJ,
            ZDY,
        }

        /// <summary>
        /// 计价类别工程清单计数: the unit and sub-part catalogs' safety fee is held at a rate (GetNewFlFx) rather than an
        /// amount.
        /// </summary>
        public bool jjlbgcqdCount { get; set; }
    }

    /// <summary>
    /// Filled in by the caller and shared, not copied, by the helper and every copy it makes.
    /// </summary>
    public class AqwmsgfAdjustParam
    {
        public ProjectCalctor ProjectCalctor;
        public PrjectRule PrjectRule;

    }

    /// <summary>
    /// A working copy of one safety-fee row; the helper changes HJ here and Update writes it back.
    /// </summary>
    public class AqwmsgAdjustItem
    {
        public bool AllowAutoFl 
        { get; set; }

        /// <summary>
        /// Control-price base, set by UpdateCatalogAqwmItem and summed for building/installation
        /// copies.
        /// </summary>
        public double KZJ
        {
            get; set;
        }

        public bool IsCustomFl
        {
            get; set;
        }

        public bool IsCustomHj
        {
            get; set;
        }

        /// <summary>
        /// Set by Load to the inverse of IsCustomHj; DiffAqwmHj sums and changes only copies where
        /// this is true.
        /// </summary>
        public bool IsCanAdjust
        {
            get; set;
        }

        public bool IsJZorAZ
        {
            get; set;
        }

        public bool IsJJLBAndFj
        {
            get; set;
        }

        public double JS
        {
            get; set;
        }

        public double FL
        {
            get; set;
        }

        /// <summary>
        /// System rate; its share of (100 - catalog rate) sets this copy's part of the spread
        /// surplus.
        /// </summary>
        public double XTFL
        {
            get; set;
        }

        public double HJ
        {
            get;set;
        }

        public RaldaZa.QD2013.Model.GcCatalog GcCatalog
        {
            get; set;
        }

        public RaldaZa.QD2013.Model.FyItem Fyitem
        {
            get; set;
        }
        private AqwmsgfAdjustParam _param;

        public AqwmsgAdjustItem(AqwmsgfAdjustParam param)
        {
            this._param = param;
        }

        private double GetCsJs(GcCatalog gcCatalog, FyItem fyitem)
        {
            double csJs;
            // Same formula as the non-rate branch of UpdateCatalogAqwmItem; example: HJ 1000, CLFY
            // 200 and FL 10 give 720.
            csJs = (gcCatalog.HJ - gcCatalog.CLFY) * (100 - gcCatalog.FL) / 100;

            return csJs;
        }
        
        #region 费用调整 及 保存值等功能
     
        public void Update()
        {
            // The adjusted amount goes to the fee row; an item without a row changes nothing.
            if (this.Fyitem != null)
                this.Fyitem.HJ = this.HJ;
        }

        /// <summary>
        /// Takes the work and its (first) safety-fee row, with the row's base, rate, system rate and amount; a
        /// row whose amount the user set is not adjusted.
        /// </summary>
        public AqwmsgAdjustItem Load(Fxgc work)
        {
            this.GcCatalog = work;
            // Only the first row is taken. A work without rows leaves every value at its default
            // and Fyitem null.
            this.Fyitem = work.jxfyItems.FirstOrDefault();
            if (this.Fyitem != null)
            {
                this.JS = this.Fyitem.BASE;
                this.FL = this.Fyitem.FL;
                this.XTFL = this.Fyitem.XTFL;
                this.HJ = this.Fyitem.HJ;
                this.IsCustomFl = this.Fyitem.IsCustomFl;
                this.IsCustomHj = this.Fyitem.IsCustomHj;
                this.IsCanAdjust = !this.Fyitem.IsCustomHj;
            }
            return this;
        }
        #endregion
    }
}
