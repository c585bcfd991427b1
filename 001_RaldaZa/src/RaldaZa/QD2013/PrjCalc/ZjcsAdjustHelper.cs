/*
 * Computes an adjustment of measure fees for a Document and applies it. GetZjcsfyList matches each
 * sub-part work's normal catalogs against rule items from a locally cached config file, filtered
 * by specialty and project category, and turns the matches into ZjcsAdjustItem entries. AdjustZjcs
 * continues only if one entry carries a positive amount on rule node M5, 8 or 13. It then derives
 * a base from four fee totals and scales it, either by a total-price ratio or by the gch code
 * value. Finally it writes the base into a new fee table and flags the document for recalculation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDBusiness.文件调整;
using RaldaZa.QD2013.QDBusiness.文件调整.Derived_WjtzXm;

namespace RaldaZa.QD2013.PrjCalc
{
    public class ZjcsAdjustHelper
    {
        private ZjcsAdjustParam _param;
        /// <summary>
        /// Configured once in the constructor. GetZjcsfyList resets its SelectedFxgcs and reads its
        /// CsJgItem for the rate factor.
        /// </summary>
        private CsXmTzAssistHelper _csXmTzAssistHelper;

        public ZjcsAdjustHelper(ZjcsAdjustParam param)
        {
            this._param = param;
            this._csXmTzAssistHelper = new CsXmTzAssistHelper(new CsXmTzAssistParam()
            {
                AdjustCodeKind = param.ProjectCalctor.ZtfxOpt.adjustCodeKind,
                ProjectCalctor = param.ProjectCalctor,
                NeedCopy = false,
                Term = 1,
                NeedAutoCompleteCode = false,
                ShouldCalcCsxmXmlbAfterFJ = false
            });
        }

        /// <summary>
        /// Returns the cached config items whose 专业 and 项目类别 both equal the arguments exactly. The
        /// result is an empty list when the local file is missing or yields no items, never null.
        /// </summary>
        private List<CsXmWjtzXmCfgItem> GetConfig(string zy, string xmlb)
        {
            //暂时使用缓存的文件，不同步到服务器
            List<CsXmWjtzXmCfgItem> res = new List<CsXmWjtzXmCfgItem>();
            var mgr = this._param.ProjectCalctor.WjtzXmCfgMgr;
            var tres = mgr.GetLocalFileName("");
            if (System.IO.File.Exists(tres.LocalFile))
            {
                // The file's server path is registered with RecentServerFileProvider before the
                // local copy is read.
                mgr.RecentServerFileProvider.Add(tres.ServerPath);
                List<CsXmWjtzXmCfgItem> _res = CsXmWjtzXmCfgItem.GetItemsFrom(tres.LocalFile);
                if (_res != null && _res.Count > 0)
                {
                    res = _res.FindAll(x => x.专业 == zy && x.项目类别 == xmlb);
                    return res;
                }
            }

            return res;
        }

        /// <summary>
        /// 计算招济措施费项目列表
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="bl"></param>
        /// <returns></returns>
        public List<ZjcsAdjustItem> GetZjcsfyList(Document doc, string bl)
        {
            //招济措施费
            var zjcsCatalogList = new List<ZjcsAdjustItem>();
            // The works adjusted are the project's sub-part works.
            this._csXmTzAssistHelper.SelectedFxgcs.Clear();
            // The selection is cleared first so that units from an earlier call do not carry over
            // into this document.
            this._csXmTzAssistHelper.SelectedFxgcs.AddRange(doc.fbList);

            doc.FxgcRoot.ForeachFxgc(fxgc =>
            {
                // bl "土建" selects the TJ specialty name; any other value selects WA.Wrap.MC.
                var zy = bl == "土建" ? fxgc.TJ.ZYMC : fxgc.WA.Wrap.MC;
                var xmlb = fxgc.XMLBMC;

                var xmitems = this.GetConfig(zy, xmlb);
                // A unit with no config items for its specialty and category contributes no
                // entries.
                if (ListUtils.IsNullOrEmpty(xmitems)) return;

                // One IsEmptyCatalog item is enough. The added entry wraps a new Fxgc parented to
                // doc, with no FyItem and zero amounts, so it can never satisfy the check in
                // AdjustZjcs.
                var ifEmptyCatalog = xmitems.Find(x => x.IsEmptyCatalog);
                if (ifEmptyCatalog != null)
                {
                    //使用空目录
                    var emptyCatalog = new Fxgc
                    {
                        Parent = doc
                    };
                    var zjcsEmptyCatalog = new ZjcsAdjustItem(this._param)
                    {
                        GcCatalog = emptyCatalog,
                        IsCustomFl = true,
                        IsMatchConfig = true
                    };
                    zjcsCatalogList.Add(zjcsEmptyCatalog);
                }

                // Only the selected unit that is the outer fxgc unit is processed, so rules, fee
                // item, rate factor and catalogs all come from the same unit.
                this._csXmTzAssistHelper.ForEachSelectedFxgcs(fx =>
                {
                    if (!object.ReferenceEquals(fx, fxgc)) return;
                    // Defaults to 1.0, meaning no scaling, when no rate-adjustment item is found.
                    var fltz = 1.0;

                    // Uses the derive data of the selected normal fee-rate standard, or
                    // DeriveDataAll.Instance when none is selected. The factor is the first share
                    // code value of the result.
                    var fltzJjgdItem = this._csXmTzAssistHelper.CsJgItem.GetNewFltzJjgd(fx.MaineCatalog.rootNode.SelectedFlNormalGd != null ? fx.MaineCatalog.rootNode.SelectedFlNormalGd.Derivedata : DeriveDataAll.Instance);
                    if (fltzJjgdItem != null)
                    {
                        fltz = fltzJjgdItem.ResultValue.ShareCodeValues.GetDoubleValue(0);
                    }

                    fx.ForeachNormalGc(catalog =>
                    {
                        // The same amount is used to match the filters and as the base for the
                        // level "2" entry.
                        double jshj = catalog.JSGCZJ;
                        
                        var matchList = xmitems.FindAll(x => x.MatchFilter(catalog.Code, jshj));
                        // Level "5" takes precedence: the catalog gets a single entry, and its
                        // level "1" and "2" matches are ignored.
                        if (matchList.Exists(x => x.DwcLevel == "5"))
                        {
                            //旁站监理单位工程单列
                            zjcsCatalogList.Add(new ZjcsAdjustItem(this._param)
                            {
                                GcCatalog = catalog,
                                IsCustomFl = true,
                                IsMatchConfig = true
                            });
                        }
                        else if (matchList.Count > 0)
                        {
                            // Levels "1" and "2" are checked independently, so a catalog matching
                            // both gets three entries. Find uses only the first item of each
                            // level.
                            if (matchList.Exists(x => x.DwcLevel == "1")) //转出到单位工程项+单独列
                            {
                                var lastItem = matchList.Find(x => x.DwcLevel == "1");
                                // JudgeJsjs returns true for every item, so each level match adds
                                // its entries.
                                if (JudgeJsjs(lastItem, jshj))
                                {
                                    zjcsCatalogList.Add(new ZjcsAdjustItem(this._param)
                                    {
                                        GcCatalog = catalog,
                                        IsCustomFl = true,
                                        IsMatchConfig = true
                                    });
                                }
                            }

                            if (matchList.Exists(x => x.DwcLevel == "2")) //转出单位工程项+扣除+单独列
                            {
                                var lastItem = matchList.Find(x => x.DwcLevel == "2");

                                if (JudgeJsjs(lastItem, jshj))
                                {
                                    // Example: jshj 200000, fltz 1.0 and BlValue 1.5 give fl 1.5,
                                    // and HJ below becomes 200000 × 1.5 / 100 = 3000.
                                    double fl = fltz * lastItem.BlValue;
                                    //调整单位工程
                                    var zjcsCatalogItem = new ZjcsAdjustItem(this._param)
                                    {
                                        GcCatalog = catalog,
                                        JS = jshj,
                                        FL = fl,
                                        HJ = jshj * fl / 100,
                                        FyItem = fxgc.GetJjgCsfyFyItem(false),
                                        IsCustomFl = true,
                                        IsMatchConfig = true
                                    };
                                    zjcsCatalogList.Add(zjcsCatalogItem);

                                    //增加独立项
                                    var tmpitem = new ZjcsAdjustItem(this._param)
                                    {
                                        GcCatalog = catalog,
                                        FL = fl,
                                        XTFL = fl,
                                        IsMatchConfig = true
                                    };
                                    zjcsCatalogList.Add(tmpitem);
                                }
                            }
                        }

                    });

                });
            });

            return zjcsCatalogList;

        }
        
        /// <summary>
        /// The catalog only supplies its Document; the adjustment always covers the whole document.
        /// </summary>
        public void Execute(GcCatalog catalog, string bl)
        {
            this.AdjustZjcs(catalog.Document, bl);
        }

        //调整建设项目里面的措施费
        private void AdjustZjcs(Document doc, string bl)
        {
            var zjcsCatalogList = this.GetZjcsfyList(doc, bl);
            // Continues only when an entry has a catalog, a FyItem whose RuleNode code is M5, 8 or
            // 13, and HJ above 0. Otherwise nothing is changed, including LastJsfl.
            if (!zjcsCatalogList.Exists(x => x.GcCatalog != null && x.FyItem != null && x.FyItem.RuleNode != null && (x.FyItem.RuleNode.Code == "M5" || x.FyItem.RuleNode.Code == "8" || x.FyItem.RuleNode.Code == "13") && x.HJ > 0)) return;


            if (!doc.XMZAO.KeepLastJsfl) doc.XMZAO.LastJsfl = string.Empty;


            // The base is the sum of the unpriced and priced installation and civil-works fees.
            double jshj = doc.XMJGZAO.未计价安装费 + doc.XMJGZAO.已计价安装费 + doc.XMJGZAO.未计价土建费 + doc.XMJGZAO.已计价土建费;

            // The pre-adjustment base is recorded here, before the stage doubling and ratio
            // scaling. When KeepLastJsfl is set, the earlier value is kept unless it is 0 or less.
            if (!doc.XMZAO.KeepLastJsfl)
                doc.XMJGZAO.LastCsHjTzqJsfl = jshj;
            if (doc.XMJGZAO.LastCsHjTzqJsfl <= 0)
                doc.XMJGZAO.LastCsHjTzqJsfl = jshj;

            if (doc.XMJGZAO.PrjectIsStage)
                jshj = jshj * 2;

            if (doc.XMJGZAO.PrjectCalculateContext.RatioText == CalculateRatioFyType.ByTotalPrice.说明)
            {
                // Example: base 1000000 and ValueRatio 3 give 30000, which is then passed through
                // NumberUtils.GetFloat(2, …).
                jshj = jshj * (doc.XMJGZAO.PrjectCalculateContext.ValueRatio / 100);
                jshj = NumberUtils.GetFloat(2, jshj);
            }
            else if (doc.XMJGZAO.PrjectCalculateContext.RatioText == CalculateRatioFyType.ByBuild.说明)
            {
                double rennumber = 0.0;
                // jshj is reassigned inside this callback: the gch code value (NaN becomes 0)
                // times Ratio, for example 50 × 200 = 10000. The amounts used below therefore
                // depend on AdjustUnitForZjcsfy invoking the callback.
                CsXmHelper.AdjustUnitForZjcsfy(this._param.ProjectCalctor, doc, () =>
                {
                    doc.日志.进入方案();
                    CalcFunctions calcFunctions = new CalcFunctions(doc, null);
                    double d = calcFunctions.GetCodeValue("gch");
                    if (double.IsNaN(d))
                        d = 0.0;
                    rennumber = d;
                    jshj = rennumber * doc.XMJGZAO.PrjectCalculateContext.Ratio;
                    jshj = NumberUtils.GetFloat(2, jshj);
                    doc.日志.设置金额("每人、元", jshj);
                    doc.日志.退出方案();
                    return NumberUtils.GetFloat(2, jshj);
                });
                doc.XMJGZAO.AdjustCsHjTatalPriceForNewTj = false;
            }
            else if (doc.XMJGZAO.PrjectCalculateContext.RatioText != CalculateRatioFyType.ByTotalPrice.说明)
            {
                // This branch is reached only when RatioText matched neither known text, so this
                // inner test always holds and such documents always throw.
                if (doc.XMJGZAO.PrjectCalculateContext.RatioText != CalculateRatioFyType.ByBuild.说明)
                {
                    throw new Exception("表示措施费的行的标题不能被程序识别出来。应为1、总造价的百分比；2、按面积。表格中显示为：" + doc.XMJGZAO.PrjectCalculateContext.RatioText);
                }
            }
            // The new-total flag is cleared unless the fee tree holds one of the special
            // adjustment rows.
            if (!this.IsExeZzRgsmztz(doc))
            {
                doc.XMJGZAO.AdjustCsHjTatalPriceForNewTj = false;
            }



            // Builds a new fee table over the catalog's fee tree for 开发商计价. It is stored as 费用调整表
            // below.
            FyTable export = new FyTable(doc.XMJgCatalog.fytree, BusinessWork.开发商计价);


            // The price per square metre is the sum of what SetFyItemValue returns for the table
            // entries at 4, 5 and 6, each set from the same jshj.
            doc.XMJGZAO.每平方米综合单价 = (CsXmHelper.SetFyItemValue(export[4] as FyItem, jshj, false) + CsXmHelper.SetFyItemValue(export[5] as FyItem, jshj, false) + CsXmHelper.SetFyItemValue(export[6] as FyItem, jshj, false));
            doc.XMJGZAO.费用调整表 = export;
            // The UGJ item is looked up by the table's string form. 计费基数 comes from JFJS only when
            // an item is found, otherwise it is 0.
            UGjItem ugjItem = ProjectCalculatorFactory.PrjectCalculator.FindUGJItemByDisplayName(doc.XMJGZAO.费用调整表 + "", false);
            doc.XMJGZAO.计费基数 = ugjItem != null ? doc.XMJGZAO.费用调整表.JFJS(jshj, false, false) : 0.0;
            doc.yjb.分项工程采集();
            // Marks the document so that the next calculation pass recomputes it with the adjusted
            // values.
            doc.XMJGZAO.需要重新计算 = true;
        }

        private bool JudgeJsjs(CsXmWjtzXmCfgItem xmitem,double js)
        {
            return true;
        }

        /// <summary>
        /// 判断是否执行总包人管理费和职工教育经费调整
        /// </summary>
        /// <returns></returns>
        private bool IsExeZzRgsmztz(Document doc)
        {
            // Returns true at the first non-deleted row whose 预算序列号 is one of the five special row
            // symbols, and false otherwise.
            foreach (DataRow row in ((DataTable)doc.XMJgCatalog.fytree).Rows)
            {
                // Deleted rows are skipped because reading a field of a Deleted DataRow throws.
                if (row.RowState != DataRowState.Deleted)
                {
                    object obj1 = row[FyTable.预算序列号];

                    // + "" turns a DBNull or null cell into an empty string, which matches none of
                    // the cases.
                    switch (obj1 + "")
                    {
                        case SpecialRowSymbol.职工教育经费调整:
                        case SpecialRowSymbol.工程保险费调整:
                        case SpecialRowSymbol.人工费调整:
                        case SpecialRowSymbol.建筑场地占用费:
                        case SpecialRowSymbol.残土弃置费:
                            return true;
                    }
                }
            }
            return false;
        }



    }

    /// <summary>
    /// Passed to the helper and to every entry it creates. The helper reads ProjectCalctor for the
    /// adjust code kind and the config manager.
    /// </summary>
    public class ZjcsAdjustParam
    {
        public ProjectCalctor ProjectCalctor;
        public PrjectRule PrjectRule;
    }


    /// <summary>
    /// One adjustment entry. A level "2" adjustment entry fills JS, FL, HJ and FyItem, with HJ = JS
    /// × FL / 100. The standalone and other entries leave JS and HJ at 0.
    /// </summary>
    public class ZjcsAdjustItem
    {
        /// <summary>
        /// Kept from construction; each entry made in one GetZjcsfyList call gets the same
        /// parameter object.
        /// </summary>
        private ZjcsAdjustParam _param;

        public ZjcsAdjustItem(ZjcsAdjustParam param)
        {
            this._param = param;    
        }

        private GcCatalog _gccatalog;
        /// <summary>
        /// 项目信息
        /// </summary>
        public GcCatalog GcCatalog
        {
            get
            {
                return this._gccatalog;
            }
            set
            {
                this._gccatalog = value;
            }
        }

        private FyItem _fyitem;

        /// <summary>
        /// 费用项
        /// </summary>
        public FyItem FyItem
        {
            get
            {
                return this._fyitem;
            }
            set
            {
                this._fyitem = value;
            }
        }


        private bool _iscustomfl;
        /// <summary>
        /// 自定义费率
        /// </summary>
        public bool IsCustomFl
        {
            get
            {
                return this._iscustomfl;
            }
            set
            {
                this._iscustomfl = value;
            }
        }


        private bool _ismatchconfig;
        /// <summary>
        /// 符合配置文件
        /// </summary>
        public bool IsMatchConfig
        {
            get
            {
                return this._ismatchconfig;
            }
            set
            {
                this._ismatchconfig = value;
            }
        }

        private double _js;
        /// <summary>
        /// 计算基数(默认为单位工程的总造价即计算书的部分的金额)
        /// </summary>
        public double JS
        {
            get
            {
                return this._js;
            }
            set
            {
                this._js = value;
            }
        }

        private double _fl;
        /// <summary>
        /// 费率
        /// </summary>
        public double FL
        {
            get
            {
                return this._fl;
            }
            set
            {
                this._fl = value;
            }
        }

        /// <summary>
        /// Only the standalone level "2" entry sets this, to the same value as FL.
        /// </summary>
        private double _xtfl;
        /// <summary>
        /// 系统费率
        /// </summary>
        public double XTFL
        {
            get
            {
                return this._xtfl;
            }
            set
            {
                this._xtfl = value;
            }
        }

        private double _hj;
        /// <summary>
        /// 合计金额
        /// </summary>
        public double HJ
        {
            get
            {
                return this._hj;
            }
            set
            {
                this._hj = value;
            }
        }


    }
}
