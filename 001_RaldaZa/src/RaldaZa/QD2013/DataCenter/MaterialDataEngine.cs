/*
 * Sends material-library queries and edits to data-object classes. GetData splits a
 * semicolon-separated request header into a path, a key and a condition, then picks a zc, catalog
 * or plain material data object and returns its JSON text, reporting rejection through errorCode.
 * Each path-taking method builds a fresh data object per call and hands the path through. The
 * library-bound half takes its file from the BaseLibrary given at construction, or from the custom
 * material database when none was given, and sends most calls to one CustomMaterialDataObject
 * owned by the engine. GetDataTableByConditionAndSelectWithProcess works only after SetDbHelper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RaldaZa.QD2013.Modular;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.Data.Core.Standard.Model.MaterialModel;

namespace RaldaZa.QD2013.DataCenter
{
    public class MaterialDataEngine
    {
        /// <summary>
        /// 获取数据接口
        /// </summary>
        /// <param name="header">请求头信息</param>
        /// <param name="errorCode">错误码</param>
        public string GetData(string header, out int errorCode)
        {
            // errorCode stays 200 on every path that reaches a data object. Each rejection sets it
            // to 1 and returns the empty string.
            errorCode = 200;
            string result = string.Empty;
            // The whole header must begin with the path key, so a header that starts with
            // ExpQueryKey or ExpQueryCondition is rejected even if it carries a path later. A null
            // header throws NullReferenceException here.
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

            // Each part is matched by prefix, and its value is the text between its first and
            // second '='. For example
            // ExpQueryPath=C:\lib.db;ExpQueryCondition=Catalog;ExpQueryKey=01 gives path
            // C:\lib.db, condition catalog and key 01. A part with a matching prefix but no '='
            // throws IndexOutOfRangeException. A repeated key overwrites the earlier value, and
            // parts with other prefixes are ignored.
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
                    // The value is lowered and then narrowed by substring: one containing catalog
                    // becomes catalog, and one containing zc becomes zc. The zc test runs second,
                    // so a value holding both, such as ZcCatalog, ends as zc. Any other value is
                    // kept and later falls to the plain material object.
                    reqCondition = reqCondition.ToLower();
                    if (reqCondition.Contains("catalog"))
                        reqCondition = "catalog";
                    if (reqCondition.Contains("zc"))
                        reqCondition = "zc";
                }
            }

            // The path test is case-sensitive and needs the literal prefix C:, so c:\lib.db or a
            // relative path gives errorCode 1. A missing key is allowed.
            if (string.IsNullOrEmpty(reqPath) ||
                string.IsNullOrEmpty(reqCondition) ||
                !reqPath.StartsWith("C:"))
            {
                errorCode = 1;
                return result;
            }
            
            // The key only chooses between the one-argument and the two-argument SelectMethodJson.
            // In both branches zc maps to the Zc object, catalog to the Catalog object, and
            // everything else to the plain material object.
            if (string.IsNullOrEmpty(reqKey))
            {
                if (reqCondition == "zc")
                {
                    JsMaterialZcDataObject result1 = new JsMaterialZcDataObject();
                    result = result1.SelectMethodJson(reqPath);
                }
                else if (reqCondition == "catalog")
                {
                    JsMaterialCatalogDataObject result1 = new JsMaterialCatalogDataObject();
                    result = result1.SelectMethodJson(reqPath);
                }
                else
                {
                    JsMaterialDataObject result1 = new JsMaterialDataObject();
                    result = result1.SelectMethodJson(reqPath);
                }
            }
            else
            {
                if (reqCondition == "zc")
                {
                    JsMaterialZcDataObject jsMaterialZcDataObject = new JsMaterialZcDataObject();
                    result = jsMaterialZcDataObject.SelectMethodJson(reqPath, reqKey);
                }
                else if (reqCondition == "catalog")
                {
                    JsMaterialCatalogDataObject jsMaterialCatalogDataObject = new JsMaterialCatalogDataObject();
                    result = jsMaterialCatalogDataObject.SelectMethodJson(reqPath, reqKey);
                }
                else
                {
                    JsMaterialDataObject jsMaterialDataObject = new JsMaterialDataObject();
                    result = jsMaterialDataObject.SelectMethodJson(reqPath, reqKey);
                }
            }

            return result;
        }


        public DataTable GetMaterialData(string path, string clbh)
        {
            JsMaterialDataObject jsMaterialDataObject = new JsMaterialDataObject();
            return jsMaterialDataObject.SelectMethod(path, clbh);
        }

        public DataTable GetMaterialData(string path)
        {
            JsMaterialDataObject jsMaterialDataObject = new JsMaterialDataObject();
            return jsMaterialDataObject.SelectMethod(path);
        }

        public DataTable GetMaterialZcData(string path)
        {
            JsMaterialZcDataObject jsMaterialDataObject = new JsMaterialZcDataObject();
            return jsMaterialDataObject.SelectMethod(path);
        }

        public DataTable GetMaterialZcDataNew(string path)
        {
            JsMaterialZcDataObject jsMaterialDataObject = new JsMaterialZcDataObject();
            return jsMaterialDataObject.SelectMethodNew(path);
        }

        /// <summary>
        /// This is the same call as GetMaterialData(path, clbh): both pass clbh to the two-argument
        /// JsMaterialDataObject.SelectMethod.
        /// </summary>
        public DataTable GetMaterialDataByCondition(string path, string clbh)
        {
            JsMaterialDataObject jsMaterialDataObject = new JsMaterialDataObject();
            return jsMaterialDataObject.SelectMethod(path, clbh);
        }

        public DataTable GetMaterialConvertDataByCondition(string path, string clbh)
        {
            JsMaterialDataObject jsMaterialDataObject = new JsMaterialDataObject();
            return jsMaterialDataObject.SelectConvertMethod(path, clbh);
        }

        /// <summary>
        /// The argument type picks the overload: a string number goes to SelectPartMethod(path,
        /// string), and an int id goes to SelectPartMethod(path, int).
        /// </summary>
        public DataTable GetMaterialPartData(string path, string clbh)
        {
            JsMaterialDataObject jsMaterialDataObject = new JsMaterialDataObject();
            return jsMaterialDataObject.SelectPartMethod(path, clbh);
        }

        public DataTable GetMaterialPartData(string path, int clid)
        {
            JsMaterialDataObject jsMaterialDataObject = new JsMaterialDataObject();
            return jsMaterialDataObject.SelectPartMethod(path, clid);
        }

        public DataTable GetCatalogData(string path)
        {
            JsMaterialCatalogDataObject jsMaterialDataObject = new JsMaterialCatalogDataObject();
            return jsMaterialDataObject.SelectMethod(path);
        }


        /// <summary>
        /// 自定义材料库中上级为 parentId 的材料配比
        /// </summary>
        public DataTable GetCustomMaterialPartData(string path, string parentId)
        {
            // Convert.ToInt32 turns a null parentId into 0 and throws FormatException for text
            // that is not an integer. The result goes to the int overload of SelectPartMethod.
            JsMaterialDataObject jsMaterialDataObject = new JsMaterialDataObject();
            return jsMaterialDataObject.SelectPartMethod(path, Convert.ToInt32(parentId));
        }

        /// <summary>
        /// This field is null until SetDbHelper is called, and only
        /// GetDataTableByConditionAndSelectWithProcess reads it.
        /// </summary>
        private RaldaZa.QD2013.Data.Common.Utils.SqLiteDbHelper _dbHelper;

        /// <summary>
        /// 此后不带库路径的查询用 helper 的库
        /// </summary>
        public void SetDbHelper(RaldaZa.QD2013.Data.Common.Utils.SqLiteDbHelper helper)
        {
            _dbHelper = helper;
        }

        /// <summary>
        /// 材料表（Material）中合 condition 的行，取 select 列
        /// </summary>
        public DataTable GetDataTableByConditionAndSelectWithProcess(string select, string condition)
        {
            // select and condition are placed into the SQL text unchanged, so each must already be
            // a valid SQL fragment. For example, select CLBH,CLMC with condition CLLBID=3 runs
            // "select CLBH,CLMC from Material where CLLBID=3". Calling this before SetDbHelper
            // throws NullReferenceException.
            return _dbHelper.ExecuteDataTable("select " + select + " from Material where " + condition);
        }

        #region 按库使用（材料导航）

        /// <summary>
        /// 引擎所用的库（材料导航给出，如用户补充材料库）
        /// </summary>
        private readonly BaseLibrary _library;

        /// <summary>
        /// _library stays null here, so LibraryPath resolves to the custom material database.
        /// </summary>
        public MaterialDataEngine()
        {
        }

        public MaterialDataEngine(BaseLibrary library)
        {
            _library = library;
        }

        /// <summary>
        /// The path is read on every call, so with no library the current value of
        /// GlobalData.MaterialDatabaseCustom.DbFile is used each time.
        /// </summary>
        private string LibraryPath
        {
            get { return _library == null ? GlobalData.MaterialDatabaseCustom.DbFile : _library.Path; }
        }

        /// <summary>
        /// 名为 clkmc 的材料子库的文件；没有这个库时为引擎自己的库
        /// </summary>
        private string SubLibraryPath(string clkmc)
        {
            // The first library in GlobalData.MaterialDatabase order whose Specialty or Name
            // equals clkmc exactly, with case-sensitive string equality, wins.
            BaseLibrary library = GlobalData.MaterialDatabase.FirstOrDefault(p => p.Specialty == clkmc || p.Name == clkmc);
            return library == null ? LibraryPath : library.Path;
        }

        private static MaterialDataEngine _instance;

        /// <summary>
        /// 用户补充材料库（GlobalData.MaterialDatabaseCustom.DbFile）上的引擎，各处共用
        /// </summary>
        public MaterialDataEngine Instance
        {
            // The field is static, so Instance on any engine returns the same object. That object
            // is created on first read with the parameterless constructor.
            get { return _instance ?? (_instance = new MaterialDataEngine()); }
        }

        /// <summary>
        /// Each engine owns one data object. Every library-bound method below passes it
        /// LibraryPath, except GetMaterialZcData(clkmc, bh) and the GetMaterialConvetData
        /// overloads, which go through the path-taking JsMaterialDataObject methods above.
        /// </summary>
        private readonly CustomMaterialDataObject _custom = new CustomMaterialDataObject();

        /// <summary>
        /// GetMaterialCatalog and GetDefaultCatalogData make the same call.
        /// </summary>
        public DataTable GetMaterialCatalog() { return _custom.SelectCatalogMethod(LibraryPath); }

        public DataTable GetDefaultCatalogData() { return _custom.SelectCatalogMethod(LibraryPath); }

        /// <summary>
        /// These one-argument overloads use the engine's library through _custom. The two-argument
        /// GetMaterialPartData overloads above take an explicit path and use JsMaterialDataObject.
        /// </summary>
        public DataTable GetMaterialPartData(string bh) { return _custom.SelectPartMethod(LibraryPath, bh); }

        public DataTable GetMaterialPartData(int clid) { return _custom.SelectPartMethod(LibraryPath, clid); }

        /// <summary>
        /// 子库 clkmc 中编号为 bh 的材料
        /// </summary>
        public DataTable GetMaterialZcData(string clkmc, string bh) { return GetMaterialData(SubLibraryPath(clkmc), bh); }

        /// <summary>
        /// GetMaterialData() and GetMaterialData2017() make the same call.
        /// </summary>
        public DataTable GetMaterialData() { return _custom.SelectMethod(LibraryPath); }

        public DataTable GetMaterialData2017() { return _custom.SelectMethod(LibraryPath); }

        public DataTable GetMaterialZcData() { return _custom.SelectZcMethod(LibraryPath); }

        public DataTable GetMaterialZcDataNew() { return _custom.SelectZcNewMethod(LibraryPath); }

        public DataTable GetMaterialConvetData(string condition) { return GetMaterialConvertDataByCondition(LibraryPath, condition); }

        /// <summary>
        /// The sub-library is resolved as in SubLibraryPath, so an unknown clkmc queries the
        /// engine's own library.
        /// </summary>
        public DataTable GetMaterialConvetData(string clkmc, string condition) { return GetMaterialConvertDataByCondition(SubLibraryPath(clkmc), condition); }

        public string InsertMaterialCatalog(string name, int parentId, int sort) { return _custom.InsertCatalogMethod(LibraryPath, name, parentId, sort); }

        public int GetMaxSortId() { return _custom.GetMaxSortId(LibraryPath); }

        public bool DeleteMaterialCatalog(int id) { return _custom.DeleteCatalogMethod(LibraryPath, id); }

        /// <summary>
        /// 类别 id 下有下级类别或材料
        /// </summary>
        public bool CheckXiajiCllb(int id) { return _custom.HasChildren(LibraryPath, id); }

        public string GetNewCLBHByLb(string cllb) { return _custom.GetNewCLBHByLb(LibraryPath, cllb); }

        public List<Data.Core.Material.Model.CustomCLB> GetCustomClb() { return _custom.SelectModels(LibraryPath); }

        public List<Data.Core.Material.Model.CustomCLZC> GetCustomClZc() { return _custom.SelectZcModels(LibraryPath); }

        /// <summary>
        /// 插入材料（ID 为 0 时取库中最大 ID 加一），返回其 ID
        /// </summary>
        public string InsertCustomMaterial(Data.Core.Material.Model.CustomCLB clb)
        {
            // InsertMethod takes materials, then compositions, then the ID flag. Here the single
            // material goes in with a null composition list and the flag false.
            return _custom.InsertMethod(LibraryPath, new List<Data.Core.Material.Model.BaseModel> { clb }, null, false);
        }

        /// <summary>
        /// 插入材料，ID 一律由库给出
        /// </summary>
        public string InsertAtCustomMaterial(Data.Core.Material.Model.CustomCLB clb)
        {
            return _custom.InsertMethod(LibraryPath, new List<Data.Core.Material.Model.BaseModel> { clb }, null, true);
        }

        public bool InsertCustomMaterials(List<Data.Core.Material.Model.BaseModel> clb)
        {
            // Success means InsertMethod returned a non-empty string.
            return _custom.InsertMethod(LibraryPath, clb, null, false) != string.Empty;
        }

        public bool InsertCustomMaterials(List<Data.Core.Material.Model.BaseModel> clb, List<Data.Core.Material.Model.BaseModel> clzcList)
        {
            return _custom.InsertMethod(LibraryPath, clb, clzcList, false) != string.Empty;
        }

        /// <summary>
        /// 插入材料与其组成物，ID 一律由库给出（组成物随材料改上级）
        /// </summary>
        public bool InsertAtCustomMaterial(List<Data.Core.Material.Model.BaseModel> clb, List<Data.Core.Material.Model.BaseModel> clbzc)
        {
            return _custom.InsertMethod(LibraryPath, clb, clbzc, true) != string.Empty;
        }

        public bool InsertCustomMaterialZcs(List<Data.Core.Material.Model.BaseModel> clb)
        {
            // Materials are passed as null and the list goes in the composition slot. The method
            // returns true whatever InsertMethod returns.
            _custom.InsertMethod(LibraryPath, null, clb, false);
            return true;
        }

        public bool InsertAtCustomMaterialZcs(List<Data.Core.Material.Model.BaseModel> baseModels)
        {
            _custom.InsertMethod(LibraryPath, null, baseModels, true);
            return true;
        }

        public bool InsertCustomMaterialZc(Data.Core.Material.Model.CustomCLZC clb)
        {
            // The single composition is wrapped in a list and handed to InsertCustomMaterialZcs,
            // so this returns true as that method does.
            return InsertCustomMaterialZcs(new List<Data.Core.Material.Model.BaseModel> { clb });
        }

        public bool UpdateCustomMaterial(Data.Core.Material.Model.CustomCLB clb) { return _custom.UpdateMethod(LibraryPath, clb); }

        public bool UpdateCustomMaterialZc(Data.Core.Material.Model.CustomCLZC clb) { return _custom.UpdateMethod(LibraryPath, clb); }

        public bool UpdateCustomCLB(Data.Core.Material.Model.BaseModel model) { return _custom.UpdateMethod(LibraryPath, model); }

        /// <summary>
        /// The (string, int?) arguments pick this overload over the BaseModel one. A null sort is
        /// passed on unchanged to UpdateSortByClbh.
        /// </summary>
        public bool UpdateCustomCLB(string clbh, int? sort) { return _custom.UpdateSortByClbh(LibraryPath, clbh, sort); }

        public bool UpdateCustomCllbSort(int id, int sort) { return _custom.UpdateCatalogSort(LibraryPath, id, sort); }

        public bool UpdateCustomCllbName(int id, string name) { return _custom.UpdateCatalogName(LibraryPath, id, name); }

        public bool DeleteCustomMaterial(List<Data.Core.Material.Model.BaseModel> models) { return _custom.DeleteMethod(LibraryPath, models); }

        public bool DeleteCustomMaterialZc(List<Data.Core.Material.Model.BaseModel> models) { return _custom.DeleteZcMethod(LibraryPath, models); }

        /// <summary>
        /// 工程中的工料机存为类别 catalog 下的补充材料：编号、名称、规格、单位、单价
        /// </summary>
        public bool InsertMaterialData(List<Model.HLItem> pMaterials, int catalog)
        {
            List<Data.Core.Material.Model.BaseModel> models = new List<Data.Core.Material.Model.BaseModel>();
            // A null list is treated as empty, so InsertCustomMaterials then gets an empty model
            // list, and the result is whatever InsertMethod reports for it.
            foreach (Model.HLItem item in pMaterials ?? new List<Model.HLItem>())
            {
                // BH, MC, GG, DW and DJ map onto CLBH, CLMC, CLGG, CLDW and CLDJ, with DJ cast to
                // decimal. Every model gets the same CLLBID, catalog.
                models.Add(new Data.Core.Material.Model.CustomCLB
                {
                    CLBH = item.BH,
                    CLMC = item.MC,
                    CLGG = item.GG,
                    CLDW = item.DW,
                    CLDJ = (decimal)item.DJ,
                    CLLBID = catalog
                });
            }
            // The models are inserted with the flag false. The result is true only when
            // InsertMethod gives back a non-empty string.
            return InsertCustomMaterials(models);
        }

        #endregion
    }
}
