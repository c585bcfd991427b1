/*
 * Supplies listing-guide data from whichever libraries are currently open. A lookup finds the
 * opened library of a given type (the guide library must also match the specialty given to the
 * constructor). One of three static engines is then pointed at that library's DbHelper and queried
 * for work content, listing ids, ration lists or material rows. Because the engines are static,
 * all instances share them, and every query calls SetDbHelper just before use. The other
 * constructors carry navigation tables or feed the guide pane, where ResultData rebuilds QdGroup,
 * QdWorkContent and QdRation from a project item.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using RaldaZa.QD2013.Data.Core.Listing;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using RaldaZa.QD2013.DataCenter;
using RaldaZa.QD2013.Utils;

namespace RaldaZa.QD2013.DataProcess
{
    public class ListingGuideManager
    {
        /// <summary>
        /// Set only by the string constructor and compared with BaseLibrary.Specialty, so for
        /// instances made by the other constructors it stays null.
        /// </summary>
        private readonly string _specialtyName;
        /// <summary>
        /// Static and created on first use by ListingEngine, so every instance shares one engine;
        /// it queries whichever library most recently called SetDbHelper on it.
        /// </summary>
        private static ListingDataEngine _listingDataEngine;
        private static RationDataEngine _rationDataEngine;
        private static MaterialDataEngine _materialDataEngine;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListingGuideManager(string specialtyName)
        {
            _specialtyName = specialtyName;
        }

        /// <summary>
        /// Nothing is cached: each read searches the opened libraries again, so a library opened or
        /// closed between calls is picked up on the next read.
        /// </summary>
        private BaseLibrary ListingGuidLibrary
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetListingGuidLibrary(); }
        }

        private BaseLibrary RationLibrary
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetRationLibrary(); }
        }

        private BaseLibrary MaterialLibrary
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetMaterialLibrary(); }
        }

        private string SystemDataPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProgramSetup.GetInstance().ContextSettingInfo.SystemDataPath; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private BaseLibrary GetListingGuidLibrary()
        {
            // Finds the first opened library of type GCLGF whose Specialty equals the
            // constructor's specialty name, or null when none is open.
            return DataEngine.GetOpenedLibraries().FirstOrDefault(p => p.LibraryType == LibraryTypeEnum.GCLGF && p.Specialty == _specialtyName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private BaseLibrary GetRationLibrary()
        {
            // Ration data comes from the first opened library of type ZC, regardless of specialty.
            return DataEngine.GetOpenedLibraries().FirstOrDefault(p => p.LibraryType == LibraryTypeEnum.ZC);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private BaseLibrary GetMaterialLibrary()
        {
            // Material parts come from the first opened library of type GCLZLJ, regardless of
            // specialty.
            return DataEngine.GetOpenedLibraries().FirstOrDefault(p => p.LibraryType == LibraryTypeEnum.GCLZLJ);
        }

        private static ListingDataEngine ListingEngine
        {
            // Built with the parameterless constructor on first access; GetWorkContentByListingId
            // later replaces the field, and this getter returns the replacement from then on.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _listingDataEngine ?? (_listingDataEngine = new ListingDataEngine()); }
        }

        private static RationDataEngine RationEngine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _rationDataEngine ?? (_rationDataEngine = new RationDataEngine()); }
        }

        private static MaterialDataEngine MaterialEngine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _materialDataEngine ?? (_materialDataEngine = new MaterialDataEngine()); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetListingGuidData(string listingId, string workId)
        {
            string res = string.Empty;
            // A blank listing or work id, a missing guide library or a missing guide row all give
            // an empty string rather than null.
            if (string.IsNullOrWhiteSpace(listingId) || string.IsNullOrWhiteSpace(workId))
            {
                return res;
            }

            if (ListingGuidLibrary == null)
            {
                return res;
            }

            ListingEngine.SetDbHelper(ListingGuidLibrary.DbHelper);
            DataRow dr = ListingEngine.GetListingGuideById(listingId);
            if (dr == null)
            {
                return string.Empty;
            }

            // Work id "102" reads gznrbq and every other id reads gznrbq2; when that text is
            // blank, the matching plain column (gznr or gznr2) is used instead. For example,
            // workId "102" with gznrbq "" and gznr "A" returns "A".
            res = workId == "102" ? dr["gznrbq"].ToString() : dr["gznrbq2"].ToString();
            if (string.IsNullOrWhiteSpace(res))
            {
                res = workId == "102" ? dr["gznr"].ToString() : dr["gznr2"].ToString();
            }

            return res;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetListingIdbyBh(string bh, string listingName)
        {
            if (string.IsNullOrWhiteSpace(bh))
            {
                return string.Empty;
            }

            if (ListingGuidLibrary == null)
            {
                return string.Empty;
            }

            // Both fixed listing names are mapped to one library name before the lookup, so rows
            // stored under that single name are found for either of them.
            if (Equals(listingName, "定额计价") || Equals(listingName, "16河南省电力工程计价系统"))
            {
                listingName = "电力建设工程概预算定额";
            }

            ListingEngine.SetDbHelper(ListingGuidLibrary.DbHelper);
            // With no listing name, the listing is found by bh through GetEntityById. Otherwise
            // the id column is selected where both mc and bh match, and the first row's first
            // value is returned. Single quotes are doubled so that they stay inside the literals.
            if (string.IsNullOrWhiteSpace(listingName))
            {
                var entity = ListingEngine.GetEntityById(bh);
                return entity == null ? string.Empty : entity.ID.ToString();
            }
            else
            {
                DataTable dataTable = ListingEngine.GetDataTableByConditionAndSelect("id", "mc = '" + listingName.Replace("'", "''") + "' and bh = '" + bh.Replace("'", "''") + "'");
                return dataTable == null || dataTable.Rows.Count == 0 ? string.Empty : dataTable.Rows[0][0].ToString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetRationData(string listingId, string workId)
        {
            if (string.IsNullOrWhiteSpace(listingId))
            {
                return null;
            }

            if (RationLibrary == null)
            {
                return null;
            }

            RationEngine.SetDbHelper(RationLibrary.DbHelper);
            DataTable table = RationEngine.GetRationListByListId(listingId);
            // Adds a from_qd_id column holding listingId to every row, so a caller can tell which
            // listing each ration came from; workId is not consulted.
            table.AddStringColumnAndFillData("from_qd_id", listingId);
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetRationData(string bh)
        {
            if (string.IsNullOrWhiteSpace(bh))
            {
                return null;
            }

            if (RationLibrary == null)
            {
                return null;
            }

            RationEngine.SetDbHelper(RationLibrary.DbHelper);
            DataTable table = RationEngine.GetRationListByListBh(bh);
            // In this overload from_qd_id holds the bh rather than an id, so callers see whichever
            // key they passed in.
            table.AddStringColumnAndFillData("from_qd_id", bh);
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDataReader GetRationDetailData(string rationId)
        {
            if (string.IsNullOrWhiteSpace(rationId))
            {
                return null;
            }

            if (RationLibrary == null)
            {
                return null;
            }

            RationEngine.SetDbHelper(RationLibrary.DbHelper);
            // Returns the engine's reader for the ration's content; a blank id or no ration
            // library gives null instead.
            return RationEngine.GetRationContentDataReader(rationId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetMaterialPartData(string bh)
        {
            if (!IsLibraryAvailable(MaterialLibrary))
            {
                return null;
            }
            MaterialEngine.SetDbHelper(MaterialLibrary.DbHelper);
            // bh is trimmed of spaces only and its quotes are doubled; every column of the
            // matching material rows is returned.
            return MaterialEngine.GetDataTableByConditionAndSelectWithProcess("*", "bh" + "='" + bh.Trim(' ').Replace("'", "''") + "'");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetMaterialPartData(int clid)
        {
            if (!IsLibraryAvailable(MaterialLibrary))
            {
                return null;
            }

            MaterialEngine.SetDbHelper(MaterialLibrary.DbHelper);
            // clid is an int, so it is placed in the condition without quotes.
            return MaterialEngine.GetDataTableByConditionAndSelectWithProcess("*", "clid=" + clid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetWorkContentByListingId(string listingID, string listtingName)
        {
            // Replaces the shared static listing engine with one opened on the system data path.
            // After this call, ListingEngine returns this engine in every instance.
            _listingDataEngine = new ListingDataEngine(ProgramSetup.GetInstance().ContextSettingInfo.SystemDataPath);
            // Saves the engine's table state so that SetState can restore it before
            // GetWorkContents, after the condition query has run.
            var tableState = _listingDataEngine.GetListTable(); 
            // A list with a comma after its first character goes straight to GetWorkContents with
            // trailing commas removed, for example "12,15," becomes "12,15". IndexOf > 0 means a
            // comma in the first position does not count.
            if (listingID.IndexOf(',') > 0)
            {
                return _listingDataEngine.GetWorkContents(listingID.TrimEnd(','));
            }
            // For a single id, this collects the rows with that listID whose mc lacks the fixed
            // phrase. The first column of those rows is joined with commas, so values 7 and 9 give
            // "7,9," and then "7,9". With no rows, an empty id list is passed on.
            var dt = _listingDataEngine.GetDataTableByConditionAndSelect("*", string.Format("listID='{0}' and mc not like '%天津市建设工程施工费用%'", listingID.Replace("'", "''")));
            if (dt == null)
            { 
                // When the query returns null, the original id is used for the work-content lookup
                // instead.
                _listingDataEngine.SetState(tableState);
                return _listingDataEngine.GetWorkContents(listingID.TrimEnd(','));
            }
            var ids = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ids += dt.Rows[i][0] + ",";
            }
            _listingDataEngine.SetState(tableState);
            return _listingDataEngine.GetWorkContents(ids.TrimEnd(','));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsLibraryAvailable(BaseLibrary p)
        {
            return p != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsSameSpecialty(BaseLibrary p)
        {
            // Ordinary string equality: case-sensitive, and a null Specialty matches only a null
            // specialty name.
            return p.Specialty == _specialtyName;
        }

        #region 清单导航窗体的数据（BillNavigationFrm）

        /// <summary>
        /// Filled only by the DataTable constructor and returned unchanged through ClassData and
        /// DetailData.
        /// </summary>
        private readonly DataTable _classData;
        private readonly DataTable _detailData;

        /// <summary>
        /// 清单导航：带着导航已读到的类别表与清单表（可为 null）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListingGuideManager(DataTable classData, DataTable detailData)
        {
            _classData = classData;
            _detailData = detailData;
        }

        /// <summary>
        /// 导航已读到的类别表、清单表
        /// </summary>
        public DataTable ClassData { get { return _classData; } }

        public DataTable DetailData { get { return _detailData; } }

        /// <summary>
        /// 打开的清单库（没有时表为空）的类别（Catalog）：XH 类别 ID，PARENTID 上级类别（顶层为 -1），MC 名称，LAYERSEQ 与 categorycode
        /// 类别编码，RULE 计算规则（Content），FYITEMS_T 项目特征（Remark）；qdBh 不影响类别
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable QueryClassData(string qdBh)
        {
            // Each call builds a new table with fixed columns and a new engine, not the shared
            // static one. When the engine has no Path or no catalog, the table is returned empty
            // but with all its columns.
            DataTable classes = new DataTable();
            classes.Columns.Add("XH", typeof(int));
            classes.Columns.Add("PARENTID", typeof(int));
            classes.Columns.Add("MC", typeof(string));
            classes.Columns.Add("LAYERSEQ", typeof(string));
            classes.Columns.Add("categorycode", typeof(string));
            classes.Columns.Add("RULE", typeof(string));
            classes.Columns.Add("FYITEMS_T", typeof(string));
            ListingDataEngine engine = new ListingDataEngine();
            if (engine.Path == null)
                return classes;
            DataTable catalog = engine.GetCatalogData(string.Empty);
            if (catalog == null)
                return classes;
            foreach (DataRow dr in catalog.Rows)
            {
                int parent;
                // A ParentID that does not parse as an int (for example DBNull or "") becomes -1,
                // the top-level value. Code fills both LAYERSEQ and categorycode.
                classes.Rows.Add(Convert.ToInt32(dr["ID"]), int.TryParse(dr["ParentID"].ToString(), out parent) ? parent : -1,
                    dr["Name"].ToString(), dr["Code"].ToString(), dr["Code"].ToString(), dr["Content"].ToString(), dr["Remark"].ToString());
            }
            return classes;
        }

        /// <summary>
        /// 打开的清单库的清单（Listing）：XH 清单 ID，CLASSID_I 所属类别，BH/MC/DW/DQ/BZ，PARENTID -1（清单都在顶层）；
        /// qdBh、specialtyName 不影响清单
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable QueryDetailData(string qdBh, string specialtyName)
        {
            DataTable details = new DataTable();
            details.Columns.Add("XH", typeof(int));
            details.Columns.Add("PARENTID", typeof(int));
            details.Columns.Add("CLASSID_I", typeof(int));
            details.Columns.Add("BH", typeof(string));
            details.Columns.Add("MC", typeof(string));
            details.Columns.Add("DW", typeof(string));
            details.Columns.Add("DQ", typeof(string));
            details.Columns.Add("BZ", typeof(string));
            ListingDataEngine engine = new ListingDataEngine();
            if (engine.Path == null)
                return details;
            DataTable listings = engine.GetAllList();
            if (listings == null)
                return details;
            foreach (DataRow dr in listings.Rows)
            {
                int catalog;
                // A CatalogID that does not parse becomes -1. Dq and BZ are read only when the
                // listing table has those columns; otherwise they are left empty.
                details.Rows.Add(Convert.ToInt32(dr["ID"]), -1, int.TryParse(dr["CatalogID"].ToString(), out catalog) ? catalog : -1,
                    dr["BH"].ToString(), dr["MC"].ToString(), dr["DW"].ToString(),
                    listings.Columns.Contains("Dq") ? dr["Dq"].ToString() : string.Empty, listings.Columns.Contains("BZ") ? dr["BZ"].ToString() : string.Empty);
            }
            return details;
        }

        #endregion

        #region 新清单指引导航（NewQdZyNavigationFrm）的数据

        /// <summary>
        /// 指引的项目：qdid 清单主键，parentId 上级，id、bh、mc、zydm 专业代码、guid、type（0 为分类，其下还有项目）
        /// </summary>
        public DataTable GuideItems { get; set; }

        /// <summary>
        /// 清单 qdid 的指引中上级为 parentId 的项目（无指引时为空）
        /// </summary>
        public System.Collections.Generic.List<DataRow> GetItemsByParentId(string qdid, string parentId)
        {
            // Without GuideItems the result is an empty list, not null.
            if (GuideItems == null)
                return new System.Collections.Generic.List<DataRow>();
            // Both columns are compared as strings, so an int parentId of 5 matches "5", and a
            // DBNull parentId converts to "" and matches "".
            return GuideItems.Rows.Cast<DataRow>()
                .Where(r => Convert.ToString(r["qdid"]) == qdid && Convert.ToString(r["parentId"]) == parentId).ToList();
        }

        #endregion

        #region 清单指引窗格（QdZyForm）的数据

        /// <summary>
        /// 清单指引：不限专业
        /// </summary>
        public ListingGuideManager()
        {
        }

        /// <summary> 当前清单的工作内容：RaldaZa_GongZuoBianHao 序号，RaldaZa_GongZuoNeiRong 内容，RaldaZa_QuDingBianHao 清单编号 </summary>
        public DataTable QdGroup { get; private set; }

        /// <summary> 当前清单的指引：其下各定额的 RaldaZa_QuDingBianHao 编号、RaldaZa_QuDingMingCheng 名称、RaldaZa_DanWei 单位、RaldaZa_DanJia 单价、XZGCLL 工程量 </summary>
        public DataTable QdWorkContent { get; private set; }

        /// <summary> 当前清单下的定额：RaldaZa_DeBianHao 编号、RaldaZa_DingEMingCheng 名称、XzGclL 工程量 </summary>
        public DataTable QdRation { get; private set; }

        /// <summary>
        /// 读入清单 qd 的指引：工作内容取清单的工作内容（每行一项，也以“；”分项），定额取清单下的各定额，指引取工程中
        /// 同编码清单（前九位相同，清单自己在先）下的各定额（每个编号一条）；
        /// 清单的工作内容行（Works）与指引行（LGItems）随之重建，清单成为 doc 的便捷清单。qd 不是清单项时三表皆空
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResultData(object qd, 清单定额导航.清单指引.XmDocument doc)
        {
            // All three tables are rebuilt on every call, so results from an earlier item are
            // dropped even when qd turns out not to be an XmItem.
            QdGroup = new DataTable();
            foreach (string column in new[] { "RaldaZa_GongZuoBianHao", "RaldaZa_GongZuoNeiRong", "RaldaZa_QuDingBianHao" })
                QdGroup.Columns.Add(column, typeof(string));
            QdWorkContent = new DataTable();
            foreach (string column in new[] { "RaldaZa_QuDingBianHao", "RaldaZa_QuDingMingCheng", "RaldaZa_DanWei", "RaldaZa_DanJia", "XZGCLL" })
                QdWorkContent.Columns.Add(column, typeof(string));
            QdRation = new DataTable();
            QdRation.Columns.Add("RaldaZa_DeBianHao", typeof(string));
            QdRation.Columns.Add("RaldaZa_DingEMingCheng", typeof(string));
            QdRation.Columns.Add("XzGclL", typeof(object));
            Model.XmItem item = qd as Model.XmItem;
            if (item == null)
                return;
            if (doc != null)
                doc.ConvenientQd = item;

            // The listing's own rations are its child items that are not marked deleted; a null
            // child list gives none.
            System.Collections.Generic.List<Model.XmItem> rations = item.XmItems == null ? new System.Collections.Generic.List<Model.XmItem>() : item.XmItems.Cast<Model.XmItem>().Where(x => !x.Deleted).ToList();
            var guide = new System.Collections.Generic.List<Model.XmItem>(rations);
            Model.Document document = doc == null || doc.Workspace == null ? null : doc.Workspace.Document;
            // key is whatever SameKey derives from the listing's BH. An empty key, or no workspace
            // document, skips the search of other bills.
            string key = 清单定额导航.定额复用.RationFuYongForm.SameKey(item.BH);
            if (document != null && key.Length > 0)
                guide.AddRange(document.GetXmItems(false).Where(bill => bill != item && !bill.Deleted && 清单定额导航.定额复用.RationFuYongForm.SameKey(bill.BH) == key && bill.XmItems != null)
                    .SelectMany(bill => bill.XmItems.Cast<Model.XmItem>().Where(x => x != null && !x.Deleted)));
            // Keeps only the first item for each BH, so this listing's own ration wins over a copy
            // from another bill. For example, an own "A-1" and another bill's "A-1" leave one
            // entry, the own one.
            guide = guide.GroupBy(x => x.BH).Select(g => g.First()).ToList();
            // The guide's BH values joined by "^" are stored on every work row as its list of
            // codes.
            string codes = string.Join("^", guide.Select(x => x.BH));
            // GZNR is split on CR, LF, full-width and ASCII semicolons, then each piece is trimmed
            // and blanks are dropped. For example, "a；b\r\n" gives ["a", "b"].
            string[] works = (item.GZNR ?? "").Split(new[] { '\r', '\n', '；', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(w => w.Trim()).Where(w => w.Length > 0).ToArray();
            // Works and LGItems are cleared and then refilled with identical rows. Each row's
            // ChildCount is the count of the listing's own rations, not of the guide.
            item.Works.Clear();
            item.LGItems.Clear();
            for (int i = 0; i < works.Length; i++)
            {
                string xh = (i + 1).ToString();
                // Works are numbered from 1, and the third column joins the listing's BH with that
                // number. For example, BH "X" and the second work give "X^2".
                QdGroup.Rows.Add(xh, works[i], item.BH + "^" + xh);
                item.Works.Add(new 清单定额导航.清单指引.XmStringRowItem(xh, works[i], "", "", codes, "") { ChildCount = rations.Count });
                item.LGItems.Add(new 清单定额导航.清单指引.XmStringRowItem(xh, works[i], "", "", codes, "") { ChildCount = rations.Count });
            }
            foreach (Model.XmItem ration in guide)
                QdWorkContent.Rows.Add(ration.BH, ration.MC, ration.DW, ration.DJ.ToString(), ration.SL.ToString());
            foreach (Model.XmItem ration in rations)
                QdRation.Rows.Add(ration.BH, ration.MC, 0);
        }

        #endregion
    }
}
