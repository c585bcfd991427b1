using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDCommon.Interface;
using RaldaZa.UIControl;
using TemplateEngine.Docx;

namespace RaldaZa.QD2013.编制说明
{
    public partial class GenerateAuditReportFrm : Form
    {
        public GenerateAuditReportFrm(IDocumentWorkspace workspace)
        {
            InitializeComponent();
            _workspace = workspace;
            Init();
        }

        private IDocumentWorkspace _workspace;

        private IReportBuilder MyReportBuilder { get { return _reportBuilder; } }

        private IReportBuilder _reportBuilder;

        private DoucmentAudiReportHelper _helper;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkCheckedValue;
        private System.Windows.Forms.CheckBox chkMc;
        private System.Windows.Forms.CheckBox chkDe;
        private System.Windows.Forms.CheckBox chkCheckedPercent;
        private System.Windows.Forms.CheckBox chkSqShSL;
        private System.Windows.Forms.CheckBox chkTz;
        private System.Windows.Forms.CheckBox chkBh;
        private System.Windows.Forms.CheckBox chkQd;
        private System.Windows.Forms.CheckBox chkShowDwgcCheckedValue;
        private System.Windows.Forms.CheckBox chkShowDxgcCheckedValue;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkReason;
        private System.Windows.Forms.CheckBox chkSqShJe;
        private System.Windows.Forms.TextBox txtHjJe;
        private System.Windows.Forms.TextBox txtHzJe;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkNotShowHj;
        private System.Windows.Forms.CheckBox chkNotShowHz;
        private System.Windows.Forms.CheckBox chkShowJeDw;
        private System.Windows.Forms.CheckBox chkCombineSameQd;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbtnDxgc;
        private System.Windows.Forms.RadioButton rbtnDocument;
        private System.Windows.Forms.RadioButton rbtnDwgc;
        private System.Windows.Forms.RadioButton rbtnFxgc;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton rbtnDocument2;
        private System.Windows.Forms.RadioButton rbtnDwgc2;
        private System.Windows.Forms.RadioButton rbtnFxgc2;
        private System.Windows.Forms.CheckBox chkCombineZjcs;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbxMb;
        private System.Windows.Forms.Button btnFiles;
        private System.Windows.Forms.RadioButton rbtnDxgc2;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox gbHzjJe;
        private System.Windows.Forms.Button btnDetailReport;
        private System.Windows.Forms.ComboBox cbxDetailReport;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkOutputDetail;
        private System.Windows.Forms.CheckBox chkGclCheckedValue;
        private System.Windows.Forms.GroupBox gbHzjl;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtHjl;
        private System.Windows.Forms.TextBox txtHzl;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox chkSHBCSM;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolTip toolTip1;

        private void Init()
        {
            cbxMb.Items.Add("星河模板");
        }

