/*
 * Base class for report generators that turn catalog data into rows of a report database through
 * an IBatchAdodbWrite. A ReportParameter assigned to Parameter supplies the focused catalog,
 * document, workspace, writer, print and audit settings. The internal properties read straight
 * through it, so it must be set before any of them, GetStartGc or ForEachCatalogs is used. A
 * subclass overrides Write and walks catalogs with ForEachCatalogs, starting from a node fixed by
 * InitParams or taken from the focused node. It emits rows with the DoWrite helpers, each of which
 * names a table, adds column values and executes one insert. Dispose disposes the parameter and
 * drops it.
 */
using System;
using RaldaZa.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Services.Management;
using RaldaZa.QD2013.Services.Globle;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.Report.GenerateData
{
    public abstract class BaseReport : IDisposable
    {
        /// <summary>
        /// Backing field for Parameter; it is null until Parameter is assigned and null again after
        /// Dispose.
        /// </summary>
        private ReportParameter _parameter = null;
        /// <summary>
        /// Start node cached by InitParams; GetStartGc returns it in preference to the focused
        /// node's start node.
        /// </summary>
        internal StartGc _startGc;
        /// <summary>
        /// Element type set by InitParams. While it equals ElementType.Unknown, the ForEachCatalogs
        /// overload without a start node derives the type from the start node instead.
        /// </summary>
        internal ElementType _elementType;

        #region Private Method

        /// <summary>
        /// Returns the value stored under varname. It returns an empty string when the list is
        /// null, the name is null or empty, or no key matches. A matching key's Value is returned
        /// as it is, so the result can itself be null.
        /// </summary>
        private string GetItemValue(IGcKeyValueList gcgk, string varname)
        {
            if (gcgk==null||string.IsNullOrEmpty(varname))
            {
                return "";
            }
            IGcKeyValue kv = gcgk.FindKeyValue(varname);
            if (kv != null)
            {
                return kv.Value;
            }
            return "";
        }

        /// <summary>
        /// A missing list, name or key gives 0, as does a blank value. A present key is parsed with
        /// double.Parse under the current culture, so a non-numeric value throws FormatException
        /// instead of falling back to 0.
        /// </summary>
        private double GetItemValueAsFloat(IGcKeyValueList gcgk, string varname)
        {
            if (gcgk == null || string.IsNullOrEmpty(varname))
            {
                return 0;
            }
            IGcKeyValue kv = gcgk.FindKeyValue(varname);
            if (kv != null && kv.Value != null && kv.Value.Trim().Length > 0)
            {
                return double.Parse(kv.Value);
            }
            return 0;
        }

        /// <summary>
        /// Writes one row for a ClItem into tbName. Identity and description columns come from the
        /// item, and classification and formula columns come from its ClHeader, so ClHeader must be
        /// non-null. SetTableName first clears any values left over from an earlier row, and
        /// ExecNonQuery inserts the row and clears the values again.
        /// </summary>
        protected void DoWrite_CLjgb_CLItem(IBatchAdodbWrite write, ClItem clItem, string tbName)
        {
            write.SetTableName(tbName);
            // The item ID fills both cl_index and cl_id.
            write.AddValue("cl_index", clItem.ID);
            write.AddValue("cl_id", clItem.ID);
            write.AddValue("instanceid", clItem.ParentCatalogId);
            write.AddValue("bh", clItem.BH);
            write.AddValue("mc", clItem.Name);
            write.AddValue("dw", clItem.Unit);
            write.AddValue("gslx", clItem.ClHeader.Gslb);
            write.AddValue("hz", clItem.Hz);
            write.AddValue("ssflmc", clItem.ClHeader.Ssflmc);
            write.AddValue("ly", clItem.ClHeader.Comefrom);
            write.AddValue("fldm", clItem.ClHeader.FlGslb); //fldm(分类公式类别)     
            write.AddValue("fxnh", clItem.ClHeader.Fxnh);
            write.AddValue("sort_bh", clItem.SortBH);
            write.AddValue("bz", clItem.ItemMemo);
            // Each price level is stored as an integer. If these properties are floating-point,
            // Convert.ToInt32 rounds to the nearest whole number with ties to even (2.5 becomes 2,
            // 3.5 becomes 4) and throws OverflowException outside the Int32 range.
            write.AddValue("bgdj", Convert.ToInt32(clItem.Bgdj));
            write.AddValue("scdj1", Convert.ToInt32(clItem.Scdj1));
            write.AddValue("scdj2", Convert.ToInt32(clItem.Scdj2));
            write.AddValue("scdj3", Convert.ToInt32(clItem.Scdj3));
            write.AddValue("scdj4", Convert.ToInt32(clItem.Scdj4));
            write.AddValue("scdj5", Convert.ToInt32(clItem.Scdj5));
            write.AddValue("scdj6", Convert.ToInt32(clItem.Scdj6));
            write.AddValue("zgdj", Convert.ToInt32(clItem.Zgdj));
            write.AddValue("bgjg", Convert.ToInt32(clItem.Bgjg));
            write.AddValue("scjg1", Convert.ToInt32(clItem.Scjg1));
            write.AddValue("scjg2", Convert.ToInt32(clItem.Scjg2));
            write.AddValue("scjg3", Convert.ToInt32(clItem.Scjg3));
            write.AddValue("scjg4", Convert.ToInt32(clItem.Scjg4));
            write.AddValue("scjg5", Convert.ToInt32(clItem.Scjg5));
            write.AddValue("scjg6", Convert.ToInt32(clItem.Scjg6));
            write.AddValue("zgjg", Convert.ToInt32(clItem.Zgjg));

            write.AddValue("jgdm", clItem.Jgdm);

            write.AddValue("zgjggs", clItem.ClHeader.Zgjggs);
            write.AddValue("sbIndex", clItem.CldgId);
            write.AddValue("jlFl_id", clItem.ItemJlFlCode);
            write.AddValue("flgs", clItem.ItemFormula);
            // AddValue keys values by column name, so this second gslx replaces the one added
            // earlier with the same ClHeader.Gslb value, and the insert has a single gslx column.
            write.AddValue("gslx", clItem.ClHeader.Gslb);
            write.AddValue("sscjdm", clItem.ClHeader.Sscjdm);
            write.AddValue("ssjcdm", clItem.ClHeader.Ssjcdm);
            write.AddValue("jldw", clItem.ClHeader.Jldwyt);
            write.AddValue("jgdwyt", clItem.ClHeader.Jgdwyt);
            write.AddValue("cllb_xh", clItem.ClHeader.Cllbxh);
            write.AddValue("cx", clItem.ClHeader.Cx);
            write.AddValue("gg", clItem.ClHeader.Gg);
            write.AddValue("xh", clItem.ClHeader.Xh);
            write.AddValue("zcm", clItem.ClHeader.Zcm);
            write.AddValue("yssbzlb", clItem.ClHeader.Yssbzlb);
            write.AddValue("yssbz", clItem.ClHeader.Yssbz);
            write.AddValue("cllx", clItem.ClHeader.Cllxdm);
            write.AddValue("qydm", clItem.ClHeader.Qydm);
            write.AddValue("xhdm", clItem.ClHeader.Xhdm);
            write.AddValue("dwjg", clItem.ClHeader.Dwjg);
            write.AddValue("jlff", clItem.ClHeader.Jlff);
            write.AddValue("jstzgs", clItem.ClHeader.Jstzgs);
            write.ExecNonQuery();
        }

        /// <summary>
        /// Writes a shorter row for a ClItem into tbName. Unlike DoWrite_CLjgb_CLItem, most
        /// descriptive columns are read by key from the item itself, which is passed to
        /// GetItemValue as an IGcKeyValueList, so absent keys become empty strings. Only fxnh,
        /// zgjggs, ssflmc, gslx, ly, dwjg and jstzgs come from ClHeader.
        /// </summary>
        protected void DoWrite_sbjgb_CLItem(IBatchAdodbWrite write, ClItem clItem, string tbName)
        {
            write.SetTableName(tbName);
            //写入数据
            write.AddValue("instanceid", clItem.ParentCatalogId);
            write.AddValue("cl_index", clItem.ID);
            write.AddValue("cl_id", clItem.ID);
            write.AddValue("bh", clItem.BH);
            write.AddValue("sort_bh", clItem.SortBH);
            write.AddValue("mc", clItem.Name);
            write.AddValue("hz", clItem.Hz);
            write.AddValue("dw", clItem.Unit);
            write.AddValue("sbIndex", clItem.CldgId);
            write.AddValue("bz", clItem.ItemMemo);
            write.AddValue("fxnh", clItem.ClHeader.Fxnh);
            write.AddValue("zgjggs", clItem.ClHeader.Zgjggs);
            write.AddValue("jlFl_id", clItem.ItemJlFlCode);
            write.AddValue("ssflmc", clItem.ClHeader.Ssflmc);
            write.AddValue("flgs", clItem.ItemFormula);
            write.AddValue("gslx", clItem.ClHeader.Gslb);
            write.AddValue("ly", clItem.ClHeader.Comefrom);
            write.AddValue("sscjdm", GetItemValue(clItem, "sscjdm"));
            write.AddValue("ssjcdm", GetItemValue(clItem, "ssjcdm"));
            // Here the column name follows the key; DoWrite_CLjgb_CLItem writes the
            // ClHeader.Jldwyt value under jldw instead.
            write.AddValue("jldwyt", GetItemValue(clItem, "jldwyt"));
            write.AddValue("jgdwyt", GetItemValue(clItem, "jgdwyt"));
            write.AddValue("cllb_xh", GetItemValue(clItem, "cllb_xh"));
            write.AddValue("cx", GetItemValue(clItem, "cx"));
            write.AddValue("gg", GetItemValue(clItem, "gg"));
            write.AddValue("xh", GetItemValue(clItem, "xh"));
            write.AddValue("zcm", GetItemValue(clItem, "zcm"));
            // The column written is yssbzl while the key read is yssbzlb, so the two names have to
            // be changed separately.
            write.AddValue("yssbzl", GetItemValue(clItem, "yssbzlb"));
            write.AddValue("yssbz", GetItemValue(clItem, "yssbz"));
            write.AddValue("cllx", GetItemValue(clItem, "cllx"));
            write.AddValue("qydm", GetItemValue(clItem, "qydm"));
            write.AddValue("dwjg", clItem.ClHeader.Dwjg);
            write.AddValue("jstzgs", clItem.ClHeader.Jstzgs);
            write.ExecNonQuery();           
        }

        /// <summary>
        /// Writes one row to the FM table from a key/value list. fl_id, sort_bh and instanceid come
        /// from the list's own properties, and bh, mc, km and jl come from text keys. Every other
        /// column comes from a key of the same name read through GetItemValueAsFloat, so a missing
        /// or blank key stores 0. gcgk itself must be non-null, because its Id is read before any
        /// lookup.
        /// </summary>
        protected void DoWrite_Fm(IBatchAdodbWrite write, IGcKeyValueList gcgk)
        {
            write.SetTableName("FM");
            write.AddValue("fl_id", gcgk.Id);
            write.AddValue("sort_bh", gcgk.SortBH);
            write.AddValue("instanceid", gcgk.ParentId);
            write.AddValue("bh", GetItemValue(gcgk, "bh"));
            write.AddValue("mc", GetItemValue(gcgk, "mc"));
            write.AddValue("km", GetItemValue(gcgk, "km"));
            write.AddValue("jl", GetItemValue(gcgk, "jl"));

            // A non-numeric value throws here, before ExecNonQuery runs, so no partial row is
            // inserted. With BatchAdodbWrite, the values already added stay collected until the
            // next SetTableName clears them.
            write.AddValue("hsjrgf", GetItemValueAsFloat(gcgk, "hsjrgf"));
            write.AddValue("hscljg", GetItemValueAsFloat(gcgk, "hscljg"));
            write.AddValue("hsjxfy", GetItemValueAsFloat(gcgk, "hsjxfy"));
            write.AddValue("hsglf", GetItemValueAsFloat(gcgk, "hsglf"));
            write.AddValue("hssy", GetItemValueAsFloat(gcgk, "hssy"));
            write.AddValue("hsglglf", GetItemValueAsFloat(gcgk, "hsglglf"));
            write.AddValue("hsqylrf", GetItemValueAsFloat(gcgk, "hsqylrf"));
            write.AddValue("hsdhf", GetItemValueAsFloat(gcgk, "hsdhf"));
            write.AddValue("hssjf", GetItemValueAsFloat(gcgk, "hssjf"));
            write.AddValue("hsqtf", GetItemValueAsFloat(gcgk, "hsqtf"));
            write.AddValue("hsjjxsf", GetItemValueAsFloat(gcgk, "hsjjxsf"));
            write.AddValue("hsflf", GetItemValueAsFloat(gcgk, "hsflf"));
            write.AddValue("hsxmf", GetItemValueAsFloat(gcgk, "hsxmf"));
            write.AddValue("hsgzlzf", GetItemValueAsFloat(gcgk, "hsgzlzf"));
            write.AddValue("hsyhclf", GetItemValueAsFloat(gcgk, "hsyhclf"));
            write.AddValue("hsjsdzf", GetItemValueAsFloat(gcgk, "hsjsdzf"));
            write.AddValue("hsbglf", GetItemValueAsFloat(gcgk, "hsbglf"));
            write.AddValue("hshjq", GetItemValueAsFloat(gcgk, "hshjq"));
            write.AddValue("hsgcyf", GetItemValueAsFloat(gcgk, "hsgcyf"));
            write.AddValue("hsfwf", GetItemValueAsFloat(gcgk, "hsfwf"));
            write.AddValue("hseqtzdywyjsxyf", GetItemValueAsFloat(gcgk, "hseqtzdywyjsxyf"));
            write.AddValue("hsjgje", GetItemValueAsFloat(gcgk, "hsjgje"));
            write.AddValue("hsyclf", GetItemValueAsFloat(gcgk, "hsyclf"));
            write.AddValue("hsjrclf", GetItemValueAsFloat(gcgk, "hsjrclf"));

            // The numeric columns come in groups that share a prefix (hs, by, js and bhs_), plus
            // hsrg and hscl; each column reads the key with exactly its own name.
            write.AddValue("byjrgf", GetItemValueAsFloat(gcgk, "byjrgf"));
            write.AddValue("byscljg", GetItemValueAsFloat(gcgk, "byscljg"));
            write.AddValue("byjxfy", GetItemValueAsFloat(gcgk, "byjxfy"));
            write.AddValue("byglf", GetItemValueAsFloat(gcgk, "byglf"));
            write.AddValue("bysy", GetItemValueAsFloat(gcgk, "bysy"));
            write.AddValue("byglglf", GetItemValueAsFloat(gcgk, "byglglf"));
            write.AddValue("byqylrf", GetItemValueAsFloat(gcgk, "byqylrf"));
            write.AddValue("bydhf", GetItemValueAsFloat(gcgk, "bydhf"));
            write.AddValue("bysjf", GetItemValueAsFloat(gcgk, "bysjf"));
            write.AddValue("byqtf", GetItemValueAsFloat(gcgk, "byqtf"));
            write.AddValue("byjjxsf", GetItemValueAsFloat(gcgk, "byjjxsf"));
            write.AddValue("byflf", GetItemValueAsFloat(gcgk, "byflf"));
            write.AddValue("byxmf", GetItemValueAsFloat(gcgk, "byxmf"));
            write.AddValue("bygzlzf", GetItemValueAsFloat(gcgk, "bygzlzf"));
            write.AddValue("byyhclf", GetItemValueAsFloat(gcgk, "byyhclf"));
            write.AddValue("byjsdzf", GetItemValueAsFloat(gcgk, "byjsdzf"));
            write.AddValue("bybglf", GetItemValueAsFloat(gcgk, "bybglf"));
            write.AddValue("byhjq", GetItemValueAsFloat(gcgk, "byhjq"));
            write.AddValue("bygcyf", GetItemValueAsFloat(gcgk, "bygcyf"));
            write.AddValue("byfwf", GetItemValueAsFloat(gcgk, "byfwf"));
            write.AddValue("byeqtzdywyjsxyf", GetItemValueAsFloat(gcgk, "byeqtzdywyjsxyf"));
            write.AddValue("byjgje", GetItemValueAsFloat(gcgk, "byjgje"));
            write.AddValue("byyclf", GetItemValueAsFloat(gcgk, "byyclf"));
            write.AddValue("byjrclf", GetItemValueAsFloat(gcgk, "byjrclf"));

            write.AddValue("jsjrgf", GetItemValueAsFloat(gcgk, "jsjrgf"));
            write.AddValue("jsscljg", GetItemValueAsFloat(gcgk, "jsscljg"));
            write.AddValue("jsjxfy", GetItemValueAsFloat(gcgk, "jsjxfy"));
            write.AddValue("jsglf", GetItemValueAsFloat(gcgk, "jsglf"));
            write.AddValue("jssy", GetItemValueAsFloat(gcgk, "jssy"));
            write.AddValue("jsglglf", GetItemValueAsFloat(gcgk, "jsglglf"));
            write.AddValue("jsqylrf", GetItemValueAsFloat(gcgk, "jsqylrf"));
            write.AddValue("jsdhf", GetItemValueAsFloat(gcgk, "jsdhf"));
            write.AddValue("jssjf", GetItemValueAsFloat(gcgk, "jssjf"));
            write.AddValue("jsqtf", GetItemValueAsFloat(gcgk, "jsqtf"));
            write.AddValue("jsjjxsf", GetItemValueAsFloat(gcgk, "jsjjxsf"));
            write.AddValue("jsflf", GetItemValueAsFloat(gcgk, "jsflf"));
            write.AddValue("jsxmf", GetItemValueAsFloat(gcgk, "jsxmf"));
            write.AddValue("jsgzlzf", GetItemValueAsFloat(gcgk, "jsgzlzf"));
            write.AddValue("jsyhclf", GetItemValueAsFloat(gcgk, "jsyhclf"));
            write.AddValue("jsjsdzf", GetItemValueAsFloat(gcgk, "jsjsdzf"));
            write.AddValue("jsbglf", GetItemValueAsFloat(gcgk, "jsbglf"));
            write.AddValue("jshjq", GetItemValueAsFloat(gcgk, "jshjq"));
            write.AddValue("jsgcyf", GetItemValueAsFloat(gcgk, "jsgcyf"));
            write.AddValue("jsfwf", GetItemValueAsFloat(gcgk, "jsfwf"));
            write.AddValue("jseqtzdywyjsxyf", GetItemValueAsFloat(gcgk, "jseqtzdywyjsxyf"));
            write.AddValue("jsjgje", GetItemValueAsFloat(gcgk, "jsjgje"));
            write.AddValue("jsyclf", GetItemValueAsFloat(gcgk, "jsyclf"));
            write.AddValue("jsjrclf", GetItemValueAsFloat(gcgk, "jsjrclf"));

            write.AddValue("bhs_rgf", GetItemValueAsFloat(gcgk, "bhs_rgf"));
            write.AddValue("bhs_clf", GetItemValueAsFloat(gcgk, "bhs_clf"));
            write.AddValue("bhs_jxf", GetItemValueAsFloat(gcgk, "bhs_jxf"));
            write.AddValue("bhs_glf", GetItemValueAsFloat(gcgk, "bhs_glf"));
            write.AddValue("bhs_qylrf", GetItemValueAsFloat(gcgk, "bhs_qylrf"));
            write.AddValue("bhs_flf", GetItemValueAsFloat(gcgk, "bhs_flf"));
            write.AddValue("bhs_gzlzf", GetItemValueAsFloat(gcgk, "bhs_gzlzf"));
            write.AddValue("bhs_dhf", GetItemValueAsFloat(gcgk, "bhs_dhf"));
            write.AddValue("bhs_sjf", GetItemValueAsFloat(gcgk, "bhs_sjf"));
            write.AddValue("bhs_qtf", GetItemValueAsFloat(gcgk, "bhs_qtf"));
            write.AddValue("bhs_je", GetItemValueAsFloat(gcgk, "bhs_je"));
            write.AddValue("bhs_shf", GetItemValueAsFloat(gcgk, "bhs_shf"));
            write.AddValue("bhs_hj", GetItemValueAsFloat(gcgk, "bhs_hj"));
            write.AddValue("bhs_gclyf", GetItemValueAsFloat(gcgk, "bhs_gclyf"));
            write.AddValue("bhs_clyf", GetItemValueAsFloat(gcgk, "bhs_clyf"));
            write.AddValue("bhs_jxfy", GetItemValueAsFloat(gcgk, "bhs_jxfy"));
            write.AddValue("bhs_glfmx", GetItemValueAsFloat(gcgk, "bhs_glfmx"));
            write.AddValue("bhs_fbfxmf", GetItemValueAsFloat(gcgk, "bhs_fbfxmf"));
            write.AddValue("bhs_cjsdzf", GetItemValueAsFloat(gcgk, "bhs_cjsdzf"));
            write.AddValue("bhs_bglf", GetItemValueAsFloat(gcgk, "bhs_bglf"));
            write.AddValue("bhs_fwf", GetItemValueAsFloat(gcgk, "bhs_fwf"));
            write.AddValue("bhs_glf_qbfd", GetItemValueAsFloat(gcgk, "bhs_glf_qbfd"));
            write.AddValue("bhs_mlr", GetItemValueAsFloat(gcgk, "bhs_mlr"));
            write.AddValue("bhs_dxyfx", GetItemValueAsFloat(gcgk, "bhs_dxyfx"));
            write.AddValue("bhs_clfxm", GetItemValueAsFloat(gcgk, "bhs_clfxm"));
            write.AddValue("bhs_aqwmsgf", GetItemValueAsFloat(gcgk, "bhs_aqwmsgf"));
            write.AddValue("bhs_zlhtgljcf", GetItemValueAsFloat(gcgk, "bhs_zlhtgljcf"));
            write.AddValue("bhs_hssg", GetItemValueAsFloat(gcgk, "bhs_hssg"));
            write.AddValue("bhs_hs", GetItemValueAsFloat(gcgk, "bhs_hs"));
            write.AddValue("bhs_hjfj", GetItemValueAsFloat(gcgk, "bhs_hjfj"));
            write.AddValue("bhs_sgzc", GetItemValueAsFloat(gcgk, "bhs_sgzc"));
            write.AddValue("bhs_aqwmwhcff", GetItemValueAsFloat(gcgk, "bhs_aqwmwhcff"));
            write.AddValue("bhs_aqwmyhscf", GetItemValueAsFloat(gcgk, "bhs_aqwmyhscf"));
            write.AddValue("bhs_aqwmyhscff", GetItemValueAsFloat(gcgk, "bhs_aqwmyhscff"));
            write.AddValue("bhs_ckjsf", GetItemValueAsFloat(gcgk, "bhs_ckjsf"));
            write.AddValue("bhs_hsgfdj", GetItemValueAsFloat(gcgk, "bhs_hsgfdj"));
            write.AddValue("bhs_hsclfdj", GetItemValueAsFloat(gcgk, "bhs_hsclfdj"));
            write.AddValue("bhs_zyjss", GetItemValueAsFloat(gcgk, "bhs_zyjss"));
            write.AddValue("bhs_hsjxfdj", GetItemValueAsFloat(gcgk, "bhs_hsjxfdj"));
            write.AddValue("bhs_hsglfdj", GetItemValueAsFloat(gcgk, "bhs_hsglfdj"));
            write.AddValue("bhs_hsqylrdj", GetItemValueAsFloat(gcgk, "bhs_hsqylrdj"));
            write.AddValue("bhs_hsdhfdj", GetItemValueAsFloat(gcgk, "bhs_hsdhfdj"));
            write.AddValue("bhs_hssjfdj", GetItemValueAsFloat(gcgk, "bhs_hssjfdj"));
            write.AddValue("bhs_hsqtfdj", GetItemValueAsFloat(gcgk, "bhs_hsqtfdj"));
            write.AddValue("bhs_hsjjxsfdj", GetItemValueAsFloat(gcgk, "bhs_hsjjxsfdj"));
            write.AddValue("bhs_hsanqwmsgfdj", GetItemValueAsFloat(gcgk, "bhs_hsanqwmsgfdj"));
            write.AddValue("bhs_hsqtdj", GetItemValueAsFloat(gcgk, "bhs_hsqtdj"));
            write.AddValue("bhs_hsrgf_qbfd", GetItemValueAsFloat(gcgk, "bhs_hsrgf_qbfd"));
            write.AddValue("bhs_hsclf_qbfd", GetItemValueAsFloat(gcgk, "bhs_hsclf_qbfd"));
            write.AddValue("bhs_hsjxf_qbfd", GetItemValueAsFloat(gcgk, "bhs_hsjxf_qbfd"));
            write.AddValue("bhs_hsglf_qbfd", GetItemValueAsFloat(gcgk, "bhs_hsglf_qbfd"));
            write.AddValue("bhs_hsqylrf_qbfd", GetItemValueAsFloat(gcgk, "bhs_hsqylrf_qbfd"));
            write.AddValue("bhs_hsdhf_qbfd", GetItemValueAsFloat(gcgk, "bhs_hsdhf_qbfd"));
            write.AddValue("bhs_hssjf_qbfd", GetItemValueAsFloat(gcgk, "bhs_hssjf_qbfd"));
            write.AddValue("bhs_hsqtf_qbfd", GetItemValueAsFloat(gcgk, "bhs_hsqtf_qbfd"));
            write.AddValue("bhs_hsjjxsf_qbfd", GetItemValueAsFloat(gcgk, "bhs_hsjjxsf_qbfd"));
            write.AddValue("bhs_hsanqwmsgfdj_qbfd", GetItemValueAsFloat(gcgk, "bhs_hsanqwmsgfdj_qbfd"));
            write.AddValue("bhs_qbfdqtf", GetItemValueAsFloat(gcgk, "bhs_qbfdqtf"));
            write.AddValue("hsrg", GetItemValueAsFloat(gcgk, "hsrg"));
            write.AddValue("hscl", GetItemValueAsFloat(gcgk, "hscl"));
            
            write.ExecNonQuery();
        }
        #endregion
        #region Public Property

        /// <summary>
        /// Shared context for this report. The internal properties below read through it without
        /// null checks, so reading them before assignment or after Dispose throws
        /// NullReferenceException.
        /// </summary>
        public ReportParameter Parameter
        {
            set { _parameter = value; }
            get { return _parameter; }
        }
        internal GcCatalog FocusedNode
        {
            get { return Parameter.FocusedNode; }
        }
        internal Model.Document Project
        {
            get { return Parameter.Project; }
        }
        internal IDocumentWorkspace Workspace
        {
            get { return Parameter.Workspace; }
        }
        /// <summary>
        /// In GenerateData this is the document manager's writer, while Write receives a separate
        /// writer opened on the report file.
        /// </summary>
        internal BatchAdodbWrite dbWrite
        {
            get { return Parameter.dbWrite; }
        }
        internal PrintSetup PrintSetup
        {
            get { return Parameter.PrintSetup; }
        }
        internal AuditOption AuditOption
        {
            get { return Parameter.AuditOption; }
        }
        internal string CurrentReportStyles
        {
            get { return Parameter.CurrentReportStyles; }
        }
        #endregion
        #region public method
        /// <summary>
        /// Overridden by concrete reports to emit their rows through the given writer.
        /// GenerateDataHelper.GenerateData calls it once per report, with the writer open on the
        /// report database. The base version does nothing.
        /// </summary>
        public virtual void Write(IBatchAdodbWrite Writer)
        {

        }

        /// <summary>
        /// The parameterless variant does nothing in the base class either.
        /// </summary>
        public virtual void Write()
        {
            
        }

        /// <summary>
        /// Fixes the start node and element type for later traversal. A null startGc falls back to
        /// GetStartGc, meaning an earlier cached node or the focused node's start node. Both fields
        /// are assigned only when that yields a node. When none is found, the earlier start node
        /// and element type are kept and the elementType argument is ignored.
        /// </summary>
        public virtual void InitParams(StartGc startGc, ElementType elementType)
        {
            if (startGc == null)
            {
                startGc = GetStartGc();
            }
            if (startGc != null)
            {
                _startGc = startGc;
                _elementType = elementType;
            }
        }

        /// <summary>
        /// Prefers the node cached by InitParams. Otherwise it asks the focused catalog on each
        /// call without caching the answer, so Parameter and its FocusedNode must be set.
        /// </summary>
        public virtual StartGc GetStartGc()
        {
            if (_startGc != null)
            {
                return _startGc;
            }
            return Parameter.FocusedNode.GetStartGc();
        }

        /// <summary>
        /// Runs loopAction over catalogs of type TGcCatalog under the current start node. The
        /// element type set by InitParams is used unless it is ElementType.Unknown, in which case
        /// ElementType.GetExportOrPrintType derives one from the start node. isRecursion is passed
        /// through unchanged.
        /// </summary>
        public void ForEachCatalogs<TGcCatalog>(Action<TGcCatalog> loopAction,bool isRecursion)where TGcCatalog:GcCatalog
        {
            StartGc startGC = GetStartGc();
            ElementType elementType;
            if (_elementType == ElementType.Unknown)
            {
              elementType=  ElementType.GetExportOrPrintType(startGC);
            }
            else
            {
                elementType = _elementType;
            }
            ForEachCatalogs(startGC, elementType, loopAction,isRecursion);
        }


        /// <summary>
        /// Does nothing when either the start node or the element type is null. Otherwise the
        /// traversal is done by StartGc.ForEach, which receives the action, the type filter and the
        /// recursion flag.
        /// </summary>
        public virtual void ForEachCatalogs<TGcCatalog>(StartGc startGc,ElementType elementType, Action<TGcCatalog> loopAction,bool isRecursion)  where TGcCatalog : GcCatalog
        {
            if (startGc==null||elementType==null)
            {
                return;
            }
            startGc.ForEach<TGcCatalog>(loopAction,elementType, isRecursion);
        }
        #endregion
        #region IDisposable Members

        /// <summary>
        /// Disposes the parameter and drops the reference. GenerateData hands one ReportParameter
        /// to every report, and ReportParameter.Dispose clears its Workspace, so disposing one
        /// report affects every report sharing that parameter. A second call does nothing, because
        /// the field has been nulled.
        /// </summary>
        public void Dispose()
        {
            if (this._parameter!=null)
            {
                this._parameter.Dispose();
                this._parameter = null;
            }
        }

        #endregion

        /// <summary>
        /// 进度通知
        /// </summary>
        /// <param name="description"></param>
        public void ReportProcessDescription(string description)
        {
            // Forwards to the static wait dialog; nothing happens while ReportUtils.WaitDialog is
            // unset.
            ReportUtils.SetDescription(description);
        }
    }
}
