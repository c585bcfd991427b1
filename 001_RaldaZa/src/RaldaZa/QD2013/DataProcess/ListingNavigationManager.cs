/*
 * Serves listing data to the navigation screens through a ListingDataEngine created once per
 * instance. It reads catalogs, listings, work contents and properties, and turns result tables
 * into ListingData objects, choosing the table shape by column count. It also adds, moves,
 * renumbers and deletes the user's custom listings, catalogs, work contents and properties.
 * Several reads change with program settings such as QdzzOpenMode and GongCheng. Later parts build
 * tables and tree controls for navigation forms, keep one instance per listing name, and gather
 * listings through Nav until ProcessFinish publishes them as EndData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using ADOX;
using RaldaZa.Data.Winform.Common;
using RaldaZa.QD2013.Data.Core;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using RaldaZa.QD2013.DataCenter;
using RaldaZa.QD2013.Desk.MsAccess.DataDesk.Qd2013;
using RaldaZa.QD2013.FileProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Utils;
using Newtonsoft.Json;
using Dat = RaldaZa.QD2013.Data.Core.Listing;

namespace RaldaZa.QD2013.DataProcess
{
    public class ListingNavigationManager
    {
        /// <summary>
        /// Set by the name constructor or by Init. FilterExistListings compares it with one fixed
        /// library name, and GetdeTailData writes it into the GcName column.
        /// </summary>
        private string _listingName;
        private bool _isBcBd;
        private string _listingCatalogName;
        private int _listingCatalogID;
        private BaseLibrary _listingLibrary;
        private ListingDataEngine _engine;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListingNavigationManager(string listingName)
        {
            _listingName = listingName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListingNavigationManager(string listingCatalogName, int listingCatalogID)
        {
            _listingCatalogName = listingCatalogName;
            _listingCatalogID = listingCatalogID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListingNavigationManager(bool isBcBd)
        {
            _isBcBd = isBcBd;
        }

        /// <summary>
        /// A manager with no listing named yet (Init names it).
        /// </summary>
        public ListingNavigationManager()
        {
        }

        /// <summary>
        /// A null lookup result is not stored, so each access searches again until a CGCQD library
        /// is open; once one is found, that same library is kept.
        /// </summary>
        public BaseLibrary ListingLibrary => _listingLibrary ?? (_listingLibrary = GetCustomListLibrary());
        /// <summary>
        /// One engine per instance, created with the parameterless constructor on first use and
        /// reused by every method below.
        /// </summary>
        public ListingDataEngine Engine => _engine ?? (_engine = new ListingDataEngine());

        #region 清单数据获取相关方法

        /// <summary>
        ///     获取自定义清单对应库
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseLibrary GetCustomListLibrary()
        {
            return DataEngine.GetOpenedLibraries().FirstOrDefault(p => p.LibraryType == LibraryTypeEnum.CGCQD);
        }

        /// <summary>
        ///     根据清单项的bh获取其描述性属性（工作内容等）
        /// </summary>
        /// <param name="bh">清单项唯一码</param>
        /// <returns>描述性属性字符串</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetPropertiesByBH(string bh)
        {
            var res = string.Empty;
            var dr = Engine.GetListingPropertiesByBh(bh);
            // A row with errors or a row error gives an empty string.
            if (dr == null || dr.HasErrors || !string.IsNullOrEmpty(dr.RowError))
                return res;
            var listType = dr["gznr"].ToString();
            // After trimming, "-1" and "0" give an empty result; any other value is returned
            // untrimmed.
            switch (listType.Trim())
            {
                case "-1":
                    break;
                case "0":
                    break;
                default:
                    res = listType;
                    break;
            }
            return res;
        }
        
        /// <summary>
        ///     判断是否已经存在某一列
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <returns>存不存在</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ExistColumn(string columnName)
        {
            // The column is looked up in the listing table named by Engine, inside the open
            // custom-list library, so that library must be open.
            return ListingLibrary.DbHelper.ExistColumn(Engine.GetListListingTableName(), columnName);
        }

        /// <summary>
        ///     自动添加列
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="columnType">列类型</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddColumn(string columnName, string columnType)
        {
            // The column is added through ADOX on a separate ADODB connection. Only "System.Int32"
            // maps to an integer column; every other type name becomes adLongVarWChar. The library's own
            // connection is closed and reopened afterwards so that it sees the new schema.
            var connection = new ADODB.Connection();
            connection.Open(ListingLibrary.DbHelper.Conn.ConnectionString);
            var catalog = new ADOX.Catalog {ActiveConnection = connection};
            var adoxTable = catalog.Tables[Engine.GetListListingTableName()];
            adoxTable.Columns.Append(columnName,
                columnType == "System.Int32" ? DataTypeEnum.adInteger : DataTypeEnum.adLongVarWChar, 0);
            adoxTable.Indexes.Refresh();
            adoxTable.Keys.Refresh();
            adoxTable.Properties.Refresh();
            connection.Close();
            ListingLibrary.DbHelper.Conn.Close();
            ListingLibrary.DbHelper.Conn.Open();
        }

        /// <summary>
        ///     获取清单分类
        /// </summary>
        /// <param name="filter">查询条件</param>
        /// <returns>清单数据信息表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetCatalogData(string filter)
        {
            // A root row (ID 1, ParentID -1, Idx 1) is placed at index 0, named from the
            // Profile/ProjName setting. Engine rows whose ParentID is 1 then hang under this
            // project node.
            var dt = Engine.GetCatalogData(filter);
            var dr = dt.NewRow();
            dr["ID"] = 1;
            dr["ParentID"] = -1;
            dr["Idx"] = 1;
            dr["Name"] = ProgramSetup.GetInstance().ContextSettingInfo.ParameterIni.GetValue("Profile",
                "ProjName");
            dt.Rows.InsertAt(dr, 0);
            return dt;
        }

        /// <summary>
        ///     根据条件获取清单分类
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>清单数据信息表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetCatalogDataByCondition(string condition)
        {
            // Both branches end in GetCatalogData; a blank condition such as "  " is first
            // replaced by an empty string.
            if (string.IsNullOrWhiteSpace(condition))
                return GetCatalogData(string.Empty);
            return GetCatalogData(condition);
        }

        /// <summary>
        ///     获取清单分类包含清单造价信息求和
        /// </summary>
        /// <returns>清单数据信息表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetCatalogDataContainCost()
        {
            var dt = Engine.GetCatalogData(string.Empty);
            if (dt == null)
            {
                // A failed read shows an error message and returns null, so callers must handle
                // null.
                MessageDxUtil.ShowError("获取清单数据失败！");
                return null;
            }

            // The two decimal total columns have a default of 0, so existing catalog rows and the
            // root row added below all start at 0.
            var dc = new DataColumn("MTotalBalanceValueJz", typeof (decimal)) {DefaultValue = 0};
            dt.Columns.Add(dc);

            dc = new DataColumn("MTotalBalanceValueXsXf", typeof (decimal)) {DefaultValue = 0};
            dt.Columns.Add(dc);

            var dr = dt.NewRow();
            dr["ID"] = 1;
            dr["ParentID"] = -1;
            dr["Idx"] = 1;
            dr["Name"] = ProgramSetup.GetInstance().ContextSettingInfo.ParameterIni.GetValue("Profile",
                "ProjName");
            dt.Rows.InsertAt(dr, 0);

            return dt;
        }

        /// <summary>
        ///     获取清单分类
        /// </summary>
        /// <returns>清单数据信息表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetCatalogDataExceptCost()
        {
            // Uses the engine's WBS data rather than catalog data, with the same project root row
            // added at index 0.
            var dt = Engine.GetWbsData();
            if (dt == null)
            {
                MessageDxUtil.ShowError("获取清单数据失败！");
                return null;
            }

            var dr = dt.NewRow();
            dr["ID"] = 1;
            dr["ParentID"] = -1;
            dr["Idx"] = 1;
            dr["Name"] = ProgramSetup.GetInstance().ContextSettingInfo.ParameterIni.GetValue("Profile", "ProjName");
            dt.Rows.InsertAt(dr, 0);

            return dt;
        }

        /// <summary>
        ///     过滤已经存在的清单项
        /// </summary>
        /// <param name="pListings">清单项集合</param>
        /// <param name="isXtwh">是否系统维护需要使用另外的库判断</param>
        /// <returns>过滤成功与否</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool FilterExistListings(List<XmItem> pListings, bool isXtwh = false)
        {
            // In this open mode with RejectCheck off, the library is not consulted. Duplicate BHs
            // are removed in place, keeping the first of each in order, so A, B, A becomes A, B.
            if (ProgramSetup.GetInstance().ContextSettingInfo.QdzzOpenMode == CompanyQdzzOpenMode.国管定制 &&
                !ProgramSetup.GetInstance().ContextSettingInfo.RejectCheck)
            {
                var list = pListings.GroupBy(u => u.BH).Select(grp => grp.First()).ToList();
                pListings.Clear();
                pListings.AddRange(list);
                return true;
            }

            // Each BH is trimmed, its quotes are doubled and it is wrapped in quotes, then all are
            // comma-joined, for example 'A','B'. A null list gives "", and the lookups below then
            // return null.
            var bhs = pListings == null ? string.Empty : string.Join(",", pListings.Select(p => '\'' + p.BH.Trim(' ').Replace("'", "''") + '\''));
            // For the one named library, a listing counts as existing when bh matches; in every
            // other case both bh and mc must match. isXtwh switches the lookup from this engine to
            // ListingProcess.
            if (!string.IsNullOrWhiteSpace(bhs) && _listingName == "18安徽省电力建设工程定额")
            {
                var datas = isXtwh
                    ? ListingProcess.GetInstance().GetDataByBhs(bhs, "18安徽省电力建设工程定额")
                    : GetListingDataByBHList(bhs);
                if (datas?.Rows != null)
                    foreach (DataRow dr in datas.Rows)
                        for (var i = pListings.Count - 1; i >= 0; i--)
                            if (Equals(pListings[i].BH, dr["bh"].ToString()))
                            {
                                pListings.RemoveAt(i);
                                break;
                            }
            }
            else
            {
                var datas = isXtwh
                    ? ListingProcess.GetInstance().GetDataByBhs(bhs)
                    : GetListingDataByBHList(bhs);
                if (datas?.Rows != null)
                    foreach (DataRow dr in datas.Rows)
                        for (var i = pListings.Count - 1; i >= 0; i--)
                            if (Equals(pListings[i].BH, dr["bh"].ToString()) && Equals(pListings[i].MC, dr["mc"].ToString()))
                            {
                                pListings.RemoveAt(i);
                                break;
                            }
            }

            // The result is true on every path; the actual effect is the change to pListings.
            return true;
        }

        /// <summary>
        ///     获取清单数据
        /// </summary>
        /// <param name="classID">清单分类唯一ID</param>
        /// <returns>清单数据信息表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetListingData(string classID)
        {
            // A blank class id returns null without querying.
            return string.IsNullOrWhiteSpace(classID) ? null : Engine.GetListingData(classID);
        }

        /// <summary>
        ///     根据清单分类id获取清单数据
        /// </summary>
        /// <param name="CatlogId">清单分类id</param>
        /// <returns>清单数据信息表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetListingDataByCatalogId(string CatlogId)
        {
            return string.IsNullOrWhiteSpace(CatlogId) ? null : Engine.GetListingDataByCatalogId(CatlogId);
        }

        /// <summary>
        ///     根据编号列表获取清单数据
        /// </summary>
        /// <param name="BHList">清单项编号列表</param>
        /// <returns>清单数据信息表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetListingDataByBHList(string BHList)
        {
            return string.IsNullOrWhiteSpace(BHList) ? null : Engine.GetListingDataByBHList(BHList);
        }

        /// <summary>
        ///     根据清单分类id和定额地区获取清单数据
        /// </summary>
        /// <param name="classID">清单分类唯一ID</param>
        /// <param name="dq">定额地区</param>
        /// <returns>清单数据信息表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetListByCodeAndDq(string classID, string dq)
        {
            return string.IsNullOrWhiteSpace(classID) ? null : Engine.GetListByCatalogAndDq(classID, dq);
        }

        /// <summary>
        ///     根据编号获取清单ID
        /// </summary>
        /// <param name="bh">清单项编号</param>
        /// <returns>清单ID</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetListingIDByBH(string bh)
        {
            if (string.IsNullOrWhiteSpace(bh))
                return string.Empty;
            var dt = Engine.GetDataTableByConditionAndSelect("*",string.Format(" bh = '{0}' ",bh.Replace("'", "''")));
            // Takes the id of the first row matching bh. A null table or no rows gives "", because
            // a null count compared with > 0 is false.
            return dt?.Rows.Count > 0 ? dt.Rows[0]["id"].ToString() : string.Empty;
        }

        /// <summary>
        ///     根据条件获取清单数据
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>清单数据信息表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetListingDataByCondition(string condition)
        {
            // A blank condition returns every listing rather than none.
            if (string.IsNullOrWhiteSpace(condition))
                return Engine.GetAllList();
            return Engine.GetListingDataByCondition(condition);
        }

        /// <summary>
        ///     根据BH区间获取清单数据
        /// </summary>
        /// <param name="bCondition">BH区间条件</param>
        /// <returns>清单数据信息表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetListingDataByBetweenCondition(string bCondition)
        {
            if (string.IsNullOrWhiteSpace(bCondition))
                return Engine.GetAllList();
            // As above, a blank range condition falls back to all listings.
            return Engine.GetListingDataByBetweenCondition(bCondition);
        }

        /// <summary>
        ///     根据完整BH查询获取清单数据
        /// </summary>
        /// <param name="condition">完整BH查询条件</param>
        /// <returns>清单数据信息表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetListingDataByWholeBH(string condition)
        {
            if (string.IsNullOrWhiteSpace(condition))
                return Engine.GetAllList();
            // A blank whole-BH condition also falls back to all listings.
            return Engine.GetListingDataByWholeBH(condition);
        }

        /// <summary>
        ///     根据用户自定义查询条件获取自定义定额清单数据
        /// </summary>
        /// <param name="condition">自定义查询条件</param>
        /// <returns>清单数据信息表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetListingDataByCustomCondition(string condition)
        {
            // For custom listings, a blank condition returns all custom listings.
            if (string.IsNullOrWhiteSpace(condition))
                return Engine.GetAllCustomList();
            return Engine.GetListingDataByCustomCondition(condition);
        }

        /// <summary>
        ///     根据清单id获取工作内容清单数据
        /// </summary>
        /// <param name="listingID">清单id</param>
        /// <returns>清单数据信息表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetWorkContentByListingId(string listingID)
        {
            // Trailing commas are removed, so "3,4," is passed as "3,4".
            return Engine.GetWorkContents(listingID.TrimEnd(','));
        }

        /// <summary>
        ///     根据清单id获取描述属性清单数据
        /// </summary>
        /// <param name="listingID">清单id</param>
        /// <returns>清单数据信息表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetListingPropertiesData(string listingID)
        {
            // In this open mode no properties are returned at all. Otherwise ListingLibrary must
            // be open, though the query itself goes through Engine.
            if (ProgramSetup.GetInstance().ContextSettingInfo.QdzzOpenMode == CompanyQdzzOpenMode.机械定制)
                return null;

            return ListingLibrary == null ? null : Engine.GetListingPropertiesDataByListtingId(listingID);
        }

        /// <summary>
        ///     根据清单bh获取清单数据信息
        /// </summary>
        /// <param name="listingID">清单项编部分码</param>
        /// <returns>清单数据信息表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetListingDataByLikeBh(string listingID)
        {
            return Engine.GetListingDataByLikeBh(listingID);
        }

        /// <summary>
        ///     根据清单bh获取清单数据信息
        /// </summary>
        /// <param name="pBh">清单项完整编码</param>
        /// <returns>清单数据信息表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListingData GetFullQd(string pBh)
        {
            // A null table gives null; otherwise ListTable2ListData chooses the shape by column
            // count and may also return null.
            var listingDatas = Engine.GetListingDataByWholeBH(pBh);
            if (listingDatas == null)
                return null;
            return ListTable2ListData(listingDatas);
        }

        /// <summary>
        ///     根据清单名称获取清单数据信息
        /// </summary>
        /// <param name="mc">清单项名称</param>
        /// <returns>清单数据信息表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListingData GetListingDataByMc(string mc)
        {
            var listingDatas = Engine.GetListingDataByMc(mc);
            if (listingDatas == null)
                return null;
            return ListTable2ListData(listingDatas);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListingData GetListingDataByMcAndDw(string mc, string dw, string specialtyName = "")
        {
            // A blank specialty queries by name and unit only; a non-blank one also filters by
            // major.
            var datas = string.IsNullOrWhiteSpace(specialtyName)
                ? Engine.GetListingDataByMcAndDw(mc, dw)
                : Engine.GetListingDataByMcAndDwAndMajor(mc, dw, specialtyName);
            return datas == null ? null : ListTable2ListData(datas);
        }

        /// <summary>
        ///     根据清单id获取完整清单数据
        /// </summary>
        /// <param name="listingId">清单项唯一码</param>
        /// <returns>清单数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListingData GetFullQdById(string listingId)
        {
            var wholeListingData = Engine.GetListingDataById(listingId);
            if (wholeListingData == null)
                return null;
            return ListTable2ListData(wholeListingData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListingData GetFullListByCustomCondition(string condition)
        {
            var wholeListingData = Engine.GetListingDataByCustomCondition(condition);
            if (wholeListingData == null)
                return null;
            return ListTable2ListData(wholeListingData);
        }

        /// <summary>
        ///     获取清单相关项目特征
        /// </summary>
        /// <param name="listingId">清单id</param>
        /// <param name="xmtzDatas">项目特征实体列表</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetListingXmtz(string listingId, List<XmtzData> xmtzDatas)
        {
            var xmtzs = string.Empty;
            List<GcWorkContentSignModel> signContents;
            // Signed contents are fetched only in this open mode or when GongCheng is 2; in all
            // other cases they are null and the plain work contents are used.
            if (ProgramSetup.GetInstance().ContextSettingInfo.QdzzOpenMode == CompanyQdzzOpenMode.机械定制 ||
                RaldaZaBasicProgramSetup.GetInstance().ContextSettingInfo.GongCheng == 2)
                signContents = Engine.GetListingWorkContentSignModelsByListingId(listingId);
            else
                signContents = null;
            // The plain work contents are read in every case, even when the signed contents end up
            // being used.
            var workContents = Engine.ListingWrokContentsByListingId(listingId);

            if (signContents != null && signContents.Count > 0)
            {
                foreach (GcWorkContentSignModel xmtzData in signContents)
                {
                    // Each entry goes on a new line as its name, plus "：" and the detail when the
                    // detail is not empty. For example, A with detail x, then B, gives
                    // "\r\nA：x\r\nB".
                    xmtzs = xmtzs + "\r\n" + xmtzData.WorkName;
                    if (!string.IsNullOrEmpty(xmtzData.WorkJs))
                        xmtzs += "：" + xmtzData.WorkJs;
                }
            }
            else
            {
                // With no signed contents and no work-content rows, nothing is added to xmtzDatas.
                if (workContents == null || workContents.Rows.Count == 0)
                    return;
                foreach (DataRow xmtzData in workContents.Rows)
                {
                    xmtzs = xmtzs + "\r\n" + xmtzData["mc"];
                    if (!string.IsNullOrEmpty(xmtzData["ljxl"].ToString()))
                        xmtzs += "：" + xmtzData["ljxl"];
                }
            }

            // The leading line break is trimmed, so the example above becomes "A：x\r\nB"; exactly
            // one entry is added.
            xmtzDatas.Add(new XmtzData {XmtzString = xmtzs.Trim('\r', '\n')});
        }

        /// <summary>
        ///     获取清单相关工作内容
        /// </summary>
        /// <param name="listingId">清单id</param>
        /// <returns>清单相关工作内容</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetWorkContent(string listingId)
        {
            // When GongCheng is 5, the text comes from the listing's properties instead of its
            // work content.
            if (ProgramSetup.GetInstance().ContextSettingInfo.GongCheng == 5)
                return Engine.GetOneListingPropertiesByListingId(listingId);
            return Engine.GetOneWorkContentByListingId(listingId);
        }

        /// <summary>
        ///     将清单信息表转换为清单数据
        /// </summary>
        /// <param name="listingData">清单数据信息表</param>
        /// <returns>清单数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ListingData ListTable2ListData(DataTable listingData)
        {
            ListingData result;
            // The column count identifies the table shape. 12 columns take the header from the
            // first row. 13 columns add fbfx, which is passed to ListingData when it is not blank.
            // Any other count gives null. The table needs at least one row, and every row becomes
            // a Listing.
            switch (listingData.Columns.Count)
            {
                case 12:
                    result = new ListingData(listingData.Rows[0]);
                    result.List = listingData.AsEnumerable().Select(m => new Listing(m)).ToList();
                    break;
                case 13:
                    result = string.IsNullOrWhiteSpace(listingData.Rows[0]["fbfx"].ToString())
                        ? new ListingData(listingData.Rows[0])
                        : new ListingData((string) listingData.Rows[0]["fbfx"], listingData.Rows[0]);
                    result.List = listingData.AsEnumerable().Select(m => new Listing(m)).ToList();
                    break;
                default:
                    result = null;
                    break;
            }

            return result;
        }

        /// <summary>
        ///     将自定义清单信息表转换为清单数据
        /// </summary>
        /// <param name="listingData">清单数据信息表</param>
        /// <returns>清单数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ListingData ListTable2CustomListData(DataTable listingData)
        {
            ListingData result;
            // Custom tables have one column fewer than standard ones, so 11 and 12 columns play
            // the roles that 12 and 13 play above.
            switch (listingData.Columns.Count)
            {
                case 11:
                    result = new ListingData(listingData.Rows[0]);
                    result.List = listingData.AsEnumerable().Select(m => new Listing(m)).ToList();
                    break;
                case 12:
                    result = string.IsNullOrWhiteSpace(listingData.Rows[0]["fbfx"].ToString())
                        ? new ListingData(listingData.Rows[0])
                        : new ListingData((string) listingData.Rows[0]["fbfx"], listingData.Rows[0]);
                    result.List = listingData.AsEnumerable().Select(m => new Listing(m)).ToList();
                    break;
                default:
                    result = null;
                    break;
            }

            return result;
        }

        /// <summary>
        ///     获取自定义清单相关项目特性清单数据
        /// </summary>
        /// <param name="listingId">清单id</param>
        /// <param name="xmtzDatas">项目特征实体列表</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetCustomListingXmtz(string listingId, List<XmtzData> xmtzDatas)
        {
            // One XmtzData is always added, even when the text is empty.
            var xmtzs = GetCustomProperties(listingId);
            xmtzDatas.Add(new XmtzData {XmtzString = xmtzs.Trim('\r', '\n')});
        }

        /// <summary>
        ///     获取预制管件清单数据
        /// </summary>
        /// <returns>清单数据集</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetYzGjListingData(string bhs)
        {
            return string.IsNullOrWhiteSpace(bhs) ? null : Engine.GetYzGjListingData(bhs);
        }

        /// <summary>
        ///     获取自定义清单分类树需展示的数据
        /// </summary>
        /// <param name="filter">过滤条件</param>
        /// <returns>treelist需要的数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetCustomListingCatalogData(string filter)
        {
            var customListingCatalogs = Engine.GetCustomListingCatalogData(filter);
            if (customListingCatalogs == null)
                return null;
            var cataLogDt = new DataTable();
            cataLogDt.Columns.Add("ID", typeof (int));
            cataLogDt.Columns.Add("ParentID", typeof (int));
            cataLogDt.Columns.Add("Name", typeof (string));
            cataLogDt.Columns.Add("SortID", typeof (int));
            cataLogDt.Columns.Add("Idx", typeof (int));
            cataLogDt.Columns.Add("rcid", typeof(int));
            cataLogDt.Columns.Add("Version", typeof(int));

            DataRow dataRow;

            foreach (var listingCatalogObj in customListingCatalogs)
            {
                dataRow = cataLogDt.NewRow();
                dataRow["ID"] = listingCatalogObj.ID;
                dataRow["ParentID"] = listingCatalogObj.ParentID;
                dataRow["Name"] = listingCatalogObj.Name;
                dataRow["SortID"] = listingCatalogObj.SortID;
                dataRow["Idx"] = listingCatalogObj.Idx;
                dataRow["rcid"] = listingCatalogObj.rcid;
                dataRow["Version"] = listingCatalogObj.Version;
                cataLogDt.Rows.Add(dataRow);
            }

            return cataLogDt;
        }
        
        /// <summary>
        ///     获取自定义清单项
        /// </summary>
        /// <returns>treelist需要的数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Data.Core.Listing.Model.Listing> GetCustomListingData()
        {
            return Engine.GetCustomListingData();
        }

        /// <summary>
        ///     根据条件获取自定义清单
        /// </summary>
        /// <returns>treelist需要的数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetCustomListing(string condition = null)
        {
            return string.IsNullOrWhiteSpace(condition)
                ? Engine.GetAllCustomList()
                : GetListingDataByCustomCondition(condition);
        }

        /// <summary>
        ///     获取自定义清单工作内容表数据
        /// </summary>
        /// <returns>清单相关工作内容</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<CustomListingWorkContents> GetCustomListingContentData()
        {
            return Engine.GetCustomListingWorkContentsData();
        }

        /// <summary>
        ///     获取自定义清单清单特征表数据
        /// </summary>
        /// <returns>清单特征数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ListingProperties> GetCustomListingPropertiesData()
        {
            return Engine.GetCustomListingScData();
        }


        /// <summary>
        ///     根据清单ID获取自定义完整清单数据
        /// </summary>
        /// <param name="listingId">清单项唯一码</param>
        /// <returns>清单数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListingData GetCustomFullQdById(string listingId)
        {
            var wholeListingData = Engine.GetCustomListingDataByListId(listingId);
            return wholeListingData == null ? null : ListTable2CustomListData(wholeListingData);
        }

        /// <summary>
        ///     获取自定义清单工作内容表数据
        /// </summary>
        /// <param name="listingId">清单项唯一码</param>
        /// <returns>清单工作内容数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSet GetCustomListWorkContentsData(string listingId)
        {
            return Engine.GetCustomListWorkContentsData(listingId);
        }

        /// <summary>
        ///     提取自定义清单相关项目特性
        /// </summary>
        /// <param name="listingId">清单项唯一码</param>
        /// <returns>项目特性</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetCustomProperties(string listingId)
        {
            var xmtzs = string.Empty;
            // The work-content table (index 0) is used when it has rows; otherwise the property
            // table (index 1) is used, with mc and wcms.
            var workcontentDs = GetCustomListWorkContentsData(listingId);
            if (workcontentDs.Tables[0] != null)
            {
                if (workcontentDs.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in workcontentDs.Tables[0].Rows)
                    {
                        if (RaldaZaBasicProgramSetup.GetInstance().ContextSettingInfo.GongCheng == 4)
                        {
                            // A row whose wcmc contains the fixed phrase is written as a fixed
                            // label followed by wcjs; its own name is not written.
                            var hasName = dr["wcmc"].ToString().IndexOf("工程质量", StringComparison.CurrentCulture) > -1;
                            if (hasName)
                            {
                                xmtzs += "\r\n";
                                var js = "工程质量检验检验评定标准：";
                                js += dr["wcjs"];
                                xmtzs += js;
                            }
                            else
                            {
                                xmtzs += "\r\n";
                                xmtzs += dr["wcmc"];
                                if (!string.IsNullOrEmpty(dr["wcjs"].ToString()))
                                    xmtzs += "：" + dr["wcjs"];
                            }
                        }
                        else
                        {
                            var hasName = dr["wcmc"].ToString().IndexOf("工程质量", StringComparison.CurrentCulture) > -1;
                            if (hasName)
                            {
                                xmtzs += "\r\n";
                                var js = "工程质量检验检验评定标准：";
                                js += dr["wcjs"];
                                xmtzs += js;
                            }
                            else
                            {
                                xmtzs += "\r\n";
                                xmtzs += dr["wcmc"];
                                if (!string.IsNullOrEmpty(dr["wcjs"].ToString()))
                                    xmtzs += "：" + dr["wcjs"];
                            }
                        }
                    }
                }
                else
                {
                    // Property rows follow the same line pattern: a new line, then mc, then "："
                    // and wcms when wcms is not empty.
                    var sbPropertities = new StringBuilder();
                    foreach (DataRow dr in workcontentDs.Tables[1].Rows)
                    {
                        sbPropertities.Append("\r\n");
                        sbPropertities.Append(dr["mc"].ToString());
                        if (!string.IsNullOrEmpty(dr["wcms"].ToString()))
                            sbPropertities.Append("：" + dr["wcms"]);
                    }

                    xmtzs = sbPropertities.ToString();
                }
            }

            return xmtzs;
        }

        /// <summary>
        ///     根据ListingID进行查询
        /// </summary>
        /// <param name="listingID">listingID</param>
        /// <returns>项目特征</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetCustomPropertiesByListingId(string listingID)
        {
            // A blank id returns the whole table at index 19 of ZmTables.
            if (string.IsNullOrWhiteSpace(listingID))
                return ListingLibrary.ZmTables[19].DataTable;
            var rows = ListingLibrary.ZmTables[19].DataTable.Select("listID='" + listingID.Replace("'", "''") + "'");
            // Matching rows are copied into a new table. No match returns an empty Clone with the
            // same columns, because CopyToDataTable throws on an empty sequence.
            return rows.Length > 0 ? rows.CopyToDataTable() : ListingLibrary.ZmTables[19].DataTable.Clone();
        }

        /// <summary>
        ///     更新自定义清单项（重载1）
        /// </summary>
        /// <param name="listing">清单项</param>
        /// <returns>操作成功或失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateCustomListingData(Dat.Model.Listing listing)
        {
            return Engine.UpdateCustomListing(listing);
        }

        /// <summary>
        ///     更新自定义清单项（重载2）
        /// </summary>
        /// <param name="listing">清单项</param>
        /// <param name="Catlog">目标结点idx</param>
        /// <returns>操作成功或失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateCustomListingData(Dat.Model.Listing listing, int Catlog)
        {
            // Moves the listing to the given catalog first. The result of the move is discarded,
            // so the return value reflects only the update.
            var ori = Engine.UpdateCustomListingCatalogIDByListingID(listing.ID.ToString(), Catlog);
            return Engine.UpdateCustomListing(listing);
        }

        /// <summary>
        ///     更新自定义清单
        /// </summary>
        /// <param name="model">清单</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateCustomListing(Dat.Model.Listing model)
        {
            return Engine.UpdateCustomListing(model);
        }

        /// <summary>
        ///     拖动的时候修改目标节点id
        /// </summary>
        /// <param name="oriCatalogID">原目标结点ID</param>
        /// <param name="newCatalogID">新目标节点id</param>
        /// <returns>修改成功或失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateCustomListingCatalogIDByCatalogID(string oriCatalogID, string newCatalogID)
        {
            return Engine.UpdateCustomListingCatalogIDByCatalogID(oriCatalogID, newCatalogID);
        }

        /// <summary>
        ///     更新自定义清单分类项
        /// </summary>
        /// <param name="model">清单</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateCustomListingCatalog(CustomListingCatalog model)
        {
            return Engine.UpdateCustomListingCatalog(model);
        }

        /// <summary>
        ///     更新自定义清单Idx
        /// </summary>
        /// <param name="id">清单id</param>
        /// <param name="idx">序号</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateCustomListingCatalogIdx(int id, int idx)
        {
            return Engine.UpdateCustomListingCatalogIdx(id, idx);
        }

        /// <summary>
        ///     根据id更新自定义清单名称
        /// </summary>
        /// <param name="id">清单id</param>
        /// <param name="name">新清单名称</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateListingCatalogName(int id, string name)
        {
            return Engine.UpdateListingCatalogName(id, name);
        }

        /// <summary>
        ///     更新自定义清单特征
        /// </summary>
        /// <param name="model">清单特征实体</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateCustomListingProperties(ListingProperties model)
        {
            return Engine.UpdateCustomListingProperties(model);
        }

        /// <summary>
        ///     更新自定义清单工作内容
        /// </summary>
        /// <param name="model">清单工作内容实体</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateCustomListingWorkContents(CustomListingWorkContents model)
        {
            return Engine.UpdateCustomListingWorkContents(model);
        }

        /// <summary>
        ///     自定义清单分类最大节点
        /// </summary>
        /// <param name="parentId">清单分类id</param>
        /// <returns>id</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetCustomListingCatalogMaxSortId(int parentId = -1)
        {
            // Returns one more than the largest sibling number under parentId. Direct children of
            // root 1 are numbered by Idx, all others by SortID, so sibling SortIDs 1, 2 and 5 give
            // 6. With no siblings Max gives null, which becomes 1, the same result as a null
            // catalog.
            try
            {
                var listingCatalog = Engine.GetCustomListingCatalog();
                if (listingCatalog == null) return 1;
                return (parentId == 1
                    ? listingCatalog.Where(p => p.ParentID == parentId).Max(k => k.Idx) + 1
                    : listingCatalog.Where(p => p.ParentID == parentId).Max(k => k.SortID) + 1) ?? 1;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        /// <summary>
        ///     插入清单
        /// </summary>
        /// <param name="list">清单集合</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddCustomListings(List<Dat.Model.Listing> list)
        {
            return Engine.AddCustomListings(list);
        }

        /// <summary>
        ///     插入清单
        /// </summary>
        /// <param name="list">清单集合</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool InsertCustomListings(List<Dat.Model.Listing> list)
        {
            return Engine.AddCustomListings(list);
        }



        /// <summary>
        ///     插入清单
        /// </summary>
        /// <param name="list">清单集合</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool InsertCustomListings(List<XmItem> list, int sort = -1, int rcid = 1)
        {
            return Engine.InsertCustomListings(list, sort, rcid);
        }


        /// <summary>
        ///     插入清单
        /// </summary>
        /// <param name="list">清单集合</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool InsertCustomListings(string path, List<XmItem> list, int sort = -1, int rcid = 1)
        {
            // When the insert fails, false is returned before anything else changes. On success,
            // MaterialType is set to 2 and FbType to 1, the task info is saved, and the named
            // function is invoked before true is returned.
            var ret = Engine.InsertCustomListings(path, list, sort, rcid).Item1;
            if (!ret) return ret;
            FileDb.TaskInfoData.MaterialType = 2;
            FileDb.TaskInfoData.FbType = 1;
            FileDb.TaskInfoDatas.Update();
            CallMethodUtils.EvokeFunction("要素库联动", "update3");
            return true;
        }

        /// <summary>
        ///     插入清单
        /// </summary>
        /// <param name="catalogName">分类名称</param>
        /// <param name="id">分类id</param>
        /// <param name="sort">排序id</param>
        /// <returns>工程专业编号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string InsertCustomListingCatalog(string catalogName, int id, int sort)
        {
            // gczybh and Bm are read from the project's coding rule at positions 2 and 3.
            var qdFjGroupView = new QdFjGroupView
            {
                name = catalogName,
                gczybh = RaldaZaBasicProgramSetup.GetInstance().CxglSetting.GcmxSetting.GcbdbmSetting
                                     .GcQdCodingRule.GetValue(2).ToString(),
                Bm = RaldaZaBasicProgramSetup.GetInstance().CxglSetting.GcmxSetting.GcbdbmSetting
                                 .GcQdCodingRule.GetValue(3).ToString()
            };

            // The new catalog gets sort as both SortID and Idx, plus fixed defaults. The engine
            // call returns nothing, so AddCustomCatalog finds the new ID by comparing before and
            // after.
            var addCatalog = new CustomListingCatalog
            {
                Name = qdFjGroupView.name,
                ParentID = id,
                SortID = sort,
                Idx = sort,
                Version = 40,
                rcid = 1,
                IsSimpleDj = 0,
                IsInnerGj = 0,
                IsMaterialCompensa = 0,
                IsGcFb = 0,
                IsFixedItem = 0,
                gczybh = qdFjGroupView.gczybh,
                Bm = qdFjGroupView.Bm,
                bzgcmc = "分部分项",
                sczbm = "",
                BxId = -1
            };

            Engine.InsertCustomListingCatalog(addCatalog);
            return qdFjGroupView.gczybh;
        }

        /// <summary>
        ///     插入工作内容
        /// </summary>
        /// <param name="list">工作内容集合</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool InsertCustomListingsWorkContents(List<CustomListingWorkContents> list)
        {
            return Engine.InsertCustomListingsWorkContents(list);
        }


        /// <summary>
        ///     插入清单属性
        /// </summary>
        /// <param name="list">清单属性集合</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool InsertCustomListingsProperties(List<ListingProperties> list)
        {
            return Engine.InsertCustomListingsProperties(list);
        }

        /// <summary>
        ///     获取父分类大于idx的数据
        /// </summary>
        /// <param name="parentId">父分类id</param>
        /// <param name="idx">分类idx</param>
        /// <returns>数据表数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetBiggerIdxsInSameParentID(int parentId, int idx)
        {
            return Engine.GetBiggerIdxsInSameParentID(parentId, idx);
        }

        /// <summary>
        ///     删除自定义清单项
        /// </summary>
        /// <param name="idList">清单项idlist</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteCustomListings(string idList)
        {
            return Engine.DeleteCustomListings(idList);
        }

        /// <summary>
        ///     根据分类id获取子节点
        /// </summary>
        /// <param name="id">分类id</param>
        /// <returns>分类id列表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetIDListByDeptTraversalID(int id)
        {
            return Engine.GetIDListByDeptTraversalID(id);
        }

        /// <summary>
        ///     根据分类id获取子节点
        /// </summary>
        /// <param name="id">分类bh</param>
        /// <returns>分类id向导，1234，1235.890</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetIDListByDeptTraversalListingId(string id)
        {
            return Engine.GetIDListByDeptTraversalListingId(id);
        }

        /// <summary>
        ///     根据清单分类id删除自定义清单分类项
        /// </summary>
        /// <param name="catalogID">清单分类id</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteCustomListingCatalogByID(int catalogID)
        {
            return Engine.DeleteCustomListingCatalogByID(catalogID);
        }

        /// <summary>
        ///     根据清单分类id删除清单
        /// </summary>
        /// <param name="catalogIDList">清单分类idlist</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteCustomListingsByCatalogIDList(string catalogIDList)
        {
            return Engine.DeleteCustomListingsByCatalogIDList(catalogIDList);
        }

        /// <summary>
        ///     根据清单id删除清单工作内容
        /// </summary>
        /// <param name="listingID">清单id</param>
        /// <param name="workContentsID">清单工作内容id</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteCustomListingsWorkContents(string listingID, string workContentsID)
        {
            return Engine.DeleteCustomListingsWorkContents(listingID, workContentsID);
        }

        /// <summary>
        ///     根据清单id列表删除工作内容
        /// </summary>
        /// <param name="idlist">清单id列表</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteCustomListingsWorkContentsList(string idlist)
        {
            return Engine.DeleteCustomListingsWorkContentsList(idlist);
        }

        /// <summary>
        ///     根据清单id删除清单特征
        /// </summary>
        /// <param name="listingID">清单id</param>
        /// <param name="workContentsID">清单工作内容id</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteCustomListingsProperties(string listingID, string workContentsID)
        {
            return Engine.DeleteCustomListingsProperties(listingID, workContentsID);
        }

        /// <summary>
        ///     根据清单id列表删除项目特征
        /// </summary>
        /// <param name="idlist">清单id列表</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteCustomListingsPropertiesList(string idlist)
        {
            return Engine.DeleteCustomListingsPropertiesList(idlist);
        }

        /// <summary>
        ///     根据清单id删除清单特征
        /// </summary>
        /// <param name="listingID">清单id</param>
        /// <returns>成功、失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteCustomListingsProperties(string listingID)
        {
            return Engine.DeleteCustomListingsProperties(listingID);
        }
        #endregion 清单数据获取相关方法

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsLibraryAvailable(BaseLibrary x)
        {
            return x != null;
        }

        #region 清单导航窗体（BillNavigationFrm）

        private ListingGuideManager _guideManager;

        /// <summary>
        /// 清单导航：带着导航的清单指引
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListingNavigationManager(ListingGuideManager guideManager)
        {
            _guideManager = guideManager;
        }

        /// <summary>
        /// 把清单表 data（XH 为键，PARENTID 为上级）显示在清单树上，每个节点的 Tag 为它的行；data 为 null 时清空
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetListingData(ref DevExpress.XtraTreeList.TreeList treeList, DataTable data)
        {
            // Key, parent field and root value are set before DataSource, so binding builds the
            // hierarchy from XH and PARENTID with -1 as the root.
            treeList.KeyFieldName = "XH";
            treeList.ParentFieldName = "PARENTID";
            treeList.RootValue = -1;
            treeList.DataSource = data;
            if (data == null)
                return;
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in treeList.FindNodes(p => true))
            {
                System.Data.DataRowView view = node.DataRecord as System.Data.DataRowView;
                // When a record is a DataRowView, the Tag is its underlying DataRow; otherwise the
                // record itself.
                node.Tag = view != null ? view.Row : node.DataRecord;
            }
        }

        #endregion

        /// <summary>
        /// Holds the ListingData taken in by Nav until ProcessFinish moves it into EndData.
        /// </summary>
        private readonly List<ListingData> _navData = new List<ListingData>();

        /// <summary>
        /// Navigation for the listings of a project.
        /// </summary>
        public ListingNavigationManager(Document document)
        {
        }

        /// <summary> 是否计算上级信息 </summary>
        public bool IsCalParentInfo { get; set; }

        /// <summary> The listings the last navigation finished with, in order. </summary>
        public List<ListingData> EndData { get; } = new List<ListingData>();

        /// <summary> Takes a listing in. </summary>
        public void Nav(ListingItem item)
        {
            // Items are kept in call order and duplicates are not removed.
            this._navData.Add(item.Data);
        }

        /// <summary> Ends the navigation: the listings taken in become EndData. </summary>
        public void ProcessFinish()
        {
            // EndData is replaced and the buffer is emptied, so a second ProcessFinish with no Nav
            // in between leaves EndData empty.
            this.EndData.Clear();
            this.EndData.AddRange(this._navData);
            this._navData.Clear();
        }

        /// <summary>
        /// Static, so each registered manager lives as long as the process and is shared by every
        /// caller that asks for the same name.
        /// </summary>
        private static readonly Dictionary<string, ListingNavigationManager> SingleTons = new Dictionary<string, ListingNavigationManager>();

        /// <summary>
        /// 清单表名对应的一个管理对象（同名取同一个）
        /// </summary>
        public static ListingNavigationManager GetSingleTon(string listingName)
        {
            ListingNavigationManager manager;
            // A null name and an empty name share one key, and so one instance; an instance
            // created for null keeps a null listing name.
            if (!SingleTons.TryGetValue(listingName ?? string.Empty, out manager))
                SingleTons[listingName ?? string.Empty] = manager = new ListingNavigationManager(listingName);
            return manager;
        }

        /// <summary>
        /// 用户补充清单的目录（每个目录一项，其下的清单在 ListingBh）
        /// </summary>
        public List<Dat.Model.Listing> Qdcatalogs
        {
            get
            {
                // Custom listings are fetched once per read. Each catalog becomes a catalog node
                // with a null ID as 0, a null parent as -1 and Idx as its sort index. Its
                // ListingBh holds the listings whose ParentId equals that ID. New objects are
                // built on every read.
                List<Dat.Model.Listing> listings = CustomQdCatalogs;
                return (Engine.GetCustomListingCatalog() ?? new List<CustomListingCatalog>()).Select(c => new Dat.Model.Listing
                {
                    Id = c.ID ?? 0,
                    Name = c.Name,
                    ParentId = c.ParentID ?? -1,
                    SortIndex = c.Idx ?? 0,
                    Tag = c.Name,
                    Dw = "项",
                    IsCatalog = true,
                    IsCustomListing = true,
                    Enable = true,
                    ListingBh = listings.Where(l => l.ParentId == (c.ID ?? 0)).ToList()
                }).ToList();
            }
        }

        /// <summary>
        /// 用户补充清单的各条清单
        /// </summary>
        public List<Dat.Model.Listing> CustomQdCatalogs
        {
            get
            {
                List<Dat.Model.Listing> listings = GetCustomListingData() ?? new List<Dat.Model.Listing>();
                // The engine's list is changed in place: each listing is flagged as custom, and
                // its JcbmSn is set to its BH.
                listings.ForEach(l => { l.IsCustomListing = true; l.JcbmSn = l.BH; });
                return listings;
            }
        }

        /// <summary>
        /// 用户补充清单中相符的工作内容
        /// </summary>
        public List<CustomListingWorkContents> CustomQdContent(Func<CustomListingWorkContents, bool> match)
        {
            // A null list from the engine is treated as empty before the filter is applied.
            return (GetCustomListingContentData() ?? new List<CustomListingWorkContents>()).Where(match).ToList();
        }

        /// <summary>
        /// 用户补充清单中相符的项目特征
        /// </summary>
        public List<ListingProperties> CustomQdpropertiesList(Func<ListingProperties, bool> match)
        {
            return (GetCustomListingPropertiesData() ?? new List<ListingProperties>()).Where(match).ToList();
        }

        /// <summary>
        /// 存入一个清单目录（在其父目录的末尾）；结果为新目录的 ID，未存入为 0
        /// </summary>
        public int AddCustomCatalog(Dat.Model.Listing catalog)
        {
            // The insert does not report the new ID, so the IDs present beforehand are recorded.
            // The highest ID that was not among them is taken as the new catalog. For example, {3,
            // 4} before and {3, 4, 7} after gives 7. If nothing new appears, 0 is returned and
            // catalog.Id is unchanged.
            List<int> before = (Engine.GetCustomListingCatalog() ?? new List<CustomListingCatalog>()).Select(c => c.ID ?? 0).ToList();
            // The new catalog goes at the end of its parent, because its sort number comes from
            // GetCustomListingCatalogMaxSortId.
            InsertCustomListingCatalog(catalog.Name, catalog.ParentId, GetCustomListingCatalogMaxSortId(catalog.ParentId));
            CustomListingCatalog added = (Engine.GetCustomListingCatalog() ?? new List<CustomListingCatalog>())
                .Where(c => !before.Contains(c.ID ?? 0)).OrderByDescending(c => c.ID).FirstOrDefault();
            if (added == null)
                return 0;
            catalog.Id = added.ID ?? 0;
            return catalog.Id;
        }

        /// <summary>
        /// 两个相邻目录对调次序（upperId 在上）
        /// </summary>
        public bool Change2CatalogOrder(int upperId, int lowerId)
        {
            List<CustomListingCatalog> catalogs = Engine.GetCustomListingCatalog() ?? new List<CustomListingCatalog>();
            CustomListingCatalog upper = catalogs.FirstOrDefault(c => c.ID == upperId);
            CustomListingCatalog lower = catalogs.FirstOrDefault(c => c.ID == lowerId);
            if (upper == null || lower == null)
                return false;
            // A missing Idx counts as 0. When both Idx values are equal, lower is given upper + 1
            // first so that the swap still reorders them. For example, both at 5 give upper 6 and
            // lower 5.
            int upperIdx = upper.Idx ?? 0, lowerIdx = lower.Idx ?? 0;
            if (upperIdx == lowerIdx)
                lowerIdx = upperIdx + 1;
            // The second update runs only if the first succeeds, so a failed first update leaves
            // both catalogs unchanged.
            return UpdateCustomListingCatalogIdx(upperId, lowerIdx) && UpdateCustomListingCatalogIdx(lowerId, upperIdx);
        }

        /// <summary>
        /// 在目录 node 与其下各级目录里查找编号以 key 起头或名称含 key 的第一条清单
        /// </summary>
        public QdViewShare.用户补充数据导航.CatalogContent GetFocusCatalogContent(string key, string catalogName, System.Windows.Forms.TreeNode node)
        {
            if (string.IsNullOrEmpty(key) || node == null)
                return null;
            var catalogIds = new List<int>();
            Action<System.Windows.Forms.TreeNode> collect = null;
            // Walks the node and all its descendants. Names that parse as an int are taken as
            // catalog IDs; nodes with other names are skipped, but their children are still
            // visited.
            collect = n =>
            {
                int id;
                if (int.TryParse(n.Name, out id))
                    catalogIds.Add(id);
                foreach (System.Windows.Forms.TreeNode child in n.Nodes)
                    collect(child);
            };
            collect(node);
            // Returns the first custom listing in those catalogs whose BH starts with key (a
            // culture-sensitive test) or whose MC contains key. A null BH or MC is treated as "".
            Dat.Model.Listing found = CustomQdCatalogs.FirstOrDefault(l => catalogIds.Contains(l.ParentId)
                && ((l.BH ?? "").StartsWith(key) || (l.MC ?? "").Contains(key)));
            return found == null ? null : new QdViewShare.用户补充数据导航.CatalogContent { CatalogNodeID = found.ParentId, ChildNode = found };
        }
            /// <summary>
        /// 补充清单的分类树：每个清单目录一项（ID、上级 ID，顶层目录的上级为空），按目录次序；isAll 为 false 时略去不含清单、也无下级目录的目录
        /// </summary>
        public List<Data.Common.Utils.TreeNodeData> GengergalListingClassTree(bool isAll)
        {
            // Catalogs are sorted by Idx, with null as 0. When isAll is false, a catalog stays
            // only if some listing has its ID as CatalogID or some catalog has it as ParentID.
            List<CustomListingCatalog> catalogs = (Engine.GetCustomListingCatalog() ?? new List<CustomListingCatalog>()).OrderBy(c => c.Idx ?? 0).ToList();
            List<Dat.Model.Listing> listings = GetCustomListingData() ?? new List<Dat.Model.Listing>();
            return catalogs.Where(c => isAll || listings.Any(l => l.CatalogID == c.ID) || catalogs.Any(s => s.ParentID == c.ID))
                .Select(c => new Data.Common.Utils.TreeNodeData
                {
                    ID = (c.ID ?? 0).ToString(),
                    ParentID = c.ParentID == null || c.ParentID < 0 ? "" : c.ParentID.ToString(),
                    Name = c.Name,
                    NodeType = "清单目录"
                }).ToList();
        }

        /// <summary>
        /// 分类树的表：ID、ParentID、Name 各一列，每个目录一行
        /// </summary>
        public DataTable ChangedTable(List<Data.Common.Utils.TreeNodeData> treeList)
        {
            var table = new DataTable();
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("ParentID", typeof(string));
            table.Columns.Add("Name", typeof(string));
            foreach (Data.Common.Utils.TreeNodeData node in treeList)
                table.Rows.Add(node.ID, node.ParentID, node.Name);
            return table;
        }

        /// <summary>
        /// 把分类树放进 treeView：每个目录一个节点（Name 为 ID，Tag 为它的 TreeNodeData），挂在上级目录下，上级目录的 Children 以 ID 记下它
        /// </summary>
        public void LoadTreeData(System.Windows.Forms.TreeView treeView, List<Data.Common.Utils.TreeNodeData> treeList)
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            var nodes = new Dictionary<string, System.Windows.Forms.TreeNode>();
            foreach (Data.Common.Utils.TreeNodeData data in treeList)
            {
                // Children are cleared first so that reloading the same list does not add entries
                // twice.
                data.Children.Clear();
                nodes[data.ID] = new System.Windows.Forms.TreeNode(data.Name) { Name = data.ID, Tag = data };
            }
            // All nodes are built first, in the earlier loop, so a child listed before its parent
            // still attaches. A ParentID that is not in the list makes the node a root.
            foreach (Data.Common.Utils.TreeNodeData data in treeList)
            {
                System.Windows.Forms.TreeNode parent;
                if (!string.IsNullOrEmpty(data.ParentID) && nodes.TryGetValue(data.ParentID, out parent))
                {
                    parent.Nodes.Add(nodes[data.ID]);
                    ((Data.Common.Utils.TreeNodeData)parent.Tag).Children[data.ID] = nodes[data.ID];
                }
                else
                    treeView.Nodes.Add(nodes[data.ID]);
            }
            treeView.EndUpdate();
        }

        /// <summary>
        /// 分类树各目录下的补充清单：ID、BH、Name、TZFYRate、DeBet、HTKey、DisplayOrder、KindID（所属目录）、ProKindID（其上级目录）、IsDL、Unit 各一列
        /// </summary>
        public DataTable ChangedBasicListingTable(List<Data.Common.Utils.TreeNodeData> treeList)
        {
            var table = new DataTable();
            foreach (string column in new[] { "ID", "BH", "Name", "TZFYRate", "DeBet", "HTKey", "DisplayOrder", "KindID", "ProKindID", "IsDL", "Unit" })
                table.Columns.Add(column, typeof(string));
            foreach (Dat.Model.Listing listing in GetCustomListingData() ?? new List<Dat.Model.Listing>())
            {
                // A listing whose CatalogID (null as 0) is not in treeList is skipped. ProKindID
                // takes that catalog's ParentID.
                Data.Common.Utils.TreeNodeData kind = treeList.FirstOrDefault(t => t.ID == (listing.CatalogID ?? 0).ToString());
                if (kind == null)
                    continue;
                // TZFYRate, DeBet and HTKey are left empty, and IsDL is always "0".
                table.Rows.Add(listing.ID.ToString(), listing.BH, listing.MC, "", "", "", (listing.Idx ?? 0).ToString(), kind.ID, kind.ParentID, "0", listing.DW);
            }
            return table;
        }

        #region 清单定额指引窗体的数据（BillRationNavigationFrm）

        /// <summary>
        /// 清单定额指引打开时：记下清单目录名与清单库名（清单库名作为清单表的 GcName 列）
        /// </summary>
        public void Init(string listingCatalogName, string listingName)
        {
            _listingCatalogName = listingCatalogName;
            _listingName = listingName;
        }

        /// <summary>
        /// 清单库的目录：GljtId 目录 ID，GljtName 名称，FBH 上级目录的 ID（顶层目录为空）
        /// </summary>
        public DataTable GetMainData()
        {
            var classes = new DataTable();
            classes.Columns.Add(ChildDataName.GljtId, typeof(string));
            classes.Columns.Add(ChildDataName.GljtName, typeof(string));
            classes.Columns.Add("FBH", typeof(string));
            // With no engine Path or no catalog, the table is returned empty but with its columns.
            DataTable catalog = Engine.Path == null ? null : Engine.GetCatalogData(string.Empty);
            if (catalog == null)
                return classes;
            var ids = new HashSet<string>(catalog.Rows.Cast<DataRow>().Select(r => r["ID"].ToString()));
            foreach (DataRow dr in catalog.Rows)
            {
                string parent = dr["ParentID"].ToString();
                // FBH is filled only when the parent ID is one of the catalog IDs and differs from
                // the row's own ID. Otherwise it is DBNull, so a ParentID of -1 gives a top-level
                // catalog.
                classes.Rows.Add(dr["ID"].ToString(), dr["Name"].ToString(), ids.Contains(parent) && parent != dr["ID"].ToString() ? (object)parent : DBNull.Value);
            }
            return classes;
        }

        /// <summary>
        /// 目录 classId 下的清单（不给目录时为清单库的全部清单）：QdBh 编号，XmName 与 QdName 名称，QdDw 单位，XmQdShl 工程量，
        /// RyXs 定额数（各为 1），GcName 清单库名
        /// </summary>
        public DataTable GetdeTailData(string classId = null)
        {
            var details = new DataTable();
            foreach (string column in new[] { ChildDataName.QdBh, "XmName", ChildDataName.QdName, "QdDw", "XmQdShl", "RyXs", ChildDataName.GcName })
                details.Columns.Add(column, typeof(string));
            // With no engine Path the table comes back empty. A null classId lists every listing,
            // while an empty string still goes to GetListingData.
            DataTable listings = Engine.Path == null ? null : classId == null ? Engine.GetAllList() : Engine.GetListingData(classId);
            if (listings == null)
                return details;
            foreach (DataRow dr in listings.Rows)
                details.Rows.Add(dr["BH"].ToString(), dr["MC"].ToString(), dr["MC"].ToString(), dr["DW"].ToString(), "1", "1", _listingName ?? string.Empty);
            return details;
        }

        #endregion
    }
}