        /// <summary>
        /// Registers the list data source with an empty value, then fills each configured field.
        /// FieldType "2" gets ration JSON and "3" gets listing JSON. Everything else, "1" included,
        /// gets the placeholder.
        /// </summary>
        private Content GenerateGcGkFieldContent()
        {
            GenerateGcgklist();
            var mergeFields = AuditReportConfig.GetConfig.AuditReportGcgk.MergeFields;
            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldGcgkListDataSource, string.Empty));
            foreach (var field in mergeFields)
            {
                if (field.FieldType == "1" || field.FieldType == "2" || field.FieldType == "3")
                {
                    if (field.FieldType == "2")
                    {
                        var rationJson = GetRationValueByKey(field.MergeField);
                        _reportBuilder.AddContent(new FieldContent(field.MergeField, rationJson));
                    }
                    else if (field.FieldType == "3")
                    {
                        var listingJson = GetListingValueByKey(field.MergeField);
                        _reportBuilder.AddContent(new FieldContent(field.MergeField, listingJson));
                    }
                    else
                    {
                        _reportBuilder.AddContent(new FieldContent(field.MergeField, "无输出"));
                    }
                }
                else
                {
                    _reportBuilder.AddContent(new FieldContent(field.MergeField, "无输出"));
                }
            }
            return _reportBuilder.GetMyContent();
        }

        /// <summary>
        /// Same field mapping as GenerateGcGkFieldContent, but both lookups run with isLastItem
        /// set.
        /// </summary>
        private Content GenerateGcZyLbFieldContent()
        {
            GenerateGcZylblist();
            var mergeFields = AuditReportConfig.GetConfig.AuditReportZylb.MergeFields;
            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldGcgkZyLbListDataSource, string.Empty));
            foreach (var field in mergeFields)
            {
                if (field.FieldType == "1" || field.FieldType == "2" || field.FieldType == "3")
                {
                    if (field.FieldType == "2")
                    {
                        var rationJson = GetRationValueByKey(field.MergeField, true);
                        _reportBuilder.AddContent(new FieldContent(field.MergeField, rationJson));
                    }
                    else if (field.FieldType == "3")
                    {
                        var listingJson = GetListingValueByKey(field.MergeField, true);
                        _reportBuilder.AddContent(new FieldContent(field.MergeField, listingJson));
                    }
                    else
                    {
                        _reportBuilder.AddContent(new FieldContent(field.MergeField, "无输出"));
                    }
                }
                else
                {
                    _reportBuilder.AddContent(new FieldContent(field.MergeField, "无输出"));
                }
            }
            return _reportBuilder.GetMyContent();
        }

        /// <summary>
        /// The result is wrapped as {"source": [...]}, the same shape every list field in this form
        /// is given.
        /// </summary>
        private string GetListingValueByKey(string listingDicKey, bool isLastItem = false)
        {
            var getListingFun = FindListingInfoDic(listingDicKey, isLastItem);
            var listings = getListingFun();
            return Newtonsoft.Json.JsonConvert.SerializeObject(new { source = listings });
        }

        private string GetRationValueByKey(string rationDicKey, bool isLastItem = false)
        {
            var getRationFun = FindRationInfoDic(rationDicKey, isLastItem);
            var rations = getRationFun();
            return Newtonsoft.Json.JsonConvert.SerializeObject(new { source = rations });
        }

        /// <summary>
        /// Returns an empty string when no item has this Bl. Otherwise it returns only the first
        /// match, in a one-element source array.
        /// </summary>
        private string FindGcgkValueByBl(string bl)
        {
            var gcgkList = ReportUpdateEventArgs.GetInstance().CurrentGcgkItems;
            var gkXm = gcgkList.FirstOrDefault(g => g.Bl == bl);
            if (gkXm == null)
            {
                return "";
            }
            var gcgkJson = Newtonsoft.Json.JsonConvert.SerializeObject(new { source = new[] { gkXm } });
            return gcgkJson;
        }

        private Content GenerateGcJdListContent()
        {
            var mergeFields = AuditReportConfig.GetConfig.AuditReportGcjdlb.MergeFields;
            Models.ReportGenerateConfig reportGenerateConfig = Models.ReportGenerateConfig.GetReportGenerateConfig(_workspace);
            List<string> removeJdInfoList = reportGenerateConfig.GetRemoveJdInfoList();
            // Stages named in the removal list are dropped. For stages where HasZjcs is true,
            // shhjd and shhhz are forced to zero, while jdjezb and shje keep the real values.
            var list = _reportBuilder.GetFxgcList().Where(g => !removeJdInfoList.Contains(g.Jbnr)).Select(g =>
            {
                FxgcInfo fxgc = g;
                bool isCsZj = _reportBuilder.HasZjcs(g);
                decimal checkedJe = isCsZj ? 0 : g.CheckedJe;
                decimal checkedRate = isCsZj ? 0 : g.CheckedRate;
                // shje multiplies CheckedJe by 10000, so 1.2345 gives "12345.00". Rows whose shje
                // formats as "0.00" are dropped after the Select. P2 multiplies by 100 itself, so
                // shhhz is given the raw rate.
                return new
                {
                    sxh = "A" + g.Sxh.ToString(),
                    jdmc = GenerateGcJdName(fxgc),
                    jdjezb = (g.CheckedRate * 100).ToString("0.00"),
                    sjczb = g.JzRate * 100, //增加建造比例
                    shje = (g.CheckedJe * 10000).ToString("0.00"),
                    shhjd = checkedJe.ToString("0.00"),
                    shhhz = checkedRate.ToString("P2"), //增加审核后合格证比
                    sfzj = ""
                };
            }).Where(g => g.shje != "0.00").ToList();
            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldGcJdLbListDataSource, string.Empty));
            foreach (var field in mergeFields)
            {
                // Only fields of FieldType "1" with Type "2" receive the stage list. Every other
                // configured field gets the placeholder "无输出".
                if (field.FieldType == "1" && field.Type == "2")
                {
                    _reportBuilder.AddContent(new FieldContent(field.MergeField, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = list })));
                }
                else
                {
                    _reportBuilder.AddContent(new FieldContent(field.MergeField, "无输出"));
                }
            }
            return _reportBuilder.GetMyContent();
        }

        /// <summary>
        /// Produces two outputs. One summary row per bill item goes under the list data source. One
        /// detail field per bill item goes under the first configured merge field, so the
        /// configuration needs at least one merge field whenever any item is kept.
        /// </summary>
        private Content GenerateQdListContent()
        {
            var mergeFields = AuditReportConfig.GetConfig.AuditReportQdlb.MergeFields;
            Models.ReportGenerateConfig reportGenerateConfig = Models.ReportGenerateConfig.GetReportGenerateConfig(_workspace);
            List<string> removeJdInfoList = reportGenerateConfig.GetRemoveJdInfoList();
            List<FieldContent> fieldContentList = new List<FieldContent>();
            List<object> list = new List<object>();
            List<FxgcInfo> fxgcList = _reportBuilder.GetFxgcList().Where(g => !removeJdInfoList.Contains(g.Jbnr)).ToList();
            foreach (var fxgc in fxgcList)
            {
                // Only named bill items with a positive audited amount are kept. The counter i
                // runs over this filtered list.
                var childrenList = fxgc.ChildrenList.Where(g => !string.IsNullOrEmpty(g.Ch_Mc) && g.CheckedJe > 0).ToList();
                var cloneChildrenList = childrenList.ConvertAll(g => g.Clone());
                int i = 0;
                foreach (var qd in childrenList)
                {
                    i++;
                    string sxh = "A" + fxgc.Sxh + "." + qd.Sxh;

                    list.Add(new
                    {
                        sxhA = "/" + fxgc.XmMc + "/",
                        sxh = "A" + fxgc.Sxh + "." + qd.Sxh,
                        jdmc = childrenList.Count != i ? qd.Ch_Mc + "，" : qd.Ch_Mc + "。",
                        shcje = (qd.CheckedJe * 10000).ToString("0.00")
                    });
                    // CalNumber gets the klist entries of the cloned items rather than of
                    // childrenList, plus this item's first Klist entry. Every kept bill item
                    // therefore needs at least one Klist entry.
                    var res = CalNumber(cloneChildrenList.SelectMany(g => g.klist).ToList(), qd.Klist[0], fxgc.CheckedJe);
                    var gr1 = res.gr1;
                    var gr2 = res.gr2;
                    var gr3 = res.gr3;
                    var gr4 = res.gr4;
                    var gr5 = res.gr5;
                    var gr6 = res.gr6;
                    var qd_gcl = (decimal)res.gcl;
                    var qd_cljzj = (decimal)res.cljzj;
                    var qdshcje_wan = res.qdshcje_wan;
                    var qdshcje_yuan = (qdshcje_wan * (decimal)(10000.0)).ToString("###,##0.00");//报告中转化为万元

                    // Each split quantity is the bill quantity times its share, rounded to four
                    // places away from zero. For example, 120.5 × 0.3333 = 40.16265 becomes
                    // 40.1627.
                    decimal gcl_dzz = Math.Round(qd_gcl * gr1, 4, MidpointRounding.AwayFromZero); //定值
                    decimal gcl_dzk = Math.Round(qd_gcl * gr2, 4, MidpointRounding.AwayFromZero); //定值扣除
                    decimal gcl_xj = Math.Round(qd_gcl * gr3, 4, MidpointRounding.AwayFromZero); //现场采集线
                    decimal gcl_chxj = Math.Round(qd_gcl * gr4, 4, MidpointRounding.AwayFromZero); //重新核定线
                    decimal gcl_cszj = Math.Round(qd_gcl * gr5, 4, MidpointRounding.AwayFromZero); //超审增减
                    decimal gcl_cszjk = Math.Round(qd_gcl * gr6, 4, MidpointRounding.AwayFromZero); //超审增减扣除

                    // When the audited amount is zero, nonzero fixed-value quantities are moved
                    // into the on-site and re-verified columns and then zeroed. This replaces the
                    // values computed from gr3 and gr4. It must stay before the anonymous object
                    // below, whose amounts read the adjusted quantities: after the move, jzj_xj1
                    // equals the old gcl_dzz times Dj.
                    if (qdshcje_wan == 0)
                    {
                        if (gcl_dzz != 0)
                        {
                            gcl_xj = gcl_dzz;
                            gcl_dzz = 0;
                        }
                        if (gcl_dzk != 0)
                        {
                            gcl_chxj = gcl_dzk;
                            gcl_dzk = 0;
                        }
                    }

                    // Several amount columns price only the step from the preceding quantity
                    // column. jzj_cszj is (gcl_cszj - gcl_chxj) × Dj, so Dj 50, gcl_cszj 10 and
                    // gcl_chxj 8 print "100.00". jzj_dzk is negated. gcl_shz shows the quantity
                    // followed by the six shares as percentages, e.g. "(30.00%/0.00%/…)".
                    object source = new
                    {
                        sxhA = "/" + fxgc.XmMc + "/",
                        sxh = "A" + fxgc.Sxh + "." + qd.Sxh,
                        jdmc = qd.Ch_Mc + ",",
                        dw = qd.Dw,
                        gcl = SharedMethod.ConvertStr(qd_gcl),
                        gcl_dz = SharedMethod.ConvertStr(gcl_dzz),
                        jzj_dz = (gcl_dzz * qd.Dj).ToString("0.00"), //清单中计算的直接费
                        gcl_dzk = SharedMethod.ConvertStr(gcl_dzk),
                        jzj_dzk = (-gcl_dzk * qd.Dj).ToString("0.00"), //清单中计算的直接费
                        gcl_xj1 = SharedMethod.ConvertStr(gcl_xj),
                        jzj_xj1 = ((gcl_xj - gcl_dzz - gcl_dzk) * qd.Dj).ToString("0.00"), //清单中计算的直接费
                        gcl_chxj = SharedMethod.ConvertStr(gcl_chxj),
                        jzj_chxj = (gcl_chxj * qd.Dj).ToString("0.00"), //清单中计算的直接费
                        gcl_cszj = SharedMethod.ConvertStr(gcl_cszj),
                        jzj_cszj = ((gcl_cszj - gcl_chxj) * qd.Dj).ToString("0.00"), //清单中计算的直接费
                        gcl_cszjk = SharedMethod.ConvertStr(gcl_cszjk),
                        jzj_cszjk = ((gcl_cszjk - gcl_cszj) * qd.Dj).ToString("0.00"), //清单中计算的直接费
                        gcl_shz = SharedMethod.ConvertStr(res.gcl) + " (" + (gr1 * 100).ToString("0.00") + "%/" + (gr2 * 100).ToString("0.00") +
                                  "%/" + (gr3 * 100).ToString("0.00") + "%/" + (gr4 * 100).ToString("0.00") + "%/" +
                                         (gr5 * 100).ToString("0.00") + "%/" + (gr6 * 100).ToString("0.00") + "%)",
                        jzj = SharedMethod.ConvertStr(qdshcje_wan)
                    };
                    if (string.IsNullOrEmpty(qd.Ch_Mc))
                    {
                        continue;
                    }
                    fieldContentList.Add(new FieldContent(mergeFields[0].MergeField, Newtonsoft.Json.JsonConvert.SerializeObject(source)));
                }
            }

            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldQdLbListDataSource, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = list })));

            Content content = _reportBuilder.GetMyContent();
            // Detail fields are appended to the returned content directly, after GetMyContent, not
            // through the builder.
            foreach (FieldContent fc in fieldContentList)
            {
                content.Fields.Add(fc);
            }
            return content;
        }

        /// <summary>
        /// decimal keeps the scale of its operands, so a CheckedRate of 0.125 gives "(12.500%)",
        /// not "(12.5%)".
        /// </summary>
        private string GenerateGcJdName(FxgcInfo fxgc)
        {
            string str = "(" + fxgc.CheckedRate * 100 + "%)";

            return fxgc.Jbnr + str;
        }

        /// <summary>
        /// Each of the four groups is converted by BinZlj2 into its own data source. Each matching
        /// configured field then gets the qdmx of the XmInfo whose caption equals the field name.
        /// </summary>
        private Content GenerateCsListContent()
        {
            var mergeFields = AuditReportConfig.GetConfig.AuditReportCs.MergeFields;
            List<XmItem> zlj1 = _reportBuilder.GetZlj1();
            List<XmItem> zlj2 = _reportBuilder.GetZlj2();
            List<XmItem> zlj3 = _reportBuilder.GetZlj3();
            List<XmItem> zlj4 = _reportBuilder.GetZlj4();
            List<object> cs1 = new List<object>();
            List<object> cs2 = new List<object>();
            List<object> cs3 = new List<object>();
            List<object> cs4 = new List<object>();
            cs1.AddRange(BinZlj2(zlj1));
            cs2.AddRange(BinZlj2(zlj2));
            cs3.AddRange(BinZlj2(zlj3));
            cs4.AddRange(BinZlj2(zlj4));
            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldZl1ListDataSource, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = cs1 })));
            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldZl2ListDataSource, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = cs2 })));
            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldZl3ListDataSource, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = cs3 })));
            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldZl4ListDataSource, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = cs4 })));
            var reportHelper = new DoucmentAudiReportHelper(_workspace);
            List<XmInfo> xmInfoList = reportHelper.GetXmInfoList();
            foreach (var t in mergeFields)
            {
                if (t.FieldType == "1" && t.Type == "2")
                {
                    // For the name tested here, an item whose caption carries the 阶段划分 suffix also
                    // matches.
                    var xmInfo = xmInfoList.FirstOrDefault(g => t.Name == "龙龛项目" ? g.Caption == t.Name || g.Caption == "龙龛项目阶段划分" : g.Caption == t.Name);
                    // When no XmInfo matches, source is serialized as null rather than as an empty
                    // array.
                    var jsonContent = Newtonsoft.Json.JsonConvert.SerializeObject(new { source = xmInfo != null ? (new[] { new { qdmx = GetAuditReportXmInfoQdmx(xmInfo) } }) : null });
                    _reportBuilder.AddContent(new FieldContent(t.MergeField, jsonContent));
                }
                else
                {
                    _reportBuilder.AddContent(new FieldContent(t.MergeField, "无输出"));
                }
            }
            return _reportBuilder.GetMyContent();
        }

        /// <summary>
        /// The two group data sources are added only when the group has items, so an empty group
        /// leaves its field without a value. All configured fields of this section get the
        /// placeholder regardless.
        /// </summary>
        private Content GenerateQtListContent()
        {
            var mergeFields = AuditReportConfig.GetConfig.AuditReportQt.MergeFields;
            List<XmItem> zlj1 = _reportBuilder.GetZlj1();
            List<XmItem> zlj2 = _reportBuilder.GetZlj2();
            if (zlj1.Count > 0)
            {
                List<object> zlj1List = new List<object>();
                foreach (XmItem item in zlj1)
                {
                    zlj1List.Add(BinZlj1(item));
                }
                _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldQtZl1DataSource, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = zlj1List })));
            }

            if (zlj2.Count > 0)
            {
                List<object> zlj2List = new List<object>();
                foreach (XmItem item in zlj2)
                {
                    zlj2List.Add(BinZlj1(item));
                }
                _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldQtZl2DataSource, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = zlj2List })));
            }

            foreach (var t in mergeFields)
            {
                _reportBuilder.AddContent(new FieldContent(t.MergeField, "无输出"));
            }

            return _reportBuilder.GetMyContent();
        }

        /// <summary>
        /// The exact-type test leaves out subclasses of XmItem. A non-negative Sdz goes to hz_Qy,
        /// and a negative one goes to hj_Qy as a positive number. So -1234.5 fills hj_Qy with
        /// 1234.5 and leaves hz_Qy blank, while zero lands in hz_Qy.
        /// </summary>
        private List<ShItem> CreateShjgList(IEnumerable<XmItem> json)
        {
            var list = (from d in json
                        where d.GetType() == typeof(XmItem)
                        select new ShItem
                        {
                            sxh = "",
                            sxh0 = "",
                            mc = d.Ch_MC,
                            sl_Qy = null,
                            dw_Qy = null,
                            hz_Qy = d.Sdz < 0 ? "" : SharedMethod.ConvertStr(d.Sdz, 2),
                            hj_Qy = d.Sdz >= 0 ? "" : SharedMethod.ConvertStr(-d.Sdz, 2),
                            shhj_Qy = SharedMethod.ConvertStr(d.Shz, 2),
                            sdhj_Qy = SharedMethod.ConvertStr(d.Sde, 2)
                        }).ToList();
            return list;
        }

        /// <summary>
        /// Each non-empty group's first row gets a circled numeral and an ordinal. Empty groups are
        /// skipped without renumbering, so group three keeps ③ even when group two is empty. Two
        /// fixed rows with "/" numbering and blank amounts close the list.
        /// </summary>
        private Content GenerateShjgContent()
        {
            var list = new List<ShItem>();

            List<XmItem> zlj1 = _reportBuilder.GetZlj1();
            List<XmItem> zlj2 = _reportBuilder.GetZlj2();
            List<XmItem> zlj3 = _reportBuilder.GetZlj3();
            List<XmItem> zlj4 = _reportBuilder.GetZlj4();

            {
                var list1 = CreateShjgList(zlj1);
                if (list1.Count > 0)
                {
                    // These are the ShItem objects built by CreateShjgList, so editing them leaves
                    // the XmItem data untouched. Group one's first row also loses its name.
                    list1[0].mc = "";
                    list1[0].sxh = "①";
                    list1[0].sxh0 = "一";
                    list.AddRange(list1);
                }
            }
            {
                var list2 = CreateShjgList(zlj2);
                if (list2.Count > 0)
                {
                    list2[0].sxh = "②";
                    list2[0].sxh0 = "二";
                    list.AddRange(list2);
                }
            }
            {
                var list3 = CreateShjgList(zlj3);
                if (list3.Count > 0)
                {
                    list3[0].sxh = "③";
                    list3[0].sxh0 = "三";
                    list.AddRange(list3);
                }
            }
            {
                var list4 = CreateShjgList(zlj4);
                if (list4.Count > 0)
                {
                    list4[0].sxh = "④";
                    list4[0].sxh0 = "四";
                    list.AddRange(list4);
                }
            }
            {
                list.Add(new ShItem
                {
                    sxh = "/",
                    sxh0 = "/",
                    mc = "5%暂列金额",
                    sl_Qy = null,
                    dw_Qy = null,
                    hz_Qy = "",
                    hj_Qy = "",
                    shhj_Qy = "",
                    sdhj_Qy = ""
                });

                list.Add(new ShItem
                {
                    sxh = "/",
                    sxh0 = "/",
                    mc = "1%预备费",
                    sl_Qy = null,
                    dw_Qy = null,
                    hz_Qy = "",
                    hj_Qy = "",
                    shhj_Qy = "",
                    sdhj_Qy = ""
                });

            }
            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldShjgListDataSource, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = list })));

            var mergeFields = AuditReportConfig.GetConfig.AuditReportShjg.MergeFields;
            foreach (var field in mergeFields)
            {
                if (field.FieldType == "1" && field.Type == "2")
                {
                    // Each matching field receives the same list again, serialized as its own
                    // JSON.
                    var js = Newtonsoft.Json.JsonConvert.SerializeObject(new { source = list });
                    _reportBuilder.AddContent(new FieldContent(field.MergeField, js));
                }
                else
                {
                    _reportBuilder.AddContent(new FieldContent(field.MergeField, "无输出"));
                }
            }
            return _reportBuilder.GetMyContent();
        }

        /// <summary>
        /// 生成结论建议目录
        /// </summary>
        /// <param name="savePath"></param>
        private void GenerateFile(string savePath)
        {
            if (MyReportBuilder == null)
            {
                MessageBox.Show("生命报告构建工具失败！");
            }
            else
            {
                MyReportBuilder.Initial(_workspace);

                MyReportBuilder.AddContent(GenerateQdListContent());
                MyReportBuilder.AddContent(GenerateQtListContent());
                MyReportBuilder.AddContent(GenerateCsListContent());
                MyReportBuilder.AddContent(GenerateGcJdListContent());
                MyReportBuilder.AddContent(GenerateGcGkFieldContent());
                MyReportBuilder.AddContent(GenerateGcZyLbFieldContent());
                MyReportBuilder.AddContent(GenerateShjgContent());
                if (chkShowJeDw.Checked)
                {
                    MyReportBuilder.AddContent(new FieldContent(AuditReportConstants.Unit, ShowDwStr()));
                }
                else
                {
                    MyReportBuilder.AddContent(new FieldContent(AuditReportConstants.Unit, "无输出"));
                }

                MyReportBuilder.GenerateFileByCopy(savePath, AuditReportConstants.ReportTempFileName);
            }
        }

        /// <summary>
        /// The sender is cast with as and used without a null test, so this handler must only be
        /// attached to CheckBox events.
        /// </summary>
        private void SetOutputConfigEnable(object sender, EventArgs e)
        {
            CheckBox chkOutput = sender as CheckBox;
            if (chkOutput.Name == "chkOutputDetail")
            {
                cbxDetailReport.Enabled = chkOutput.Checked;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // SaveFile runs only if DialogResult is already OK when this handler runs.
            if (this.DialogResult == DialogResult.OK)
            {
                SaveFile();
            }

        }

        /// <summary>
        /// The bundled template is copied over the project's copy on every run, so each report
        /// starts from the clean template. The finished file is then copied into the reportTmp
        /// folder. If the project copy already exists, nothing happens unless the user confirms.
        /// </summary>
        private void SaveFile()
        {
            var dllPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            var defaultTempletePath = Path.Combine(dllPath, SharedMethod.GetSettingFromSettingsCollection(StaticParamName.StrReportTemplet));
            const string fileName = AuditReportConstants.ReportTempFileName;
            // The default template path is cut right after its last "es\", with i + 3 keeping the
            // backslash. So "D:\Tool\Templates\a.doc" yields "D:\Tool\Templates\".
            int i = defaultTempletePath.LastIndexOf(@"es\", StringComparison.Ordinal);
            string desPath = Path.Combine(defaultTempletePath.Substring(0, i + 3), "审价报告模板", fileName);
            string workspacePath = _workspace.Config.ProjectFullPath;
            string idoc2007FolderPath = workspacePath + idoc2007;
            string htFolder = Path.Combine(idoc2007FolderPath, "审价报告模板");
            string localFilePath = Path.Combine(htFolder, fileName);

            string reportTmpFolderPath = workspacePath + reportTmp;
            if (!Directory.Exists(reportTmpFolderPath))
            {
                Directory.CreateDirectory(reportTmpFolderPath);
            }

            if (File.Exists(localFilePath))
            {
                if (MessageBox.Show(Strings.ReportFileNameExistsErrorMessage, "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    File.Copy(desPath, localFilePath, true);
                    GenerateFile(localFilePath);
                    File.Copy(localFilePath, reportTmpFolderPath + "\\" + fileName, true);
                }
            }
            else
            {
                if (!Directory.Exists(htFolder))
                {
                    Directory.CreateDirectory(htFolder);
                }
                File.Copy(desPath, localFilePath, true);
                GenerateFile(localFilePath);
                File.Copy(localFilePath, reportTmpFolderPath + "\\" + fileName, true);
            }
        }

        /// <summary>
        /// The option keys follow the order of the checks here, not the layout of the form.
        /// </summary>
        private List<string> GetOptList()
        {
            List<string> list = new List<string>();
            if (chkBh.Checked)
            {
                list.Add(AuditReportConstants.Bh);
            }

            if (chkCheckedValue.Checked)
            {
                list.Add(AuditReportConstants.CheckedValue);
            }

            if (chkCheckedPercent.Checked)
            {
                list.Add(AuditReportConstants.CheckedPercent);
            }

            if (chkDe.Checked)
            {
                list.Add(AuditReportConstants.De);
            }

            if (chkMc.Checked)
            {
                list.Add(AuditReportConstants.Mc);
            }

            if (chkQd.Checked)
            {
                list.Add(AuditReportConstants.Qd);
            }

            if (chkReason.Checked)
            {
                list.Add(AuditReportConstants.Reason);
            }

            if (chkSqShSL.Checked)
            {
                list.Add(AuditReportConstants.SqShSL);
            }

            if (chkSqShJe.Checked)
            {
                list.Add(AuditReportConstants.SqShJe);
            }

            if (chkTz.Checked)
            {
                list.Add(AuditReportConstants.Tz);
            }

            return list;
        }

        private void OpenDoc(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                MessageBox.Show(Strings.DocPathErrorMessage);
            }

            if (!File.Exists(path))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }

            // Process.Start returns null when the shell hands the file to an already running
            // process, and that case shows the same message as a failure. Exceptions from
            // Process.Start, such as a missing file, or from WaitForInputIdle are caught and shown
            // the same way.
            try
            {
                System.Diagnostics.Process openProcess = System.Diagnostics.Process.Start(path);
                if (openProcess == null)
                {
                    MessageBox.Show(Strings.ReportOutputException);
                }
                else
                {
                    openProcess.WaitForInputIdle();
                }
            }
            catch (Exception )
            {
                MessageBox.Show(Strings.ReportOutputException);
            }
        }

        private string ShowDwStr()
        {
            return _helper.GetDwStr(chkOutputHj.Checked, chkOutputHz.Checked);
        }

        private void WriteInTxt(DoucmentAudiReportHelper helper)
        {
            if (helper == null)
            {
                MessageBox.Show(Strings.ReportConfigNoExistsErrorMessage);
                return;
            }
            helper.Dispose();
            try
            {
                string path = ReportUpdateEventArgs.GetInstance().ReportPara.AuditReportFilePath.ReplaceText(".doc", ".txt");
                DoucmentAudiReportHelper.WriteInTxt(path, _helper);
            }
            catch (Exception )
            {
                MessageBox.Show(Strings.ReportConfigExportErrorMessage);
            }
        }

        /// <summary>
        /// chkNotShowHj wins when both boxes are checked.
        /// </summary>
        private FilterState GetFilterState()
        {
            if (chkNotShowHj.Checked)
            {
                return FilterState.Hz;
            }

            if (chkNotShowHz.Checked)
            {
                return FilterState.Hj;
            }

            return FilterState.All;
        }

        #region 复选框的选中后效果
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 合并相同清单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkCombineSameQd_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 措施合并成一项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkCombineZjcs_CheckedChanged(object sender, EventArgs e)
        {

        }
        #endregion

        private void btnDetailReport_Click(object sender, EventArgs e)
        {
            string path = Main.ImportationSoftPath + Strings.ReportDetailPath;

            OpenDoc(path);
        }

        private void btnFiles_Click(object sender, EventArgs e)
        {
            string path = _workspace.Config.ProjectFullPath + AuditReportConstants.ReportTempPath + "\\" + AuditReportConstants.ReportTempFileName;

            OpenDoc(path);
        }

        #region 创建审价报告相关函数


        private void chkDe_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkCzjDe = sender as CheckBox;
            if (chkCzjDe == null)
            {
                return;
            }
        }
        #endregion

        #region 二次校验由审减金额修改后项目核增核减金额录入项

        private void txtHzJe_Enter(object sender, EventArgs e)
        {
            SaveCurrent(sender);
        }

        private void txtHzJe_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                SaveCurrent(sender);
            }
        }

        /// <summary>
        /// Both amount text boxes share this handler. A name containing StringConstants.Hz selects
        /// the Sdz node info, and any other name selects the Shje node info.
        /// </summary>
        private void txtHzJe_Validated(object sender, EventArgs e)
        {
            TextBox txtbox = (TextBox)sender;
            var stejRationNodeInfo = NodeInfosManager.GetNodeInfosManager.ShjgStejRationNodeInfo;
            var shjeItemNodeInfo = txtbox.Name.Contains(StringConstants.Hz) ? stejRationNodeInfo.SdzItemNodeInfo : stejRationNodeInfo.ShjeItemNodeInfo;
            SetShjgDetail(sender, shjeItemNodeInfo, stejRationNodeInfo.TargetXElement, _workspace);
        }
        #endregion

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            ConfigPath cp = new ConfigPath(_workspace.Config.ReportConfigFilePath);
            cp.ShowDialog();
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            tb_ShowMessage tb = new tb_ShowMessage();
            tb.ShowDialog();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string path = _workspace.Config.ProjectFullPath + @"模板文件夹\附件目录模板.docx";
            if (!File.Exists(path))
            {
                MessageBox.Show("没有报告目录模板的文件。");
                return;
            }
            // The report form opens modeless, so this dialog stays usable while it is open.
            NewReportForm form = new NewReportForm(_workspace, path);
            form.Show();
        }
    }
}
