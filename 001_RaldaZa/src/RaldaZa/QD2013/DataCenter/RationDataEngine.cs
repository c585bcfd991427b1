/*
 * Serves ration queries and edits over SQLite library files by handing each call to a data-object
 * class. GetData parses the same semicolon-separated request header as the material engine and
 * returns JSON from a custom, catalog or plain ration data object. Each path-taking method builds
 * a fresh data object per call. The overloads without a path resolve it themselves:
 * standard-library reads take the libraries given at construction, and custom-library work goes to
 * the custom ration database named in GlobalData. The listing-guide queries at the end run on a
 * helper supplied through SetDbHelper, which must be called first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.Data.Core.Standard.Model.MaterialModel;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Modular;
using RaldaZa.QD2013.Data.Resources.ComposeResource;
using RaldaZa.QD2013.Data.Core.Standard.Model.RationModel;

namespace RaldaZa.QD2013.DataCenter
{
    public class RationDataEngine
    {
        private static readonly AnalyzeStringContext AnalyzeStringContext = new AnalyzeStringContext
        {
            Pattern = @"<.*?>|</.*?>",
            Behavior = @"Behavior",
            Table = "rationcontent",
            Row = @"clbh",
            Column = @"clbh"
        };

        /// <summary>
        /// This field is null until SetDbHelper is called. Only the three listing-guide queries
        /// read it, and they throw NullReferenceException before it is set.
        /// </summary>
        private SqLiteDbHelper sqliteHelp;

        /// <summary>
        /// 获取数据接口
        /// </summary>
        /// <param name="header">请求头信息</param>
        /// <param name="errorCode">错误码</param>
        public string GetData(string header, out int errorCode)
        {
            // errorCode is 200 on success. It is 1, with an empty string returned, when the header
            // does not start with ExpQueryPath, lacks a path or condition, or has a path not
            // starting with C:.
            errorCode = 200;
            string result = string.Empty;
            if (!header.StartsWith("ExpQueryPath"))
            {
                errorCode = 1;
                return result;
            }

            string[] splits = header.Split(';');
            string reqPath = string.Empty;
            string reqKey = string.Empty;
            string reqCondition = string.Empty;

            if (splits.Length == 0)
            {
                errorCode = 1;
                return result;
            }
            
            // Values are read as in the material engine: the text between the first and second
            // '='. A part with a matching prefix but no '=' throws IndexOutOfRangeException.
            foreach (string split in splits)
            {
                if (split.StartsWith("ExpQueryPath"))
                {
                    reqPath = split.Split('=')[1];
                }
                else if (split.StartsWith("ExpQueryKey"))
                {
                    reqKey = split.Split('=')[1];
                }
                else if (split.StartsWith("ExpQueryCondition"))
                {
                    reqCondition = split.Split('=')[1];
                    reqCondition = reqCondition.ToLower();
                    if (reqCondition.Contains("catalog"))
                        reqCondition = "catalog";
                    // The second substring test here is custom, so a condition holding both words,
                    // such as CustomCatalog, becomes custom. Anything else, such as ration, falls
                    // to JsRationDataObject.
                    if (reqCondition.Contains("custom"))
                        reqCondition = "custom";
                }
            }

            if (string.IsNullOrEmpty(reqPath) ||
                string.IsNullOrEmpty(reqCondition) ||
                !reqPath.StartsWith("C:"))
            {
                errorCode = 1;
                return result;
            }

            // custom is tested before catalog in both branches. The key only chooses between the
            // one-argument and the two-argument SelectMethodJson.
            if (string.IsNullOrEmpty(reqKey))
            {
                if (reqCondition == "custom")
                {
                    CustomRationDataObject customRationDataObject = new CustomRationDataObject();
                    result = customRationDataObject.SelectMethodJson(reqPath);
                }
                else
                {
                    if (reqCondition == "catalog")
                    {
                        JsRationCatalogDataObject jsRationCatalogDataObject = new JsRationCatalogDataObject();
                        result = jsRationCatalogDataObject.SelectMethodJson(reqPath);
                    }
                    else
                    {
                        JsRationDataObject jsRationDataObject = new JsRationDataObject();
                        result = jsRationDataObject.SelectMethodJson(reqPath);
                    }
                }
            }
            else
            {
                if (reqCondition == "custom")
                {
                    CustomRationDataObject customRationDataObject = new CustomRationDataObject();
                    result = customRationDataObject.SelectMethodJson(reqPath, reqKey);
                }
                else
                {
                    if (reqCondition == "catalog")
                    {
                        JsRationCatalogDataObject jsRationCatalogDataObject = new JsRationCatalogDataObject();
                        result = jsRationCatalogDataObject.SelectMethodJson(reqPath, reqKey);
                    }
                    else
                    {
                        JsRationDataObject jsRationDataObject = new JsRationDataObject();
                        result = jsRationDataObject.SelectMethodJson(reqPath, reqKey);
                    }
                }
            }

            return result;
        }

        internal DataTable GetRationData(string path, string rangebh)
        {
            JsRationDataObject jsRationDataObject = new JsRationDataObject();
            return jsRationDataObject.SelectMethod(path);
        }

        internal DataTable GetCustomRation(string path, string condition=null)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.SelectMethod(path);
        }

        internal bool InsertCustomRation(string path, List<BaseModel> models)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.InsertMethod(path, models);
        }

        /// <summary>
        /// sort and rcid default to -1 and 1 and are passed unchanged to InsertAllMethod.
        /// InsertRations(List&lt;XmItem&gt;) relies on those defaults.
        /// </summary>
        internal bool InsertCustomRation(string path, List<XmItem> xmItems, int sort = -1, int rcid = 1)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.InsertAllMethod(path,xmItems, sort, rcid);
        }

        /// <summary>
        /// This is the same call as GetRationDataByCondition: both pass their string to the
        /// two-argument SelectMethod.
        /// </summary>
        internal DataTable GetRationDataByBh(string path, string bh)
        {
            JsRationDataObject jsRationDataObject = new JsRationDataObject();
            return jsRationDataObject.SelectMethod(path, bh);
        }

        /// <summary>
        /// 通过RationID获取对应内容列表，如果没有则获取RationKey有一样的内容
        /// </summary>
        /// <param name="listingId">Ration的Id</param>
        /// <returns></returns>
        public DataTable GetWorkContentByRationID(string path, string listingId)
        {
            JsRationContentDataObject jsRationContentDataObject = new JsRationContentDataObject();
            return jsRationContentDataObject.StoredProcedureSelectMethod(path, listingId);
        }

        internal DataTable GetRationZcByBh(string path, string bh)
        {
            JsRationDataObject jsRationDataObject = new JsRationDataObject();
            return jsRationDataObject.GetZcKeyMethod(path, bh);
        }

        internal DataTable GetOptionalContent(string path, string rationid)
        {
            return null;
        }

        internal DataTable GetRationDataByCondition(string path, string key)
        {
            JsRationDataObject jsRationDataObject = new JsRationDataObject();
            return jsRationDataObject.SelectMethod(path, key);
        }

        /// <summary>
        /// rangebh and key go to SelectMethodByClassId. The library-bound GetRationData(classId)
        /// and GetRationDataByRangebh pass an empty key.
        /// </summary>
        internal DataTable GetRationDataByConditionAndClassId(string path, string rangebh, string key)
        {
            JsRationDataObject jsRationDataObject = new JsRationDataObject();
            return jsRationDataObject.SelectMethodByClassId(path, rangebh, key);
        }

        internal DataTable GetCustomRationDataByConditionAndClassId(string path, string rangebh, string key)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.SelectMethodByClassId(path, rangebh, key);
        }

        internal DataTable GetRationDataById(string path, int id)
        {
            return null;
        }

        internal DataTable GetCustomRationDataById(string path, int id)
        {
            return null;
        }

        internal IDataReader GetRationDetailData(string path, string key)
        {
            return null;
        }

        internal DataTable GetCatalogData(string path)
        {
            // Catalog reads use JsRationCatalogDataObject, while the catalog edits below use
            // RationCatalogDataObject.
            JsRationCatalogDataObject jsRationCatalogDataObject = new JsRationCatalogDataObject();
            return jsRationCatalogDataObject.SelectMethod(path);
        }

        public DataTable GetRationDataLikeKey(string path, string queryStr)
        {
            JsRationDataObject jsRationDataObject = new JsRationDataObject();
            return jsRationDataObject.SelectMethodLikeKey(path,queryStr);
        }

        public DataTable GetRationDataByMc(string path, string mc)
        {
            JsRationDataObject jsRationDataObject = new JsRationDataObject();
            return jsRationDataObject.SelectMethodByMc(path, mc);
        }

        public DataTable GetRationDataByMcAndDw(string path, string mc, string dw)
        {
            JsRationDataObject jsRationDataObject = new JsRationDataObject();
            return jsRationDataObject.SelectMethodByMcAndDw(path, mc, dw);
        }

        public DataTable GetCustomRationDetailData(string path, string key)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.SelectMethod(path, key);
        }

        public DataTable GetCustomRationDetailZcData(string path, string key)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.SelectZcMethod(path, key);
        }

        /// <summary>
        /// The library-bound overloads send all of these catalog calls to the custom ration
        /// database.
        /// </summary>
        public int GetMaxSortId(string path, int parentId)
        {
            RationCatalogDataObject rationCatalogDataObject = new RationCatalogDataObject();
            return rationCatalogDataObject.GetMaxSortId(path, parentId);
        }

        public string InsertRationCatalog(string path, string catalogName, int id, int sort)
        {
            RationCatalogDataObject rationCatalogDataObject = new RationCatalogDataObject();
            return rationCatalogDataObject.InsertMethod(path, catalogName, id, sort);
        }

        public bool DeleteRationCatalog(string path, int id)
        {
            RationCatalogDataObject rationCatalogDataObject = new RationCatalogDataObject();
            return rationCatalogDataObject.DeleteMethod(path, id);
        }

        public bool UpdateRationCatalogSort(string path, int id, int sort)
        {
            RationCatalogDataObject rationCatalogDataObject = new RationCatalogDataObject();
            return rationCatalogDataObject.UpdateSortMethod(path, id, sort);
        }

        public bool UpdateRationCatalogName(string path, int id, string name)
        {
            RationCatalogDataObject rationCatalogDataObject = new RationCatalogDataObject();
            return rationCatalogDataObject.UpdateNameMethod(path, id, name);
        }

        /// <summary>
        /// This method and the two content getters below return model lists rather than DataTables,
        /// each from its own CustomRationDataObject select.
        /// </summary>
        public List<BaseModel> GetCustomRationData(string path)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.SelectRationMethod(path);
        }

        public bool UpdateCustomRationData(string path, BaseModel ration)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.UpdateMethod(path, ration);
        }

        public List<BaseModel> GetCustomRationContentData(string path)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.SelectContentMethod(path);
        }

        /// <summary>
        /// Content by deid comes from JsRationDataObject. The library-bound overload points it at
        /// the custom ration database.
        /// </summary>
        public DataTable GetRationContentByDeId(string path, string deid)
        {
            JsRationDataObject customRationDataObject = new JsRationDataObject();
            return customRationDataObject.GetRationContentByDeId(path, deid);
        }

        public List<BaseModel> GetCustomRationContentZcData(string path)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.SelectContentZcMethod(path);
        }

        /// <summary>
        /// idList is one string passed through as is, and CustomRationDataObject.DeleteMethod
        /// decides how it is read.
        /// </summary>
        public bool DeleteRations(string path, string idList)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.DeleteMethod(path, idList);
        }

        /// <summary>
        /// One call carries both the models to add and the ids to delete, and ReplaceMethod's bool
        /// is returned.
        /// </summary>
        public bool ReplaceRations(string path, List<BaseModel> addList, string deleteIdList)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.ReplaceMethod(path, addList, deleteIdList);
        }

        public bool UpdateRation(string path, BaseModel model)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.UpdateMethod(path, model);
        }

        /// <summary>
        /// Contents and their zc rows each have their own insert, delete and update calls. Inserts
        /// take a model list, and deletes take one id string.
        /// </summary>
        public bool InsertRationContents(string path, List<BaseModel> baseModels)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.InsertMethodContents(path, baseModels);
        }

        public bool InsertRationContentZc(string path, List<BaseModel> baseModels)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.InsertMethodContentZcs(path, baseModels);
        }

        public bool DeleteRationContents(string path, string contentidList)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.DeleteMethodContents(path, contentidList);
        }

        public bool DeleteRationContentZcs(string path, string zcidList)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.DeleteMethodContentZcs(path, zcidList);
        }

        public bool UpdateRationContent(string path, BaseModel model)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.UpdateContentMethod(path, model);
        }

        public bool UpdateRationContentZc(string path, BaseModel model)
        {
            CustomRationDataObject customRationDataObject = new CustomRationDataObject();
            return customRationDataObject.UpdateContentZcMethod(path, model);
        }

        public DataTable GetRationDataByCustomCondition(string path, string key)
        {
            JsRationDataObject jsRationDataObject = new JsRationDataObject();
            return jsRationDataObject.SelectMethodByCustomCondition(path, key);
        }

        #region 按库使用（定额导航）

        /// <summary>
        /// 引擎所用的库：自定义定额库（文件为 GlobalData.RationDatabaseCustom.DbFile）与各专业的标准定额库
        /// </summary>
        private readonly List<BaseLibrary> _libraries = new List<BaseLibrary>();

        /// <summary>
        /// With no libraries, StandardLibraries is empty and StandardPath is null, so
        /// standard-library queries get a null path. Custom-library calls use CustomLibraryPath as
        /// usual.
        /// </summary>
        public RationDataEngine()
        {
        }

        public RationDataEngine(IEnumerable<BaseLibrary> libraries)
        {
            // AddRange copies the items at construction, so later changes to the caller's sequence
            // are not seen. A null sequence throws ArgumentNullException.
            _libraries.AddRange(libraries);
        }

        /// <summary>
        /// 自定义定额库文件
        /// </summary>
        public string CustomLibraryPath
        {
            // The path is read from GlobalData on every call, so a changed database file is picked
            // up without rebuilding the engine.
            get { return GlobalData.RationDatabaseCustom.DbFile; }
        }

        /// <summary>
        /// 标准定额库：引擎的库中不是自定义定额库的
        /// </summary>
        private IEnumerable<BaseLibrary> StandardLibraries
        {
            // The filter is evaluated lazily by exact path comparison. A library whose path equals
            // the custom file is left out, and the constructor's order is kept.
            get { return _libraries.Where(p => p.Path != CustomLibraryPath); }
        }

        /// <summary>
        /// 第一个标准定额库的文件；没有时为 null
        /// </summary>
        private string StandardPath
        {
            get { return StandardLibraries.Select(p => p.Path).FirstOrDefault(); }
        }

        /// <summary>
        /// These standard queries use only the first standard library. GetRationDataByBh with the
        /// out parameter is the one method that searches them all.
        /// </summary>
        public DataTable GetRationCatalog() { return GetCatalogData(StandardPath); }

        public DataTable GetRationDataLikeKey(string queryStr) { return GetRationDataLikeKey(StandardPath, queryStr); }

        /// <summary>
        /// 目录 classId 下的全部定额
        /// </summary>
        public DataTable GetRationData(string classId) { return GetRationDataByConditionAndClassId(StandardPath, classId, string.Empty); }

        public DataTable GetRationDataByBh(string bh) { return GetRationDataByBh(StandardPath, bh); }

        /// <summary>
        /// 依次在各标准定额库中找编号 bh，取第一个找到的库的结果与它的专业名；都没有时为 null 与空专业名
        /// </summary>
        public DataTable GetRationDataByBh(string bh, out string specialtyName)
        {
            // Libraries are tried in constructor order, and a null table or one with no rows moves
            // on to the next. For libraries [custom, A, B], only A and B are queried, and a hit in
            // A returns A's specialty without touching B.
            foreach (BaseLibrary library in StandardLibraries)
            {
                DataTable table = GetRationDataByBh(library.Path, bh);
                if (table != null && table.Rows.Count > 0)
                {
                    specialtyName = library.Specialty;
                    return table;
                }
            }
            specialtyName = string.Empty;
            return null;
        }

        public IDataReader GetRationDetailData(string rationId) { return GetRationDetailData(StandardPath, rationId); }

        /// <summary>
        /// Custom detail, class, id and deid queries and all the writes below use
        /// CustomLibraryPath; the remaining library-bound reads use StandardPath.
        /// </summary>
        public DataTable GetCustomRationDetailData(string rationId) { return GetCustomRationDetailData(CustomLibraryPath, rationId); }

        /// <summary>
        /// 编号为 bh 的定额的主材
        /// </summary>
        public DataTable GetYzgjZcByBh(string bh) { return GetRationZcByBh(StandardPath, bh); }

        public DataTable GetRationDataByCondition(string key) { return GetRationDataByCondition(StandardPath, key); }

        public DataTable GetRationDataByCustomCondition(string key) { return GetRationDataByCustomCondition(StandardPath, key); }

        public DataTable GetRationDataByConditionAndClassId(string rangebh, string key) { return GetRationDataByConditionAndClassId(StandardPath, rangebh, key); }

        public DataTable GetCustomRationDataByConditionAndClassId(string rangebh, string key) { return GetCustomRationDataByConditionAndClassId(CustomLibraryPath, rangebh, key); }

        public DataTable GetOptionalContent(string rationId) { return GetOptionalContent(StandardPath, rationId); }

        public DataTable GetRationDataById(int id) { return GetRationDataById(StandardPath, id); }

        public DataTable GetCustomRationDataById(int id) { return GetCustomRationDataById(CustomLibraryPath, id); }

        /// <summary>
        /// This is the same call as GetRationData(classId): the class filter with an empty key.
        /// </summary>
        public DataTable GetRationDataByRangebh(string rangebh) { return GetRationDataByConditionAndClassId(StandardPath, rangebh, string.Empty); }

        public DataTable GetRationDataByMc(string mc) { return GetRationDataByMc(StandardPath, mc); }

        public DataTable GetRationDataByMcAndDw(string mc, string dw) { return GetRationDataByMcAndDw(StandardPath, mc, dw); }

        /// <summary>
        /// 编号为 bh 的标准定额
        /// </summary>
        public DataTable GetYzgjItems(string bh) { return GetRationDataByBh(StandardPath, bh); }

        /// <summary>
        /// 定额的工作内容，各条一行
        /// </summary>
        public string GetWorkContent(string rationId)
        {
            // Each row's GZNR value is joined with Environment.NewLine, so rows a and b give a, a
            // newline, then b. A DBNull value becomes an empty line, and a table with no rows
            // gives an empty string.
            DataTable table = GetWorkContentByRationID(StandardPath, rationId);
            return string.Join(Environment.NewLine, table.Rows.Cast<DataRow>().Select(p => p["GZNR"].ToString()));
        }

        public DataTable GetWorkContentByRationId(string rationId) { return GetWorkContentByRationID(StandardPath, rationId); }

        public DataTable GetRationContentByDeId(string deid) { return GetRationContentByDeId(CustomLibraryPath, deid); }

        /// <summary>
        /// This uses InsertCustomRation's default sort of -1 and rcid of 1.
        /// </summary>
        public bool InsertRations(List<XmItem> list) { return InsertCustomRation(CustomLibraryPath, list); }

        /// <summary>
        /// Overload resolution sends a List&lt;BaseModel&gt; to InsertMethod and a
        /// List&lt;XmItem&gt; to InsertAllMethod.
        /// </summary>
        public bool InsertRations(List<BaseModel> list) { return InsertCustomRation(CustomLibraryPath, list); }

        public bool ReplaceRations(List<BaseModel> addList, string deleteIdList) { return ReplaceRations(CustomLibraryPath, addList, deleteIdList); }

        public int GetMaxSortId(int parentId) { return GetMaxSortId(CustomLibraryPath, parentId); }

        public string InsertRationCatalog(string catalogName, int id, int sort) { return InsertRationCatalog(CustomLibraryPath, catalogName, id, sort); }

        public bool DeleteRationCatalog(int id) { return DeleteRationCatalog(CustomLibraryPath, id); }

        public bool UpdateRationCatalogSort(int id, int sort) { return UpdateRationCatalogSort(CustomLibraryPath, id, sort); }

        public bool UpdateRationCatalogName(int id, string name) { return UpdateRationCatalogName(CustomLibraryPath, id, name); }

        public List<BaseModel> GetCustomRationData() { return GetCustomRationData(CustomLibraryPath); }

        public List<BaseModel> GetCustomRationContentData() { return GetCustomRationContentData(CustomLibraryPath); }

        public List<BaseModel> GetCustomRationContentZcData() { return GetCustomRationContentZcData(CustomLibraryPath); }

        public bool UpdateCustomRationData(BaseModel ration) { return UpdateCustomRationData(CustomLibraryPath, ration); }

        public bool DeleteRations(string idList) { return DeleteRations(CustomLibraryPath, idList); }

        public bool UpdateRation(BaseModel model) { return UpdateRation(CustomLibraryPath, model); }

        public bool InsertRationContents(List<BaseModel> baseModels) { return InsertRationContents(CustomLibraryPath, baseModels); }

        public bool InsertRationContentZc(List<BaseModel> baseModels) { return InsertRationContentZc(CustomLibraryPath, baseModels); }

        public bool DeleteRationContents(string contentidList) { return DeleteRationContents(CustomLibraryPath, contentidList); }

        public bool DeleteRationContentZcs(string zcidList) { return DeleteRationContentZcs(CustomLibraryPath, zcidList); }

        public bool UpdateRationContent(BaseModel model) { return UpdateRationContent(CustomLibraryPath, model); }

        public bool UpdateRationContentZc(BaseModel model) { return UpdateRationContentZc(CustomLibraryPath, model); }

        #endregion

        #region 清单指引下的定额（ListingGuideManager）

        /// <summary>
        /// 此后不带库路径的查询用 helper 的库
        /// </summary>
        public void SetDbHelper(SqLiteDbHelper helper)
        {
            // Later calls overwrite the helper, so the listing-guide queries use the one set most
            // recently.
            sqliteHelp = helper;
        }

        /// <summary>
        /// 清单（清单 ID）所指引的定额：定额库中 QDID 为它的定额
        /// </summary>
        public DataTable GetRationListByListId(string listingId)
        {
            // The id is bound as the @id parameter rather than placed into the SQL text, so any
            // string value is compared as a value against QDID.
            return sqliteHelp.ExecuteDataTable("select * from Ration where QDID=@id", new[] { new System.Data.SQLite.SQLiteParameter("@id", listingId) });
        }

        /// <summary>
        /// 清单（清单编号）所指引的定额：定额库中 QDBH 为它的定额
        /// </summary>
        public DataTable GetRationListByListBh(string bh)
        {
            // As above, bh is bound as a parameter and compared as a value against QDBH.
            return sqliteHelp.ExecuteDataTable("select * from Ration where QDBH=@bh", new[] { new System.Data.SQLite.SQLiteParameter("@bh", bh) });
        }

        /// <summary>
        /// 定额的组成（RationContent 中 RationID 为它的行）
        /// </summary>
        public IDataReader GetRationContentDataReader(string rationId)
        {
            // The reader comes straight from the helper for the rows whose RationID equals
            // rationId.
            return sqliteHelp.ExecuteReader("select * from RationContent where RationID=@id", new[] { new System.Data.SQLite.SQLiteParameter("@id", rationId) });
        }

        #endregion
    }
}
