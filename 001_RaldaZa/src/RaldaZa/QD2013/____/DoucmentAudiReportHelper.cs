using RaldaZa.QD2013.Model;
using DevExpress.XtraRichEdit;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Diagnostics;
using System.Windows;
using DevExpress.XtraVerticalGrid.Rows;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RaldaZa.QD2013.编制说明
{
    /// <summary>
    /// 循环处理data
    /// </summary>
    public class DoucmentAudiReportHelper : DecimalOperation, IDisposable
    {
        private IDocumentWorkspace _workspace;
        private FilterState _filter;
        /// <summary>
        /// GenerateData takes the per-listing path only when this is -1; any other value builds
        /// project-level fee rows instead.
        /// </summary>
        private int _hzjPointValue;

        public DoucmentAudiReportHelper(IDocumentWorkspace workspace, FilterState filter)
        {
            _workspace = workspace;
            _filter = filter;
        }

        #region 报表数据信息
        /// <summary>
        /// 单项工程列表
        /// </summary>
        public List<GcCatalogInfo> DxgcInfos { get; set; }
        /// <summary>
        /// 单位工程列表
        /// </summary>
        public List<GcCatalogInfo> DwgcInfos { get; set; }
        /// <summary>
        /// 费用表是否存在清单列表
        /// </summary>
        public Dictionary<string, bool> RationsDic { get; set; }
        /// <summary>
        /// 多个清单/模型的算量列表
        /// </summary>
        public Dictionary<string, bool> ListingsDic { get; set; }

        /// <summary>
        /// 是否存在同费用表
        /// </summary>
        public bool IsHaveTongSj { get; set; }
        #endregion

        /// <summary>
        /// 生成单项工程的基本信息
        /// </summary>
        public void GenerateGcCatalogInfoData()
        {
            // Both lists are rebuilt on each call. GenerateData runs this first because later
            // steps search these lists and add to them.
            DxgcInfos = new List<GcCatalogInfo>();
            DwgcInfos = new List<GcCatalogInfo>();
            //获取全部单项工程的名称，估算金额，送检金额
            List<Ration> rationList = _workspace._Invoker.SpreadsheetActiveWorkBook.QdContext.ProjectRation.LoadAllListing(null);
            foreach (var r in rationList)
            {
                if (!(r.LastChild is Dxgc))
                {
                    continue;
                }
                Ration ration = r.GroupContent as Ration;
                Ration rationTemp = null;
                // Both start at 0, so a row of neither handled type keeps 0 and 0 and is skipped
                // before rationTemp, still null, is used.
                double? shje = 0;
                double? sqje = 0;

                if (ration is GcbqTzGcTree)
                {
                    rationTemp = ration;
                    shje = rationTemp.GcbqTzGc.JE;

                }
                else if (ration is XxbTree)
                {
                    rationTemp = ration;
                    shje = rationTemp.DxgcXxb.ZXJS;
                    // With MnUint 0 the estimated amount is the last ration's ZXJS; otherwise it
                    // is LastCJ.
                    sqje = ration.Sj.MnUint == 0 ? rationTemp.Sj.LastRationXxb.ZXJS : rationTemp.Sj.LastCJ;
                }
                //金额为空 金额为0
                if (IsFitShowCondition(shje, sqje))
                {
                    continue;
                }

                string content = rationTemp.Content;
                // For CzType 4 the first two characters of Content are kept and a fixed suffix is
                // added; Content shorter than two characters throws.
                if (r.CzType == 4)
                {
                    //材料A类，汇总到 变更洽商中
                    content = content.Substring(0, 2) + "项目" + "(A类材料品种)";
                }
                // The direction goes into IsIncrease and the size of the change into
                // IncreaseOrDecreaseJe.
                GcCatalogInfo g = new GcCatalogInfo { Mc = content, IsIncrease = r.IsIncrease(sqje, shje), IncreaseOrDecreaseJe = rationTemp.MathFabs(rationTemp.SubSelf(shje, sqje)) };
                DxgcInfos.Add(g);
            }

            // Only rows with num = 1 whose CallContent contains ",分项工程" are read.
            DataTable dataTable = Do.Execs.GetDataTable("SELECT id,gc AS dxgc,gc1 AS dwgc,gc2,fylb, fyxm, fyje, f1, f2,num, PXH, ProjectID, IsZDGC, IsTemp,content  FROM Fees WHERE CallContent LIKE '%,分项工程%' AND num =1 ORDER BY fylb or (PXH * 1.0);");
            DataRowCollection rows = dataTable.Rows;
            foreach (DataRow dr in rows)
            {
                string dwgcMc = Convert.ToString(dr["dwgc"]);
                string gc2 = Convert.ToString(dr["gc2"]);

                GcCatalogInfo g = new GcCatalogInfo();

                // The name is dwgc followed by gc2. A name seen before is skipped, so each appears
                // once, with no amount or direction set.
                if (DwgcInfos.Exists(p => p.Mc == dwgcMc + gc2)) continue;//已存在，跳过，只要取到值即可
                g.Mc = dwgcMc + gc2;
                DwgcInfos.Add(g);
            }
        }
        /// <summary>
        /// 是否满足显示条件
        /// </summary>
        /// <param name="shje"></param>
        /// <param name="sqje"></param>
        /// <returns></returns>
        private bool IsFitShowCondition(double? shje, double? sqje)
        {
            return shje == null || sqje == null || (shje == 0 && sqje == 0);
        }

        #region 修缮来源

        /// <summary>
        /// 附项工程列表
        /// </summary>
        public List<FxgcInfo> FxgcInfos { get; set; }
        #endregion
        private void GenerateXmItemInfoData()
        {
            var XmItemList = new List<XmItem>();
            _workspace.View.ActiveTreeView.Export.ExportXmQdItemList(bzsm: true);//编制说明中需要核定后批准数据，因此取生成时为“核定后批准数据”的数据
            if (XmItemList.Count == 0)
            {
                return;
            }
            var q = from x in XmItemList
                    where x.IsGc
                    select x into p
                    group p by p.BelongDxgc into p
                    select p;
            List<GcCatalogInfo> sortInfos;
            foreach (var p in q)
            {
                var fxgcInfo = new FxgcInfo { DxgcMc = p.Key };
                var qbyDwgc = from y in p
                              group y by y.BelongDwgc;
                foreach (var y in qbyDwgc)
                {
                    FxgcInfos[0].DwgcMc = y.Key;
                    GenerateQdDataByXmList(y.ToList(), fxgcInfo);
                }
                //单位排序 
                sortInfos = DwgcInfos.OrderBy(x => x.Mc).ToList();
                // The sorted copy is written back into the same list instance rather than
                // replacing it, so other holders of the list see the new order.
                DwgcInfos.Clear();
                foreach (var K in sortInfos)
                {
                    DwgcInfos.Add(K);
                }
            }
            //单项排序
            sortInfos = DxgcInfos.OrderBy(x => x.Mc).ToList();
            DxgcInfos.Clear();
            foreach (var K in sortInfos)
            {
                DxgcInfos.Add(K);

            }
        }

        private void GenerateQdDataByXmList(List<XmItem> xmList, FxgcInfo fxgcInfo)
        {
            // A null or empty list adds nothing.
            if (xmList == null || xmList.Count == 0)
            {
                return;
            }
            //获取清单项
            var qdItemList = (from x in xmList
                              where x.IsQd && !x.IsZxj && x.Lx == 1
                              let sj = x.QdXmData.SJ.QdXmSj
                              select new
                              {
                                  // The item named 清单计价差异 gets an estimated unit price of 0.
                                  // Otherwise MnUint 0 reads the last sub-listing unit price, and
                                  // any other value reads LastCJ.
                                  MC = x.QdXmData.GPMC,
                                  CJ = x.GetName(x.QdXmData) == "清单计价差异" ? 0 : (sj.MnUint == 0 ? sj.GetLastSubQdInfo("单价").LCSJ : sj.LastCJ),
                                  SJ = sj.Unit == 0 ? sj.GetLastSubQdInfo("单价", LastSubQdLoadMod.AllFindScope).LCSJ : sj.CJ,
                                  SQGCL = sj.MnUint == 0 ? sj.GetLastSubQdInfo("工程量").LCSJ : sj.ShowGcl,
                                  SHGCL = sj.MnUint == 0 ? sj.GetLastSubQdInfo("工程量", LastSubQdLoadMod.AllFindScope).LCSJ : sj.ShowGcl,
                                  SortIndex = x.QdXmData.PXH
                              }).ToList();
            // Items with Content 变更洽商, or derived from 签证与索赔, are left out; the estimated and
            // audited quantities both take ShowGcl.
            var qt = from x in xmList
                     where x.IsQt && x.Content != "变更洽商" && x.DeriveFromQdItem.Content != "签证与索赔"
                     let dsj = x.QtXmData.DSJ.XmHb
                     select new
                     {
                         MC = dsj.Mc,
                         CJ = dsj.DwfyData.DQSJFY,
                         SJ = dsj.DwfyData.Je,
                         SQGCL = x.QtXmData.DSJ.ShowGcl,
                         SHGCL = x.QtXmData.DSJ.ShowGcl,
                         SortIndex = x.QtXmData.PXH
                     };
            // Both projections have the same member names, order and types, so they are one
            // anonymous type and AddRange accepts them.
            qdItemList.AddRange(qt.ToList());

            foreach (var q in qdItemList.OrderBy(p => p.SortIndex))
            {
                //得到 相加金额  相加工程量 金额  变更增减金额
                double sqje = q.CJ * q.SQGCL,
                    shje = q.SJ * q.SHGCL;
                // Example: CJ 10 × SQGCL 3 = 30 and SJ 12 × SHGCL 2 = 24, which adds 54 to the
                // running total.
                double je = sqje + shje;
                // The total is kept as text and reparsed on each row; a null starting value parses
                // as 0.
                fxgcInfo.IncreaseOrDecreaseJe = (Convert.ToDouble(fxgcInfo.IncreaseOrDecreaseJe) + je).ToString();

            }
        }
        private string GetShyyPlus(string sqje, string shje, string sqgcl, string shgcl)
        {
            string returnValue = "";
            if (string.IsNullOrEmpty(sqje))
            {
                sqje = "0";
            }
            if (string.IsNullOrEmpty(sqgcl))
            {
                sqgcl = "0";
            }

            if (Convert.ToDouble(sqje) != Convert.ToDouble(shje) && Convert.ToDouble(sqgcl) != Convert.ToDouble(shgcl) && Convert.ToDouble(shgcl) > 0)
            {
                returnValue = "其中，工程量增（减）" + System.Math.Abs(Convert.ToDouble(shgcl) - Convert.ToDouble(sqgcl));
            }
            return returnValue;
        }

        /// <summary>
        /// 增加指标参数，直接从indexmessage表取值
        /// </summary>
        private void GenerateZjcsInfoData()
        {
            // PXH * 1.0 forces a numeric sort, so PXH "10" comes after "9".
            DataTable dataTable = Do.Execs.GetDataTable("SELECT id,gc AS dxgc,gc1 AS dwgc,gc2,content,gc3,qtfy as fyje, fylb, fyxm, f1, f2,PXH, ProjectID, IsZDGC, IsTemp  FROM Fees WHERE CallContent LIKE '%IndexMessage%' AND old=0 AND num =1 ORDER BY (PXH * 1.0);");
            // SortIndex numbers the rows from 1 in query order.
            short sortIndex = 1;
            DataRowCollection rows = dataTable.Rows;
            foreach (DataRow dr in rows)
            {
                string content = Convert.ToString(dr["content"]);
                string dxgcMc = Convert.ToString(dr["dxgc"]);
                string dwgcMc = Convert.ToString(dr["dwgc"]);
                string gc2 = Convert.ToString(dr["gc2"]);
                string je = Convert.ToString(dr["fyje"]);

                // content must hold a JSON object. A missing key reads as null, which Convert
                // turns into 0 or an empty string.
                JObject jo = (JObject)JsonConvert.DeserializeObject(content);
                int prevValue = Convert.ToInt32(jo["prevIndexValue"]);
                int curValue = Convert.ToInt32(jo["curIndexValue"]);
                string zbName = Convert.ToString(jo["zbName"]);

                ZjcsItem p = new ZjcsItem();
                p.Zbmc = zbName;
                p.Unit = Convert.ToString(jo["unit"]);
                p.Je = je;
                // Example: prev 40 and cur 50 give "40/50.00".
                p.Cs = prevValue.ToString() + "/" + curValue.ToString("0.00");
                // Percent change against the previous value: |40 − 50| × 100 / 40 = "25.00"; the
                // result is "N/A" when the previous value is 0.
                p.Csbh = (prevValue == 0 ? "N/A" : (Math.Abs(prevValue - curValue) * 100.0 / prevValue).ToString("0.00"));
                try
                {
                    // Cost per unit at the current value, e.g. je 1000 / 50 = "20.00".
                    p.Jszjcsfy = (Convert.ToDouble(je) / Convert.ToDouble(curValue)).ToString("0.00");
                }
                catch (DivideByZeroException)
                {
                    p.Jszjcsfy = "N/A";
                }
                // That cost per unit times the previous value: 20.00 × 40 = "800.00".
                p.Cszjcsfy = (Convert.ToDouble(p.Jszjcsfy) * prevValue).ToString("0.00");
                p.SortIndex = sortIndex++;
                p.BelongDxgc = dxgcMc;
                p.BelongDwgc = dwgcMc;
                //单项工程金额
                DxgcInfos.Find(x => x.Mc == dxgcMc).IncreaseOrDecreaseJe = (Convert.ToDouble(DxgcInfos.Find(x => x.Mc == dxgcMc).IncreaseOrDecreaseJe) + Convert.ToDouble(p.Cszjcsfy) - prevValue).ToString();
                //单位工程金额
                DwgcInfos.Find(x => x.Mc == gc2).IncreaseOrDecreaseJe = (Convert.ToDouble(DwgcInfos.Find(x => x.Mc == gc2).IncreaseOrDecreaseJe) + Convert.ToDouble(p.Cszjcsfy) - prevValue).ToString();
                //附项工程总和
                FxgcInfos[0].IncreaseOrDecreaseJe = (Convert.ToDouble(FxgcInfos[0].IncreaseOrDecreaseJe) + Convert.ToDouble(p.Cszjcsfy) - prevValue).ToString();

                FxgcInfos[0].ZjcsList.Add(p);

            }
        }

        private void GenerateQtxmInfoData()
        {
            // q is deferred, so each FirstOrDefault, Sum and ToList below runs the query again
            // over LoadAllRationFyItems.
            var q = from x in _workspace._Invoker.SpreadsheetActiveWorkBook.QdContext.CxXxj.LoadAllRationFyItems()
                    let ration = x.GroupContent as Ration
                    where ration.ContentTypeValue == ContentKind.单位工程提取类型.GetEnumValue()
                    where x.ContentKind == ContentKind.其它项类型.GetEnumValue().ToString()
                    let xmhb = x.Jss.XmHb as XmHb
                    select new QtxmItem
                    {
                        Mc = ration.Remark,
                        XH = ration.ShowRowNumContent,
                        JLDW = xmhb.Remark,
                        Gcl = xmhb.Gcl.ToString(),
                        Sqde = xmhb.Sqgcl,
                        Sqje = xmhb.Sqje,
                        Zjcsfy = x.Zjcsfy,
                        Shde = xmhb.Gcl,
                        Shje = xmhb.Je,
                        BelongDxgc = x.GcTreeCurPartFyInfo.GetDxgc.Remark,
                        BelongFxgc = ration.Remark
                    };
            //单项工程金额
            DxgcInfos.Find(x => x.Mc == q.FirstOrDefault().BelongDxgc).IncreaseOrDecreaseJe = q.Sum(x => Convert.ToDouble(x.IncreaseOrDecreaseJe)).ToString();
            //单位工程金额
            DwgcInfos.Find(x => x.Mc == q.FirstOrDefault().BelongFxgc).IncreaseOrDecreaseJe = q.Sum(x => Convert.ToDouble(x.IncreaseOrDecreaseJe)).ToString();
            //附项工程总和
            FxgcInfos[0].IncreaseOrDecreaseJe = q.Sum(x => Convert.ToDouble(x.IncreaseOrDecreaseJe)).ToString();

            // Replaces the list outright, so items appended earlier are dropped.
            FxgcInfos[0].QtxmZxList = q.ToList();
        }

        /// <summary>
        /// 生成不老收费的数据，其它费、规费、税金
        /// </summary>
        /// <param name="fylb">费用类别</param>
        private void GenerateFyItemInfoData(string fylb)
        {
            //根节点
            var gctrees = _workspace._Invoker.SpreadsheetActiveWorkBook.QdContext.GcGranularity.ReadGcTreeLevel(Do.GcbqAppId(), gch: "项目级费用");
            // Every item must be a GcCatalog; the as cast gives null otherwise.
            foreach (var p in gctrees.Items.Select(x => x as GcCatalog))
            {
                // DoAction runs before the children step so its rows are already present for that
                // step's name check.
                DoAction(fylb, p);
                // The seed item shows quantity 1.00, with the estimated and audited amounts both
                // equal to p.Je.
                GenerateFyItemChildrenInfoData(fylb, new QtxmItem { Mc = p.Remark, Gcl = "1.00", Sqje = p.Je.ToString(), Zjcsfy = "", Shde = "1.00", Shje = p.Je.ToString(), IncreaseOrDecreaseJe = "" });
            }
            //根节点下的子节点
            foreach (var p in gctrees.Items.Select(x => x as GcCatalog).SelectMany(x => x.ChildrenDJ).Select(x => x as GcCatalog))
            {
                DoAction(fylb, p);
            }

        }
        /// <summary>
        /// 方法体   项目级费用不包含其他项目  只包含规费、税金、专业工程暂估价
        /// </summary>
        /// <param name="fylb"></param>
        /// <param name="p"></param>
        private void DoAction(string fylb, GcCatalog p)
        {
            // A level set to 统计 matches only fees whose column equals the parent's Remark; any
            // other value keeps all fees at that level.
            string dxgc = p.Gc, dwgc = p.Gc2, fxgc = p.Gc3;
            //条件： 费用类型满足 fylb = "02" 表示其它费用
            //如果 单项工程或 单位工程 为统计，则取 gc 或 gc2 等于上级的Remark
            var qfees = from x in p.Fees
                        where (x.Fylb == fylb && x.Num == 1 && x.Gc != "项目级费用" && Convert.ToBoolean(x.Old) == false)
                        where dxgc == "统计" ? x.Gc == p.Parent.Remark : true
                        where dwgc == "统计" ? x.Gc2 == p.Parent.Remark : true
                        where fxgc == "统计" ? x.Gc3 == p.Parent.Remark : true
                        let gc = x.Gc + "/" + x.Gc2
                        select new { X = x, Gc = gc };
            // GroupBy keeps groups in first-appearance order, so rows with the same gc/gc2 are
            // written together.
            foreach (var p1 in qfees.GroupBy(x => x.Gc))
            {
                foreach (var x in p1)
                {
                    QtxmItem q = new QtxmItem();
                    q.Mc = x.X.FullProjectName;
                    q.XH = x.X.ShowRowNumContent;
                    q.JLDW = "%";
                    // FyJssJss must be a FyJss, or the as cast gives null and Rate throws.
                    q.Gcl = (x.X.FyJssJss as FyJss).Rate + "%";
                    q.Sqje = x.X.Qtfy;
                    q.Zjcsfy = Do.Value(x.X.Zjcsfy);
                    q.Shde = Do.Value("100.00%");
                    q.Shje = x.X.Je;
                    q.BelongDxgc = x.X.Gc;
                    q.BelongFxgc = x.X.Gc2;
                    // FxgcInfos[0].QtxmZxList must already exist.
                    FxgcInfos[0].QtxmZxList.Add(q);
                }
            }
        }
        /// <summary>
        /// 方法体
        /// </summary>
        /// <param name="fylb"></param>
        /// <param name="qtxmItem"></param>
        private void GenerateFyItemChildrenInfoData(string fylb, QtxmItem qtxmItem)
        {
            // Only fee category 11 produces rows here; other categories return at once.
            if (fylb == "11")
            {
                var qds = (from x in _workspace._Invoker.SpreadsheetActiveWorkBook.QdContext.GcGranularity.ReadGcTreeLevel(Do.GcbqAppId(), gch: "项目级费用").FxGcTree.Query(gclassid: "20103")
                           let fyItem = x.LastChild as FyItem
                           where fyItem != null
                           where fyItem.Gc == "项目级费用"
                           where fyItem.Num == 1
                           where fyItem.Jss is FyJss
                           orderby fyItem.PXH
                           select fyItem);
                foreach (var fyItem in qds)
                {
                    var fxgcInfo = FxgcInfos[0];
                    Debug.Assert(fxgcInfo != null);
                    // A fee already listed under the same FullProjectName is skipped.
                    if (fxgcInfo.QtxmZxList.Find(p => p.Mc == fyItem.FullProjectName) != null)
                    {
                        continue;
                    }
                    //不可竞争性费用为固定指标
                    Action<FyItem> action = p =>
                    {
                        qtxmItem.Mc = p.FullProjectName;
                        // Example: fylb "11" and PXH 7 give "1100007".
                        qtxmItem.XH = fylb + p.PXH.ToString("00000");
                        qtxmItem.JLDW = "%";
                        // Empty when Gck is not a FyGCK.
                        qtxmItem.Gcl = p.Gck as FyGCK == null ? "" : (p.Gck as FyGCK).GetRate() + "%";
                        qtxmItem.Sqje = p.Qtfy;
                        qtxmItem.Zjcsfy = Do.Value(p.Zjcsfy);
                        qtxmItem.Shde = Do.Value("100.00%");
                        qtxmItem.Shje = p.JE;
                        qtxmItem.BelongDxgc = fyItem.Gc;
                        qtxmItem.BelongFxgc = fyItem.Gc2;
                        qtxmItem.IncreaseOrDecreaseJe = null;
                    };
                    action(fyItem);
                    // Children that are not FyItem become null and make the action throw.
                    foreach (var fyitem in fyItem.Children.Items.Select(p => p as FyItem))
                    {
                        action(fyitem);
                    }
                }
            }
        }
        /// <summary>
        /// 循环处理data
        /// </summary>
        public void GenerateData()
        {

            // Must run first: it creates DxgcInfos and DwgcInfos, which the later steps search and
            // add to.
            GenerateGcCatalogInfoData();
            FxgcInfos = new List<FxgcInfo>();

            //循环工程量
            FxgcInfos.Add(new FxgcInfo());
            if (_hzjPointValue == -1)
            {
                //计划金额只取此时的 送审金额， 送审金额为 上次保存的送审金额
                foreach (var rt in _workspace._Invoker.SpreadsheetActiveWorkBook.QdContext.ProjectRation.LoadAllListing().Where(p => p.LastChild is Dxgc && p.CzType != 4).Select(p => p.GroupContent as Ration))
                {
                    var sj = rt.Sj;//尽量不执行到数据库执行
                    string dxgcMc = rt.Gc, dwgcMc = rt.Gc2, fxgcMc = rt.Gc3 + rt.Content, currenhetongjianjia, shenheqianbaofahetongjianjia;
                    // RationsDic must be set. The key ends with the first character of fxgcMc, so
                    // an empty fxgcMc throws.
                    if (!RationsDic.ContainsKey(dxgcMc + dwgcMc + fxgcMc + fxgcMc.Substring(0, 1)))

                    {
                        currenhetongjianjia = sj.GetRationQdInfoSubContent("单价", "GCLCALCULATE");
                        shenheqianbaofahetongjianjia = sj.GetRationQdInfoSubContent("合同单价", "GCLMETHOD");

                        string hetongje = Do.Value(hetongje = Do.Value(sj.GetRationQdInfoSubContent("金额", "GCLCALCULATE"))),
                            shelqianbaofahetongje = Do.Value(Do.Value(sj.GetRationQdInfoSubContent("合同金额", "GCLMETHOD")));
                        // "/" means there is no pre-audit contract unit price; otherwise the
                        // pre-audit contract price and amount replace the current ones.
                        if (shenheqianbaofahetongjianjia != "/")
                        {
                            currenhetongjianjia = shenheqianbaofahetongjianjia;
                            hetongje = shelqianbaofahetongje;
                        }
                        sj.GetXxbGcl(rt.DxgcXxb.XxbType == 1 ? FromType.工程量清单 : FromType.工料机清单);
                        GcCatalogInfo g = new GcCatalogInfo
                        {
                            Mc = fxgcMc,
                            IsIncrease = rt.IsIncrease(shelqianbaofahetongje, hetongje),
                            IncreaseOrDecreaseJe = rt.MathFabs(rt.SubSelf(hetongje, shelqianbaofahetongje))
                        };
                        // Overwritten on each row, so the names of the last kept row remain.
                        FxgcInfos[0].DxgcMc = dxgcMc;
                        FxgcInfos[0].DwgcMc = dwgcMc;
                        // The same instance goes into both lists, so a change made through one
                        // shows in the other.
                        DxgcInfos.Add(g);
                        DwgcInfos.Add(g);
                    }
                }
            }
            else
            {
                // Fee categories run in this order, all appending to FxgcInfos[0].QtxmZxList.
                GenerateFyItemInfoData("02");
                GenerateFyItemInfoData("09");
                GenerateFyItemInfoData("10");
                GenerateFyItemInfoData("11");

            }
            GenerateXmItemInfoData();

            //按序号升序，目前有工程量清单、资金措施相关数据
            FxgcInfos[0].QdDeZxList = FxgcInfos[0].QdDeZxList.OrderBy(r => r.SortIndex).ToList();
            FxgcInfos[0].ZjcsList = FxgcInfos[0].ZjcsList.OrderBy(r => r.SortIndex).ToList();
        }


        private ShItem _documentInfo;
        /// <summary>
        /// 生成基本信息
        /// </summary>
        public ShItem DocumentInfo
        {
            get
            {
                return _documentInfo;
            }
            set
            {
                _documentInfo = value;
            }
        }
        /// <summary>
        /// 组织机构数据
        /// </summary>
        private void GenerateZZJInfoData()
        {
            // Remark is split on ';' with empty parts dropped, and each part picks the first
            // Tzsbcs whose Szk contains it. ToDictionary throws if two picks share a Content.
            var zzj = (from p in _workspace._Invoker.SpreadsheetActiveWorkBook.QdContext.GcGranularity.ReadGcTreeLevel(Do.GcbqAppId(), gch: "项目级费用").FxGcTree.Query(zcnd: Do.GcbqRunYear(), gclassid: "20224").Items
                       let tzRemark = p.LastChild as Tzsbgs
                       where tzRemark != null
                       let hadDisposeTzlist = tzRemark.Remark.Split(';').Where(s => s != "")
                       let szTzsbsHtmls =
                              (from p1 in hadDisposeTzlist
                               let s = (from p2 in p.Children.Items.Select(p3 => p3 as GcCatalog).SelectMany(p4 => p4.ChildrenDJ).Select(p5 => p5 as Tzsbcs)
                                        where p2.Szk.Contains(p1)
                                        let s1 = (from p3 in p2.Children.Items.OfType<Tzwz>()
                                                  select p3.Mc).ToList()
                                        select new { Mc = p2.Content, TzMcList = s1 }).FirstOrDefault()
                               where s != null
                               select s).ToList()
                       let tzsbDictionary = szTzsbsHtmls.ToDictionary(p6 => p6.Mc, p7 => string.Join(";", p7.TzMcList)).Where(s => s.Value != "").ToList()
                       where tzsbDictionary.Count > 0
                       select new
                       {
                           SzName = p.Content,
                           TzMcs = tzsbDictionary.Aggregate("", (p6, p7) => p6 += string.Format("{0}全专业包括:{1}，", p7.Key, p7.Value))
                       }).ToList();
            string zzjcontent = "", zzStr = "", zzTemp = "";
            bool zzFrag = false;
            foreach (var zz in zzj)
            {
                // Drops the final character, the trailing comma, and ends the sentence with "。";
                // text of one character or less adds nothing.
                zzjcontent += zz.SzName + "为" + (zz.TzMcs.Length > 1 ? zz.TzMcs.Substring(0, zz.TzMcs.Length - 1) + "。" : "");
                // Groups names by their first three characters; a name shorter than three throws.
                // With no repeated prefix the default pair has a null Key and the entry is
                // skipped.
                var zztostr = zzj.Select(p => p.SzName).GroupBy(p => p.Substring(0, 3)).ToDictionary(p => p.Key, p => p.Count()).FirstOrDefault(p => p.Value > 1);
                if (zztostr.Key == null)
                {
                    continue;
                }

                short cha = (short)(FxgcInfos[0].DwgcMc.IndexOf(zztostr.Key) - FxgcInfos[0].DwgcMc.IndexOf("价计程工工造建至土从及"));
                if (cha > 1)
                {
                    zzStr += FxgcInfos[0].DwgcMc.Substring(FxgcInfos[0].DwgcMc.IndexOf("从及"), cha) + "、";
                }
                if (!zzFrag)
                {

                    // Taken only on the first pass: the fourth character when the name contains
                    // "#", otherwise the second-to-last.
                    zzTemp = zz.SzName.Contains("#") ? zz.SzName.Substring(3, 1) : zz.SzName.Substring(zz.SzName.Length - 2, 1);
                }
                zzFrag = true;

            }
            if (zzj.Count == 1)
            {
                zzjcontent = zzjcontent.Replace("、", "、，");
            }
        }
        public Dictionary<string, string> GetOutputState()
        {
            // Always returns a new, empty dictionary.
            return new Dictionary<string, string>() { };

        }

        public void Dispose()
        {
            // The first paragraph is selected both before and after the wrap inserts, so the
            // selection ends at the document start.
            _workspace.Document.Selection.ActiveSubDocument.Paragraphs.First().Select();
            Do.Words.InsertWrap();
            Do.Words.InsertWrapAtStart();
            _workspace.Document.Selection.ActiveSubDocument.Paragraphs.First().Select();//设置段落开始，设置不分页

            // Leaves the grid selection on the top-left tool area.
            _workspace.WorkspaceHost.ExecGridCell = _workspace._Invoker.SpreadsheetActiveWorkBook.GridSelection.Select(((int)GridViewSelectionKind.左上角工具区).ToString());
        }

    }
}
