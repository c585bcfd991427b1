/*
 * Serves ration and material library data to navigation and ration-selection windows through two
 * engines held in static fields, so all instances share one RationDataEngine and one
 * MaterialDataEngine, built lazily or, for the ration engine, also when ApplyJxzx is set. Engine
 * results come back as DataTables, which helpers turn into RationData and MaterialData models,
 * reading each ration's material lines with one more engine call per row. Many read wrappers log
 * exceptions through Logger and return null. Some state links calls: GetMainData must run before
 * GetTreeNodeData, Nav fills a buffer that ProcessFinish moves into EndData, and window members
 * need the SelectRationFrm constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using RaldaZa.Framework.Extension;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.DataCenter;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.DataProcess.Module;
using RaldaZa.QD2013.Interface;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QD2016MODEL;
using RaldaZa.QD2013.QDCommon.Interface;
using System.Windows.Forms;
using System.Linq.Expressions;
using System.IO;
using System.Collections;
using RaldaZa.QD2013.Modular;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    ///     读取层层定额处理工具
    /// </summary>
    public partial class RationNavigationManager : IGenClzc
    {
        #region 公共属性，类构造函数

        /// <summary>
        /// Fixed once by a constructor; the default one takes it from the Specialtyname setting. It
        /// picks the material library, feeds the ".qcl" branch of GetRationLibrary, and
        /// GetRationInfo copies it onto each RationData's SpecialtyName.
        /// </summary>
        private readonly string _specialtyName;

        /// <summary>
        /// Shared by every instance; stays null until the RationEngine getter or the ApplyJxzx
        /// setter builds it, and the setter replaces it outright.
        /// </summary>
        private static RationDataEngine _rationDataEngine;

        /// <summary>
        ///     定额数据引擎
        /// </summary>
        public static RationDataEngine RationEngine
        {
            get
            {
                // Built from a fresh default-constructed instance, so the specialty passed to a
                // constructor has no say in which libraries this engine loads. Setting ApplyJxzx
                // rebuilds the engine from the instance that holds the new value.
                if (_rationDataEngine == null)
                {
                    // The new instance has _applyJxzx false, so the first build always hands false
                    // to OnGetRationLibraryList whatever any other instance holds.
                    var rationDataLibraryList = new RationNavigationManager().GetRationLibraryList();
                    _rationDataEngine = new RationDataEngine(rationDataLibraryList);
                }
                return _rationDataEngine;
            }
        }

        /// <summary>
        /// Shared like the ration engine but built without a library list; its callers pass a
        /// database path with each query, either MaterialLibrary.Path or the custom material
        /// DbFile.
        /// </summary>
        private static MaterialDataEngine _materialDataEngine;

        /// <summary>
        ///     材料数据引擎
        /// </summary>
        public static MaterialDataEngine MaterialEngine
        {
            get
            {
                if (_materialDataEngine == null)
                {
                    _materialDataEngine = new MaterialDataEngine();
                }
                return _materialDataEngine;
            }
        }

        /// <summary>
        /// 获取定额专业库集合
        /// </summary>
        /// <returns></returns>
        private IEnumerable<BaseLibrary> GetRationLibraryList()
        {
            // Order matters: the custom library, when its file exists, goes first, and
            // OnGetRationLibraryList then appends GlobalData.RationDatabase entries whose Path is
            // not already present. If an entry shares the custom file's path, the custom
            // description (custom table, fields, condition and order) is the one kept.
            List<BaseLibrary> rationLibraries = new List<BaseLibrary>();
            // File.Exists returns false for a null or empty path, so a missing DbFile setting
            // simply leaves the custom library out.
            if (File.Exists(GlobalData.RationDatabaseCustom.DbFile))
            {
                var defaultRationLibrary = new BaseLibrary
                {
                    Path = GlobalData.RationDatabaseCustom.DbFile,
                    Specialty = GlobalData.Configs[SpecialtyResx.your + SpecialtyResx.CustomRationSpecialtyName],
                    TableName = GlobalData.RationDatabaseCustom.Default_Table,
                    FieldNames = GlobalData.RationDatabaseCustom.Default_Field_Name,
                    FieldValues = GlobalData.RationDatabaseCustom.Default_Field_Value,
                    WhereClause = GlobalData.RationDatabaseCustom.Default_Condition,
                    OrderField = GlobalData.RationDatabaseCustom.Default_Order
                };
                rationLibraries.Add(defaultRationLibrary);
            }
            OnGetRationLibraryList(GlobalData.RationDatabase, this._applyJxzx, rationLibraries);
            return rationLibraries;
        }

        /// <summary>
        /// 二开可以修改构造函数
        /// </summary>
        public RationNavigationManager()
        {
            // Reads the specialty from configuration at construction; a later change to that
            // setting does not reach this instance.
            _specialtyName = GlobalData.Configs[SpecialtyResx.Specialtyname];
        }

        /// <summary>
        ///  指定专业类型
        /// </summary>
        public RationNavigationManager(string specialtyName)
        {
            // The name is stored as given, null included; GetMaterialLibrary and GetRationLibrary
            // compare Specialty values against it with ==, so a null name matches only entries
            // whose Specialty is null.
            _specialtyName = specialtyName;
        }

        /// <summary>
        /// Only GetRationLibraryList reads this, handing it to OnGetRationLibraryList when the
        /// engine is built.
        /// </summary>
        private bool _applyJxzx;

        /// <summary>
        /// 是否应用九折执行标准
        /// </summary>
        public bool ApplyJxzx
        {
            get
            {
                return _applyJxzx;
            }

            set
            {
                // Rebuilding the cached engine loads the library list with this instance's
                // ApplyJxzx value. The engine is static, so this affects every instance, not
                // just this one.
                _applyJxzx = value;
                // Every assignment builds a new engine, even one that repeats the current value,
                // and the library list is read again from GlobalData at that moment.
                _rationDataEngine = new RationDataEngine(GetRationLibraryList());
            }
        }

        /// <summary>
        /// 获取定额专业库
        /// </summary>
        public BaseLibrary RationLibrary => GetRationLibrary(_specialtyName);

        /// <summary>
        /// 获取材料专业库
        /// </summary>
        public BaseLibrary MaterialLibrary => GetMaterialLibrary();

        #endregion 公共属性，类构造函数

        #region 设置数据源
        /// <summary>
        /// 获取定额数据库专业库
        /// </summary>
        /// <param name="specialtyName"></param>
        /// <returns></returns>
        private BaseLibrary GetRationLibrary(string specialtyName)
        {
            // Three cases, tested in order. If some RationDatabase entry has the Specialty named
            // by the TemplateResx setting, that first entry is returned as it stands
            // (IsIndependentRationLibrary applies the same test as IsCustomRationLibrary, so it
            // finds the entry Any found). Otherwise, if the custom DbFile ends with ".qcl" after
            // trimming, ignoring case (e.g. "user.QCL "), the path comes from the first entry
            // whose Specialty equals specialtyName, or is empty. Otherwise the custom DbFile is
            // the path. DbFile must not be null here, since Trim is called on it.
            return GlobalData.RationDatabase.Any(IsCustomRationLibrary) ? GlobalData.RationDatabase.FirstOrDefault(IsIndependentRationLibrary)
                : GlobalData.RationDatabaseCustom.DbFile.Trim().EndsWith(".qcl", StringComparison.OrdinalIgnoreCase)
                ? new BaseLibrary
                {
                    Path = GlobalData.RationDatabase.FirstOrDefault(p => p.Specialty == specialtyName)?.Path ?? string.Empty,
                    Specialty = GlobalData.Configs[SpecialtyResx.your + SpecialtyResx.CustomRationSpecialtyName] ?? string.Empty,
                    TableName = GlobalData.RationDatabaseCustom.Default_Table,
                    FieldNames = GlobalData.RationDatabaseCustom.Default_Field_Name,
                    FieldValues = GlobalData.RationDatabaseCustom.Default_Field_Value,
                    WhereClause = GlobalData.RationDatabaseCustom.Default_Condition,
                    OrderField = GlobalData.RationDatabaseCustom.Default_Order
                }
                : new BaseLibrary
                {
                    Path = GlobalData.RationDatabaseCustom.DbFile ?? string.Empty,
                    Specialty = GlobalData.Configs[SpecialtyResx.your + SpecialtyResx.CustomRationSpecialtyName] ?? string.Empty,
                    TableName = GlobalData.RationDatabaseCustom.Default_Table,
                    FieldNames = GlobalData.RationDatabaseCustom.Default_Field_Name,
                    FieldValues = GlobalData.RationDatabaseCustom.Default_Field_Value,
                    WhereClause = GlobalData.RationDatabaseCustom.Default_Condition,
                    OrderField = GlobalData.RationDatabaseCustom.Default_Order
                };
        }

        /// <summary>
        /// 获取自定义定额库专业库
        /// </summary>
        /// <returns></returns>
        public BaseLibrary GetCustomRationLibrary()
        {
            // Always describes the custom DbFile with the custom table and field settings, whether
            // or not the file exists; OrderField is not set, so it keeps the BaseLibrary default.
            return new BaseLibrary
            {
                Path = GlobalData.RationDatabaseCustom.DbFile ?? string.Empty,
                Specialty = GlobalData.Configs[SpecialtyResx.your + SpecialtyResx.CustomRationSpecialtyName] ?? string.Empty,
                TableName = GlobalData.RationDatabaseCustom.Default_Table,
                FieldNames = GlobalData.RationDatabaseCustom.Default_Field_Name,
                FieldValues = GlobalData.RationDatabaseCustom.Default_Field_Value,
                WhereClause = GlobalData.RationDatabaseCustom.Default_Condition
            };
        }

        /// <summary>
        /// 获取材料数据库专业库
        /// </summary>
        /// <returns></returns>
        private BaseLibrary GetMaterialLibrary()
        {
            // An empty path, not null, when no material library matches _specialtyName; the
            // returned library still names _specialtyName as its Specialty.
            string materialLibraryPath = string.Empty;
            BaseLibrary baseLibrary = GlobalData.MaterialDatabase.FirstOrDefault(p => p.Specialty == _specialtyName);
            if (baseLibrary != null)
            {
                materialLibraryPath = GlobalData.MaterialDatabase.FirstOrDefault(p => p.Specialty == _specialtyName).Path;
            }
            // The partial hook gets the path by value, so it cannot change the Path set below; it
            // runs on every read of MaterialLibrary, because that property calls this method each
            // time.
            OnGetMaterialLibrary(GlobalData.MaterialDatabase, materialLibraryPath);

            return new BaseLibrary
            {
                Path = materialLibraryPath,
                Specialty = _specialtyName,
                TableName = GlobalData.MaterialDatabaseCustom.Default_Table,
                FieldNames = GlobalData.MaterialDatabaseCustom.Default_Field_Name,
                FieldValues = GlobalData.MaterialDatabaseCustom.Default_Field_Value,
                //避免读取一次库文件多次 改为空
                WhereClause =null,
                OrderField = GlobalData.MaterialDatabaseCustom.Default_Order
            };
        }
        #endregion

        #region 获取定额

        /// <summary>
        /// 获取定额
        /// </summary>
        /// <param name="queryStr"></param>
        /// <returns></returns>
        public static DataTable GetAllRationData(string queryStr)
        {
            try
            {
                return new DataTable();
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            return null;
        }

        #region 专业

        /// <summary>
        ///     获取定额目录
        /// </summary>
        /// <returns></returns>
        public DataTable GetRationCatalog()
        {
            // The RationEngine read sits inside the try, so a failure while building the engine on
            // first use is also logged here and turns into a null result.
            try
            {
                return RationEngine.GetRationCatalog();
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// 模糊查询
        /// </summary>
        /// <param name="queryStr"></param>
        /// <returns></returns>
        public DataTable GetRationDataLikeKey(string queryStr)
        {
            try
            {
                // GetMainData and GetMainDataFromBase pass an empty string as the key, while
                // GetRationByQdCode passes a code prefix; failures give null.
                return RationEngine.GetRationDataLikeKey(queryStr);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }

            return null;
        }


        /// <summary>
        ///     获取定额
        /// </summary>
        /// <param name="classId"></param>
        /// <returns></returns>
        public DataTable GetRationData(string classId)
        {
            try
            {
                // GetRationInfoByCode reaches this with its int class id written as
                // invariant-culture text.
                return RationEngine.GetRationData(classId);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// 查询自定义定额库
        /// </summary>
        /// <param name="classId"></param>
        /// <returns></returns>
        public DataTable GetCustomRationData(string classId)
        {
            try
            {
                // The argument goes to the engine's condition search as the range code, with an
                // empty key. Callers below also pass ration codes (GetRationData(string, bool),
                // GetCustomRationDataByBh) and names (GetRationDataByMc) through this method.
                return RationEngine.GetCustomRationDataByConditionAndClassId(classId, string.Empty);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// 查询并获取自定义定额目录
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataTable GetCustomRation(string condition = null)
        {
            try
            {
                // Uses the engine's own CustomLibraryPath rather than this instance's library
                // settings; a null condition is passed on unchanged.
                return RationEngine.GetCustomRation(RationEngine.CustomLibraryPath, condition);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// 根据定额编号获取定额数据
        /// </summary>
        /// <param name="bh"></param>
        /// <returns></returns>
        public DataTable GetRationDataByBh(string bh)
        {
            // No try here, so engine exceptions reach the caller: GetRationData(string, bool) and
            // GetRationDataByBh1 catch them, GetRationInfoByCodeOrName does not.
            return RationEngine.GetRationDataByBh(bh);
        }

        #endregion 查询定额

        #region 定额子目

        /// <summary>
        ///     获取定额子目
        /// </summary>
        /// <param name="rationId">定额id</param>
        /// <returns></returns>
        public IDataReader GetRationDetailData(string rationId)
        {
            try
            {
                // The reader is handed to the caller open; ReaderToTable, used by GetRationDetail
                // and GetYzgjDataDetail, loads it and disposes it.
                return RationEngine.GetRationDetailData(rationId);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// 获取自定义定额子表
        /// </summary>
        /// <param name="rationId"></param>
        /// <returns></returns>
        public DataTable GetCustomRationDetailData(string rationId)
        {
            try
            {
                // GetCustomRationDetail and GetDetailsByRaId both rely on this null-on-failure
                // result.
                return RationEngine.GetCustomRationDetailData(rationId);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// 获取zcrate是0的材料定额
        /// </summary>
        public DataTable GetYzgjZcByBh(string rationId)
        {
            try
            {
                return RationEngine.GetYzgjZcByBh(rationId);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }

            return null;
        }

        #endregion

        #region 材料人材机

        /// <summary>
        ///     获取材料人材机配比信息
        /// </summary>
        /// <param name="bh">子目编号</param>
        /// <returns></returns>
        public DataTable GetMaterialPartData(string bh)
        {
            try
            {
                // MaterialLibrary builds a new BaseLibrary on each read, so every call repeats the
                // specialty lookup and runs the OnGetMaterialLibrary hook before querying.
                return MaterialEngine.GetMaterialPartData(MaterialLibrary.Path, bh);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }

            return null;
        }

        /// <summary>
        ///     获取材料人材机配比信息
        /// </summary>
        /// <param name="clid">子目编号</param>
        /// <returns></returns>
        public DataTable GetMaterialPartData(int clid)
        {
            // Unlike the string overload, this one has no try, so engine exceptions propagate to
            // the caller.
            return MaterialEngine.GetMaterialPartData(MaterialLibrary.Path, clid);
        }

        /// <summary>
        ///获取自定义材料人材机构成
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public DataTable GetCustomMaterialPartData(string parentId)
        {
            // Reads the custom material file named in GlobalData directly, bypassing
            // MaterialLibrary and the specialty lookup; there is no try here.
            return MaterialEngine.GetCustomMaterialPartData(GlobalData.MaterialDatabaseCustom.DbFile, parentId);
        }

        #endregion

        #region 定额查询

        /// <summary>
        ///     条件查询定额
        /// </summary>
        /// <param name="key">定额名称</param>
        /// <returns></returns>
        public DataTable GetRationDataByCondition(string key)
        {
            try
            {
                return RationEngine.GetRationDataByCondition(key);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// 条件查询自定义定额
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public DataTable GetRationDataByCustomCondition(string key)
        {
            try
            {
                return RationEngine.GetRationDataByCustomCondition(key);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }

            return null;
        }

        /// <summary>
        ///     条件查询定额目录
        /// </summary>
        /// <param name="rangebh">目录编码</param>
        /// <param name="key">定额名称</param>
        /// <returns></returns>
        public DataTable GetRationDataByConditionAndClassId(string rangebh, string key)
        {
            try
            {
                return RationEngine.GetRationDataByConditionAndClassId(rangebh, key);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// 条件查询自定义定额目录
        /// </summary>
        /// <param name="rangebh"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public DataTable GetCustomRationDataByConditionAndClassId(string rangebh, string key)
        {
            try
            {
                return RationEngine.GetCustomRationDataByConditionAndClassId(rangebh, key);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }

            return null;
        }

        #endregion

        #region 获取可选内容

        /// <summary>
        ///     获取可选内容
        /// </summary>
        /// <param name="ratid">定额id</param>
        /// <returns></returns>
        public DataTable GetOptionalContent(string ratid)
        {
            try
            {
                return RationEngine.GetOptionalContent(ratid);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }

            return null;
        }

        #endregion 获取可选内容

        #endregion 获取定额

        #region 获取定额指定id所有数据

        /// <summary>
        /// 获取定额指定id所有数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetRationDataById(int id)
        {
            // No try: a failing query throws to the caller, and GetRationData(int) has none
            // either.
            return RationEngine.GetRationDataById(id);
        }
         #endregion

        #region  自定义定额库

        /// <summary>
        /// 获取自定义定额
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetCustomRationDataById(int id)
        {
            return RationEngine.GetCustomRationDataById(id);
        }

        /// <summary>
        /// 获取材料人材机构成
        /// </summary>
        /// <param name="clbh"></param>
        /// <param name="materialDatas"></param>
        private void GetMaterialPart(string clbh, IList<IMaterialData> materialDatas)
        {
            // Replaces the list only when the material library returns rows: a null or empty
            // result leaves whatever materialDatas held. Each listed column must exist in the
            // result, or the DataRow indexer throws and the list is left cleared and partly
            // filled.
            DataTable dtPart = GetMaterialPartData(clbh);
            if (dtPart == null || dtPart.Rows.Count == 0)
            {
                return;
            }
            materialDatas.Clear();

            foreach (DataRow drPart in dtPart.Rows)
            {
                materialDatas.Add(new MaterialData
                {
                    Id = drPart["ID"].ToString(),
                    ParentId = drPart["PARENT_ID"].ToString(),
                    MaterialId = drPart["CLID"].ToString(),
                    MaterialType = drPart["CLTYPE"].ToString(),
                    MaterialBh = drPart["CLBH"].ToString(),
                    MaterialMc = drPart["CLMC"].ToString(),
                    MaterialUnit = drPart["CLDW"].ToString(),
                    MaterialRate = drPart["RATE"].ToString(),
                    MaterialXhgg = drPart["XHGG"].ToString(),
                    MaterialYsjg = drPart["YSJG"].ToString(),
                    MaterialSqjg = drPart["SQJG"].ToString(),
                    Remark = drPart["REMARK"].ToString(),
                    MaterialArate = drPart["ARATE"].ToString(),
                    OriginalPrice = drPart["ORGPRICE"].ToString(),
                    MaterialRateStatus = drPart["RATESTATUS"].ToString(),
                    Flag = drPart["FLAG"].ToString(),
                    Status = drPart["STATUS"].ToString()
                });
            }
        }

        /// <summary>
        /// 获取自定义人材机
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="materialDatas"></param>
        private void GetCustomMaterialPart(string parentId, IList<IMaterialData> materialDatas)
        {
            // Same replace-only-on-rows rule as GetMaterialPart, but the rows come from the custom
            // material file for the given parent id.
            DataTable dtPart = GetCustomMaterialPartData(parentId);
            if (dtPart == null || dtPart.Rows.Count == 0)
            {
                return;
            }
            materialDatas.Clear();

            foreach (DataRow drPart in dtPart.Rows)
            {
                materialDatas.Add(new MaterialData
                {
                    Id = drPart["Id"].ToString(),
                    ParentId = drPart["PARENT_ID"].ToString(),
                    MaterialId = drPart["CLID"].ToString(),
                    MaterialType = drPart["CLTYPE"].ToString(),
                    MaterialBh = drPart["CLBH"].ToString(),
                    MaterialMc = drPart["CLMC"].ToString(),
                    MaterialUnit = drPart["CLDW"].ToString(),
                    MaterialRate = drPart["RATE"].ToString(),
                    MaterialXhgg = drPart["XHGG"].ToString(),
                    MaterialYsjg = drPart["YSJG"].ToString(),
                    MaterialSqjg = drPart["SQJG"].ToString(),
                    Remark = drPart["REMARK"].ToString(),
                    MaterialArate = drPart["ARATE"].ToString(),
                    OriginalPrice = drPart["ORGPRICE"].ToString(),
                    MaterialRateStatus = drPart["RATESTATUS"].ToString(),
                    Flag = drPart["FLAG"].ToString(),
                    Status = drPart["STATUS"].ToString()
                });
            }
        }

        /// <summary>
        ///     获取定额子目构成
        /// </summary>
        /// <param name="rationId"></param>
        /// <param name="materialDatas"></param>
        private void GetRationDetail(string rationId, IList<IMaterialData> materialDatas)
        {
            // Appends without clearing, unlike GetMaterialPart. The returned reader is loaded
            // into a table. A null reader leaves the list as it was.
            DataTable dt = ReaderToTable(GetRationDetailData(rationId));
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    materialDatas.Add(new MaterialData
                    {
                        Id = dr["ID"].ToString(),
                        ParentId = dr["PARENT_ID"].ToString(),
                        MaterialId = dr["CLID"].ToString(),
                        MaterialType = dr["CLTYPE"].ToString(),
                        MaterialBh = dr["CLBH"].ToString(),
                        MaterialMc = dr["CLMC"].ToString(),
                        MaterialUnit = dr["CLDW"].ToString(),
                        MaterialRate = dr["RATE"].ToString(),
                        MaterialXhgg = dr["XHGG"].ToString(),
                        MaterialYsjg = dr["YSJG"].ToString(),
                        MaterialSqjg = dr["SQJG"].ToString(),
                        Remark = dr["REMARK"].ToString(),
                        MaterialArate = dr["ARATE"].ToString(),
                        OriginalPrice = dr["ORGPRICE"].ToString(),
                        MaterialRateStatus = dr["RATESTATUS"].ToString(),
                        Flag = dr["FLAG"].ToString(),
                        Status = dr["STATUS"].ToString()
                    });
                }
            }
        }

        /// <summary>
        /// Null in, null out. The using block disposes the reader after Load, even when Load
        /// throws; the table's columns come from the reader's schema.
        /// </summary>
        private static DataTable ReaderToTable(IDataReader reader)
        {
            if (reader == null)
                return null;
            var table = new DataTable();
            using (reader)
            {
                table.Load(reader);
            }
            return table;
        }

        /// <summary>
        ///     数据行转材料数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public IMaterialData DataRow2MaterialData(DataReaderHelper dr)
        {
            // Each field is taken by column name through DataReaderHelper.GetValue and assigned as
            // returned; the column set is the same one the DataRow-based material converters read.
            return new MaterialData
            {
                Id = dr.GetValue("ID"),
                ParentId = dr.GetValue("PARENT_ID"),
                MaterialId = dr.GetValue("CLID"),
                MaterialType = dr.GetValue("CLTYPE"),
                MaterialBh = dr.GetValue("CLBH"),
                MaterialMc = dr.GetValue("CLMC"),
                MaterialUnit = dr.GetValue("CLDW"),
                MaterialRate = dr.GetValue("RATE"),
                MaterialXhgg = dr.GetValue("XHGG"),
                MaterialYsjg = dr.GetValue("YSJG"),
                MaterialSqjg = dr.GetValue("SQJG"),
                Remark = dr.GetValue("REMARK"),
                MaterialArate = dr.GetValue("ARATE"),
                OriginalPrice = dr.GetValue("ORGPRICE"),
                MaterialRateStatus = dr.GetValue("RATESTATUS"),
                Flag = dr.GetValue("FLAG"),
                Status = dr.GetValue("STATUS")
            };
        }
        #endregion

        #region 意指广价

        /// <summary>
        /// 获取意指广价定额具体信息
        /// </summary>
        /// <param name="rationId"></param>
        /// <param name="rationDatas"></param>
        /// <param name="operate"></param>
        private void GetYzgjDataDetail(string rationId, IList<IRationData> rationDatas, RationNavigationManager operate)
        {
            // Same rule as GetRationDetail: the returned reader is loaded into a table, and a
            // null reader produces no entries.
            DataTable dt = ReaderToTable(GetRationDetailData(rationId));
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Each detail row is read as a full ration row, so the detail result must
                    // carry ID, RATCATID, BH, MC and the other ration columns, or
                    // DataRow2RationData throws.
                    RationData data = DataRow2RationData(dr);
                    GetRationInfo(data, operate);
                    // GetRationInfo has just filled Materials; clearing it here means each added
                    // entry keeps only the SpecialtyName that GetRationInfo set.
                    data.Materials.Clear();
                    rationDatas.Add(data);
                }
            }
        }

        /// <summary>
        /// 获取自定义定额子表
        /// </summary>
        /// <param name="rationId"></param>
        /// <param name="materialDatas"></param>
        private void GetCustomRationDetail(string rationId, IList<IMaterialData> materialDatas)
        {
            // A null from GetCustomRationDetailData, which is what a caught failure gives, leaves
            // the list untouched; rows found are appended without clearing first.
            DataTable dt = GetCustomRationDetailData(rationId) as DataTable;
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    materialDatas.Add(new MaterialData
                    {
                        Id = dr["ID"].ToString(),
                        ParentId = dr["PARENT_ID"].ToString(),
                        MaterialId = dr["CLID"].ToString(),
                        MaterialType = dr["CLTYPE"].ToString(),
                        MaterialBh = dr["CLBH"].ToString(),
                        MaterialMc = dr["CLMC"].ToString(),
                        MaterialUnit = dr["CLDW"].ToString(),
                        MaterialRate = dr["RATE"].ToString(),
                        MaterialXhgg = dr["XHGG"].ToString(),
                        MaterialYsjg = dr["YSJG"].ToString(),
                        MaterialSqjg = dr["SQJG"].ToString(),
                        Remark = dr["REMARK"].ToString(),
                        MaterialArate = dr["ARATE"].ToString(),
                        OriginalPrice = dr["ORGPRICE"].ToString(),
                        MaterialRateStatus = dr["RATESTATUS"].ToString(),
                        Flag = dr["FLAG"].ToString(),
                        Status = dr["STATUS"].ToString()
                    });
                }
            }
        }
        #endregion

        #region 获取定额数据源
        private RationData DataRow2RationData(DataRow dr, bool isCustomData = false)
        {
            // Convert.ToInt32 throws on DBNull, so ID and RATCATID must hold values. For custom
            // rows ParentId comes from PARENT_ID; otherwise from PARENT, where a DBNull becomes an
            // empty string through ToString. RationSbfjj and RationDqfjj both take ZJF.
            return new RationData
            {
                Id = Convert.ToInt32(dr["ID"]),
                RatCatId = Convert.ToInt32(dr["RATCATID"]),
                RationBh = dr["BH"].ToString(),
                RationMc = dr["MC"].ToString(),
                RationHash = dr["HASH"].ToString(),
                RationUnit = dr["DW"].ToString(),
                RationJg = dr["RATE"].ToString(),
                RationSingleJg = dr["BASEPRICE"].ToString(),
                RationRgfjj = dr["RGF"].ToString(),
                RationClfjj = dr["CLF"].ToString(),
                RationJxfjj = dr["JXF"].ToString(),
                RationGlfjj = dr["GLF"].ToString(),
                RationLrfjj = dr["LRF"].ToString(),
                RationRglr = dr["RGRATE"].ToString(),
                RationJxlr = dr["JXRATE"].ToString(),
                RationJkfjj = dr["JKF"].ToString(),
                RationSbfjj = dr["ZJF"].ToString(),
                RationDqfjj = dr["ZJF"].ToString(),
                PzSfjjfjj = dr["PZSFJSF"].ToString(),
                Zrr = dr["ZRR"].ToString(),
                Jss = dr["JSS"].ToString(),
                Shr = dr["SHR"].ToString(),
                JdHeTai = 0,
                RationType = dr["TYPE"].ToString(),
                RationCondition = dr["CONDITION"].ToString(),
                RationNote = dr["NOTE"].ToString(),
                RationChangeKeff = dr["K"].ToString(),
                RationChangeVal = dr["NEWP"].ToString(),
                ParentId = isCustomData ? dr["PARENT_ID"].ToString() : (dr["PARENT"] == null ? "-1": dr["PARENT"].ToString()),
                RationRemark1 = dr["REMARK1"].ToString(),
                RationRemark2 = dr["REMARK2"].ToString(),
                RationRemark3 = dr["REMARK3"].ToString()
            };
        }

        private RationData DataRow2YzgjData(DataRow dr, RationNavigationManager operate)
        {
            // Reads a different row shape: code from CLBH, name from ZFMEMO, price from JE, with
            // empty hash and unit and no RatCatId or ParentId. RGRATE, JXRATE and K pass through
            // ToDecimal and are written back with the invariant culture, so their text never uses
            // a culture's decimal comma.
            return new RationData
            {
                Id = Convert.ToInt32(dr["ID"]),
                RationBh = dr["CLBH"].ToString(),
                RationMc = dr["ZFMEMO"].ToString(),
                RationHash = string.Empty,
                RationUnit = string.Empty,
                RationJg = dr["JE"].ToString(),
                RationSingleJg = dr["BASEPRICE"].ToString(),
                RationRgfjj = dr["RGF"].ToString(),
                RationClfjj = dr["CLF"].ToString(),
                RationJxfjj = dr["JXF"].ToString(),
                RationGlfjj = dr["GLF"].ToString(),
                RationLrfjj = dr["LRF"].ToString(),
                RationRglr = dr["RGRATE"].ToString().ToDecimal().ToString(CultureInfo.InvariantCulture),
                RationJxlr = dr["JXRATE"].ToString().ToDecimal().ToString(CultureInfo.InvariantCulture),
                RationJkfjj = dr["JKF"].ToString(),
                RationSbfjj = dr["ZJF"].ToString(),
                RationDqfjj = dr["ZJF"].ToString(),
                PzSfjjfjj = dr["PZSFJSF"].ToString(),
                Zrr = dr["ZRR"].ToString(),
                Jss = dr["JSS"].ToString(),
                Shr = dr["SHR"].ToString(),
                JdHeTai = 0,
                RationType = dr["TYPE"].ToString(),
                RationCondition = dr["CONDITION"].ToString(),
                RationNote = dr["NOTE"].ToString(),
                RationChangeKeff = dr["K"].ToString().ToDecimal().ToString(CultureInfo.InvariantCulture),
                RationChangeVal = dr["NEWP"].ToString(),
                RationRemark1 = dr["REMARK1"].ToString(),
                RationRemark2 = dr["REMARK2"].ToString(),
                RationRemark3 = dr["REMARK3"].ToString()
            };
        }

        private RationData DataRow2RationData(DataRow dr, RationNavigationManager operate, bool isCustomData = false)
        {
            // Overload resolution matters: a call with (dr) or (dr, bool) binds to the
            // two-parameter version above, so this narrower conversion needs a
            // RationNavigationManager as second argument. It fills only identity, unit, note,
            // CONDITION as RationValue, and RATPROVALUE.
            return new RationData
            {
                Id = Convert.ToInt32(dr["ID"]),
                RatCatId = Convert.ToInt32(dr["RATCATID"]),
                RationBh = dr["BH"].ToString(),
                RationMc = dr["MC"].ToString(),
                RationHash = dr["HASH"].ToString(),
                RationUnit = dr["DW"].ToString(),
                RationNote = dr["NOTE"].ToString(),
                RationValue = dr["CONDITION"].ToString(),
                RatProValue = dr["RATPROVALUE"].ToString()
            };
        }

        public RationData DataRow2RationDataNew(DataRow dr, RationNavigationManager operate, bool isCustomData = false)
        {
            // Same narrow set as the private overload plus three rule columns; each column must
            // exist or the indexer throws, and a DBNull in any of the three comes out as an empty
            // string through ToString.
            return new RationData
            {
                Id = Convert.ToInt32(dr["ID"]),
                RatCatId = Convert.ToInt32(dr["RATCATID"]),
                RationBh = dr["BH"].ToString(),
                RationMc = dr["MC"].ToString(),
                RationHash = dr["HASH"].ToString(),
                RationUnit = dr["DW"].ToString(),
                RationNote = dr["NOTE"].ToString(),
                RationValue = dr["CONDITION"].ToString(),
                RatProValue = dr["RATPROVALUE"].ToString(),
                LadderInfos = dr["LADDERINFOS"] == null ?"": dr["LADDERINFOS"].ToString(),
                FeeLinkedRules = dr["FEELINKEDRULES"] == null ? "" : dr["FEELINKEDRULES"].ToString(),//数量关联费用
                KxItemRules = dr["KXITEMRULES"] == null ? "" : dr["KXITEMRULES"].ToString()//可选子项
            };
        }

        /// <summary>
        /// Never returns null: a null or empty table gives an empty list. Rows are converted
        /// without GetRationInfo, so no specialty or material lines are attached.
        /// </summary>
        private List<RationData> DataTable2YzgjData(DataTable rationData, RationNavigationManager operate)
        {
            List<RationData> rationDatas = new List<RationData>();
            DataTable dt = rationData;
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    rationDatas.Add(DataRow2YzgjData(dr, operate));
                }
            }
            return rationDatas;
        }

        /// <summary>
        /// Never returns null. Each row costs one more engine query through GetRationInfo, which
        /// attaches the specialty and material lines; isCustomData decides whether the parent id is
        /// read from PARENT_ID or PARENT.
        /// </summary>
        private List<RationData> DataTable2RationData(DataTable rationData, RationNavigationManager operate, bool isCustomData = false)
        {
            List<RationData> rationDatas = new List<RationData>();
            DataTable dt = rationData;
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    RationData data = DataRow2RationData(dr, isCustomData);
                    GetRationInfo(data, operate);
                    rationDatas.Add(data);
                }
            }
            return rationDatas;
        }


        /// <summary>
        /// 查询定额数据
        /// </summary>
        /// <param name="rationid">定额_ID</param>
        /// <returns></returns>
        public RationData GetRationData(int rationid)
        {
            // Neither GetRationDataById nor this method catches, so a failing query throws; no
            // matching row gives null through FirstOrDefault.
            DataTable rationData = GetRationDataById(rationid);
            List<RationData> rationDataList = DataTable2RationData(rationData, this);
            return rationDataList.FirstOrDefault();
        }

        /// <summary>
        /// 查询自定义数据
        /// </summary>
        /// <param name="rationid"></param>
        /// <returns></returns>
        public RationData GetCustomRationData(int rationid)
        {
            DataTable rationData = GetCustomRationDataById(rationid);
            List<RationData> rationDataList = DataTable2RationData(rationData, this,true);
            return rationDataList.FirstOrDefault();
        }

        /// <summary>
        ///     根据定额编码查询定额数据
        /// </summary>
        /// <param name="rationBh">定额编码</param>
        /// <returns></returns>
        public List<RationData> GetRationData(string rationBh,bool isFindOtherDb = false)
        {
            try
            {
                // A null or empty code result falls back to the custom search only when
                // isFindOtherDb is set; an exception anywhere, conversion included, is logged and
                // gives null instead of a list.
                var rationData = GetRationDataByBh(rationBh);
                if ((rationData == null || rationData.Rows.Count == 0) && isFindOtherDb)
                {
                    //自定义查询
                    rationData = GetCustomRationData(rationBh);
                }
                // The custom-row flag comes from the global SelectRationInfo selection, not from
                // which search produced the table, so rows are read with PARENT_ID whenever the
                // custom specialty is the selected one.
                return DataTable2RationData(rationData, this, SelectRationInfo.CustomRationSpecialtyName.Equals(SelectRationInfo.SpecialtyName));
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            return null;
        }

        /// <summary>
        ///     查询第一个匹配的（如果有定额类型的数据则取其中第一个，否则取第一个）
        /// </summary>
        /// <param name="rationBh"></param>
        /// <returns></returns>
        public RationData GetFirstRationData(string rationBh, bool isFindOtherDb = false)
        {
            try
            {
                var rationList = GetRationData(rationBh, isFindOtherDb);
                if (rationList == null)
                    return null;
                // Prefers rations whose type is "定": for types X, 定, 定 the one at index 1 is
                // returned; with none of that type the first of the list is, and an empty list
                // gives null. A null RationType throws in Equals, which the catch turns into null.
                var ration = rationList.Where(p => p.RationType.Equals("定"));
                if (!ration.Any())
                {
                    ration = rationList;
                }
                return ration.FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            return null;
        }

        /// <summary>
        ///     根据目录编码查询定额数据
        /// </summary>
        /// <param name="rangebh">目录编码</param>
        /// <returns></returns>
        public List<RationData> GetRationDataByRangebh(string rangebh)
        {
            try
            {
                // Rows for one catalog code go through the full conversion, so each ration also
                // gets its material lines; failures are logged and give null.
                var rationData = RationEngine.GetRationDataByRangebh(rangebh);
                return DataTable2RationData(rationData, this);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            return null;
        }
        /// <summary>
        /// 根据自定义定额目录查询子目
        /// </summary>
        /// <param name="rationBh"></param>
        /// <returns></returns>
        public List<RationData> GetCustomRationDataByBh(string rationBh)
        {
            try
            {
                // The code goes to the custom condition search as its range argument, and every
                // row is read as a custom row, with PARENT_ID.
                var rationData = GetCustomRationData(rationBh);
                return DataTable2RationData(rationData, this, true);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            return null;
        }


        /// <summary>
        /// 查询第一个自定义匹配定额目录
        /// </summary>
        /// <param name="rationBh"></param>
        /// <returns></returns>
        public RationData GetFirstCustomRationDataByBh(string rationBh)
        {
            try
            {
                var rationList = GetCustomRationDataByBh(rationBh);
                if (rationList == null)
                    return null;
                // Same type preference and null handling as GetFirstRationData, applied to the
                // custom search results.
                var ration = rationList.Where(p => p.RationType.Equals("定"));
                if (!ration.Any())
                {
                    ration = rationList;
                }
                return ration.FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// 根据定额名称查询定额数据
        /// </summary>
        /// <param name="mc">定额名称</param>
        /// <returns></returns>
        public DataTable GetRationDataByMc(string mc)
        {
            // No try: unlike the list overload below, exceptions from this name search reach the
            // caller.
            return RationEngine.GetRationDataByMc(mc);
        }

        /// <summary>
        /// 根据定额名称和单位查询定额数据
        /// </summary>
        /// <param name="mc">定额名称</param>
        /// <returns></returns>
        public DataTable GetRationDataByMcAndDw(string mc, string dw)
        {
            return RationEngine.GetRationDataByMcAndDw(mc, dw);
        }

        /// <summary>
        /// 根据定额名称 查询定额数据
        /// </summary>
        /// <param name="mc">定额名称</param>
        /// <returns></returns>
        public List<RationData> GetRationDataByMc(string mc,bool pFindInOtherDb = false)
        {
            // No try, so query or conversion failures propagate. The fallback searches the custom
            // library with the name as range argument; datas is never null, since the converter
            // always returns a list.
            var rationData = GetRationDataByMc(mc);
            var datas = DataTable2RationData(rationData, this);
            if ((datas == null || datas.Count == 0) && pFindInOtherDb)
            {
                rationData = GetCustomRationData(mc);
                datas = DataTable2RationData(rationData, this,true);
            }
            return datas;
        }
        /// <summary>
        ///  根据定额名称 查询定额数据
        /// </summary>
        /// <param name="mc">定额名称</param>
        /// <returns></returns>
        public List<RationData> GetRationDataByMcAndDw(string mc,string dw,bool pFindInOtherDb = false)
        {
            var rationData = GetRationDataByMcAndDw(mc,dw);
            var datas = DataTable2RationData(rationData, this);
            if ((datas == null || datas.Count == 0) && pFindInOtherDb)
            {
                // The fallback searches by name only; dw plays no part in the custom search.
                rationData = GetCustomRationData(mc);
                datas = DataTable2RationData(rationData, this, true);
            }
            return datas;
        }

        /// <summary>
        /// 只使用再进制系统专业库内容，如果已换成其他专业 有可能查询不到
        /// </summary>
        /// <param name="pRationBh"></param>
        /// <param name="pSpecialtyName"></param>
        /// <returns></returns>
        public List<RationData> GetRationInfoByBh(string pRationBh,out string pSpecialtyName)
        {
            // pSpecialtyName is whatever the engine assigns to its out argument.
            var ration = RationEngine.GetRationDataByBh(pRationBh, out pSpecialtyName);
            return DataTable2RationData(ration, this);
        }

        /// <summary>
        /// 查询第一个满足项，如人、材、机等
        /// </summary>
        /// <param name="bh"></param>
        /// <returns></returns>
        public RationData GetRationDataByBh1(string bh)
        {
            try
            {
                // Unlike GetFirstRationData there is no fallback: with no type "定" among the rows
                // the result is null, as it is when the code search fails.
                var ration = GetRationDataByBh(bh);
                if (ration != null)
                {
                    var list = DataTable2RationData(ration, this);
                    return list.Where(p=>p.RationType.Equals("定")).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            return null;
        }

        /// <summary>
        ///  批量插入定额
        /// </summary>
        /// <param name="list">项目列表</param>
        /// <returns></returns>
        public bool InsertRations(List<XmItem> list, int sort = -1, int rcid = 1)
        {
            // A null or empty list returns false without touching the engine. Every item must be a
            // RationModel, since the as cast below is dereferenced; a plain XmItem throws
            // NullReferenceException after the earlier items were already changed.
            if (list == null || list.Count == 0)
                return false;

            int parentId, _sort;
            var uId = GlobalData.ProjectInfo.ProjectUID;
            for (var i = 0; i < list.Count; i++)
            {
                XmItem cItem = list[i];
                XmItem pItem = (XmItem)cItem.Parent;
                
                // Both branches set the same values, so an item's parent only matters for the cast
                // to XmItem above, which throws InvalidCastException when Parent is of some other
                // type.
                if (pItem == null || pItem is RationModel)
                {
                    //非建筑专业
                    parentId = -1;
                    // SortId is one more than the largest sort number the engine reports for the
                    // top level, plus the item's position in the list. GCLB_ID ends with that value
                    // less one, not the new SortId. For example, a maximum of 7 gives the first
                    // item an id ending "-7" and a SortId of 8.
                    _sort = GetMaxSortId(parentId) + i;
                    cItem.GCLB_ID = uId + parentId + "-" + _sort;
                    cItem.SortId = _sort + 1;
                    cItem.PropertyId = uId;
                    cItem.PARENT_ID = parentId;
                    cItem.RationUnit = cItem.RationType;
                }
                else
                {
                    parentId = -1;
                    // GetMaxSortId is queried again on every pass; adding i relies on the maximum
                    // staying put during the loop, which holds because nothing is inserted until
                    // the engine call after it.
                    _sort = GetMaxSortId(parentId) + i;
                    cItem.GCLB_ID = uId + parentId + "-" + _sort;
                    cItem.SortId = _sort + 1;
                    cItem.PropertyId = uId;
                    cItem.PARENT_ID = parentId;
                    cItem.RationUnit = cItem.RationType;
                }
                (cItem as RationModel).RATCATID = rcid;
            }
            // All items go to the engine in one call, only after every id and sort number has been
            // assigned; the engine's result is returned as is.
            return RationEngine.InsertRations(list);
        }
        public bool InsertRations(List<BaseModel> list)
        {
            if (list == null || list.Count == 0)
                return false;

            // No ids or sort numbers are assigned on this path; the models go to the engine as
            // they are.
            return RationEngine.InsertRations(list);
        }
        /// <summary>
        /// 替换数据
        /// </summary>
        /// <param name="addList">添加项</param>
        /// <param name="deleteIdList">删除ID列表</param>
        /// <returns></returns>
        public bool ReplaceRations(List<BaseModel> addList,string deleteIdList)
        {
            // Additions and deletions go to the engine in one call, and no ids or sort numbers are
            // assigned here.
            return RationEngine.ReplaceRations(addList,deleteIdList);
        }
        
        /// <summary>
        /// 获取最大的排序号
        /// </summary>
        /// <param name="parentId">分类Id</param>
        /// <returns></returns>
        public int GetMaxSortId(int parentId = -1)
        {
            // The default -1 is the top-level parent that InsertRations and GetCustomerDeIdOrder
            // both use.
            return RationEngine.GetMaxSortId(parentId);
        }

        /// <summary>
        ///  新建定额目录
        /// </summary>
        /// <param name="catalogName">目录名称</param>
        /// <param name="id">目录表的最大ID</param>
        /// <param name="sort">排序规则</param>
        public string InsertRationCatalog(string catalogName, int id, int sort)
        {
            return RationEngine.InsertRationCatalog(catalogName, id, sort);
        }
        /// <summary>
        /// 删除定额种类
        /// </summary>
        /// <param name="id">定额种类Id</param>
        /// <returns></returns>
        public bool DeleteRationCatalog(int id)
        {
            return RationEngine.DeleteRationCatalog(id);
        }
        /// <summary>
        /// 更新定额种类的排序号
        /// </summary>
        /// <param name="id">定额种类Id</param>
        /// <param name="sort">排序值</param>
        /// <returns></returns>
        public bool UpdateRationCatalogSort(int id, int sort)
        {
            return RationEngine.UpdateRationCatalogSort(id, sort);
        }
        /// <summary>
        /// 更新定额种类的名称
        /// </summary>
        /// <param name="id">定额种类Id</param>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public bool UpdateRationCatalogName(int id, string name)
        {
            return RationEngine.UpdateRationCatalogName(id, name);
        }
        #endregion

        /// <summary>
        /// 自定义定额
        /// </summary>
        /// <returns></returns>
        public List<BaseModel> GetCustomRationData()
        {
            // This and the custom-library readers and writers that follow pass straight to the
            // engine with no try, so failures propagate to the caller.
            return RationEngine.GetCustomRationData();
        }

        /// <summary>
        /// 自定义定额构成
        /// </summary>
        /// <returns></returns>
        public List<BaseModel> GetCustomRationContentData()
        {
            return RationEngine.GetCustomRationContentData();
        }

        /// <summary>
        /// 更新数据库定额表
        /// </summary>
        /// <param name="ration"></param>
        /// <returns></returns>
        public bool UpdateCustomRationData(BaseModel ration)
        {
            return RationEngine.UpdateCustomRationData(ration);
        }

        /// <summary>
        /// 自定义定额
        /// </summary>
        /// <returns></returns>
        public List<BaseModel> GetCustomRationContentZcData()
        {
            return RationEngine.GetCustomRationContentZcData();
        }
        /// <summary>
        /// 删除自定义定额库详细
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public bool DeleteRations(string idList)
        {
            return RationEngine.DeleteRations(idList);
        }
        /// <summary>
        /// 更新定额
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateRation(BaseModel model)
        {
            return RationEngine.UpdateRation(model);
        }
        /// <summary>
        /// 新增定额
        /// </summary>
        /// <param name="baseModels"></param>
        /// <returns></returns>
        public bool InsertRationContents(List<BaseModel> baseModels)
        {
            return RationEngine.InsertRationContents(baseModels);
        }
        /// <summary>
        /// 新增定额构成
        /// </summary>
        /// <param name="baseModels"></param>
        /// <returns></returns>
        public bool InsertRationContentZc(List<BaseModel> baseModels)
        {
            return RationEngine.InsertRationContentZc(baseModels);
        }
        /// <summary>
        /// 删除自定义定额
        /// </summary>
        /// <param name="contentidList"></param>
        public bool DeleteRationContents(string contentidList)
        {
            return RationEngine.DeleteRationContents(contentidList);
        }
        /// <summary>
        /// 删除自定义定额  自垫数据构成
        /// </summary>
        /// <param name="zcidList"></param>
        public bool DeleteRationContentZcs(string zcidList)
        {
            return RationEngine.DeleteRationContentZcs(zcidList);
        }

        /// <summary>
        /// 更新定额构成
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateRationContent(BaseModel model)
        {
            return RationEngine.UpdateRationContent(model);
        }
        /// <summary>
        /// 更新定额构成  自垫数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateRationContentZc(BaseModel model)
        {
            return RationEngine.UpdateRationContentZc(model);
        }

        /// <summary>
        /// 根据DE_ID 获取自定义定额的构成
        /// </summary>
        /// <param name="deid">定额ID</param>
        /// <returns></returns>
        public DataTable GetRationContentByDeId(string deid)
        {
            return RationEngine.GetRationContentByDeId(deid);
        }

        public List<RationData> GetYzgjItems(string bh, bool isFindOtherDb = false)
        {
            try
            {
                // Follows GetRationData(string, bool): engine lookup, optional custom fallback,
                // then the full DataTable2RationData conversion rather than DataTable2YzgjData.
                var rationData = RationEngine.GetYzgjItems(bh);
                if ((rationData == null || rationData.Rows.Count == 0) && isFindOtherDb)
                {
                    //自定义查询
                    rationData = GetCustomRationData(bh);
                }
                return DataTable2RationData(rationData, this, SelectRationInfo.CustomRationSpecialtyName.Equals(SelectRationInfo.SpecialtyName));
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            return null;
        }

        #region  获取工作内容

        /// <summary>
        /// 根据id获取工作内容
        /// </summary>
        /// <param name="listingId"></param>
        /// <returns></returns>
        public string GetWorkContent(string listingId)
        {
            try
            {
                return RationEngine.GetWorkContent(listingId);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// 根据RATIONid获取工作内容
        /// </summary>
        /// <param name="rationID"></param>
        /// <returns></returns>
        public DataTable GetWorkContentByRationId(string rationID)
        {
            try
            {
                // Logs and returns null on failure, like GetWorkContent, but gives the engine's
                // table instead of a string.
                return RationEngine.GetWorkContentByRationId(rationID);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            return null;
        }
        #endregion
        /// <summary>
        ///     获取定额具体信息
        /// </summary>
        /// <param name="dr">Datarow</param>
        /// <returns></returns>
        public RationData GetRationData(DataRow dr, bool isCustomData = false)
        {
            // Public entry to the two-parameter converter; no material lines or specialty are
            // attached here.
            return DataRow2RationData(dr, isCustomData);
        }

        /// <summary>
        /// 判断数据源是否匹配
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private bool IsCustomRationLibrary(BaseLibrary p)
        {
            // Compares against the setting built from TemplateResx parts;
            // IsIndependentRationLibrary below applies the identical test.
            return p.Specialty == GlobalData.Configs[TemplateResx.you + TemplateResx.define + TemplateResx.rationspeciality];
        }
        /// <summary>
        /// 获取独立的数据源
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private bool IsIndependentRationLibrary(BaseLibrary p)
        {
            return p.Specialty == GlobalData.Configs[TemplateResx.you + TemplateResx.define + TemplateResx.rationspeciality];
        }
        /// <summary>
        /// 获取独立的材料数据源
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private bool IsCustomMaterialLibrary(BaseLibrary p)
        {
            // Matches by exact path string, so differently cased spellings of one file do not
            // match.
            return p.Path == GlobalData.MaterialDatabaseCustom.DbFile;
        }
        /// <summary>
        /// 判断数据源是否匹配
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private bool MatchesCustomRationSpecialty(BaseLibrary p)
        {
            return p.Specialty == GlobalData.Configs[SpecialtyResx.your + SpecialtyResx.CustomRationSpecialtyName];
        }
        /// <summary>
        /// 判断数据源是否匹配
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private bool IsCustomRationSpecialty(BaseLibrary p)
        {
            return p.Specialty == GlobalData.Configs[SpecialtyResx.your + SpecialtyResx.CustomRationSpecialtyName];
        }
        /// <summary>
        /// 判断数据源是否匹配
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private bool MatchesSpecialty(BaseLibrary p)
        {
            return p.Specialty == _specialtyName;
        }

        /// <summary>
        /// 定额具体信息：所属专业与人材机组成（选中的是自定义定额库时读自定义构成）
        /// </summary>
        private void GetRationInfo(RationData data, RationNavigationManager operate)
        {
            // Uses operate's specialty, not this instance's. Material lines are appended to
            // data.Materials without clearing, the custom or standard detail source is chosen by
            // the global SelectRationInfo selection, and data.Materials must not be null.
            data.SpecialtyName = operate._specialtyName;
            if (SelectRationInfo.CustomRationSpecialtyName.Equals(SelectRationInfo.SpecialtyName))
                operate.GetCustomRationDetail(data.Id.ToString(), data.Materials);
            else
                operate.GetRationDetail(data.Id.ToString(), data.Materials);
        }

        /// <summary>
        /// 定额库集合：自定义定额库之后加入各专业的定额库（同一文件只加一次）
        /// </summary>
        private void OnGetRationLibraryList(List<BaseLibrary> rationDatabase, bool applyJxzx, List<BaseLibrary> rationLibraries)
        {
            // Duplicates are found by exact, case-sensitive Path comparison: with "A.db" already
            // listed, "a.db" is still added, while a second "A.db" is dropped.
            foreach (BaseLibrary library in rationDatabase)
            {
                if (!rationLibraries.Any(p => p.Path == library.Path))
                    rationLibraries.Add(library);
            }
        }

        /// <summary>
        /// 二开：材料库取定之后
        /// </summary>
        partial void OnGetMaterialLibrary(List<BaseLibrary> materialDatabase, string materialLibraryPath);

        #region 定额导航窗体的数据（RationNavigationFrm）

        /// <summary>
        /// Written by every ToNavigationTable call, read by GetTreeNodeData and reset by Init, so
        /// it follows the most recent GetMainData or GetMainDataFromBase call on this instance.
        /// </summary>
        private DataTable _lastRationTable;

        /// <summary>
        /// 定额导航打开时：忘掉上次读到的定额
        /// </summary>
        public void Init()
        {
            // Clearing both makes GetTreeNodeData return an empty list until the next GetMainData
            // call.
            _lastRationTable = null;
            SelectDeFirstNodeBH = null;
        }

        /// <summary>
        /// 上次读到的第一条定额的编号（导航打开后定位到它），没有定额时为 null
        /// </summary>
        public string SelectDeFirstNodeBH { get; private set; }

        /// <summary>
        /// 读定额库原表的工具（不经过类别）
        /// </summary>
        public RationNavigationManager OperImpl
        {
            get { return this; }
        }

        /// <summary>
        /// 定额库的类别表：从 root 选出的顶层类别起，连同它们下面的各级类别；每个类别先交给 keep（它的补充种类值，
        /// 定额库的类别没有这一列时为空），keep 为 false 的类别连同其下级不显示
        /// </summary>
        public DataTable GetMainData(Func<VirtualDataForBasics[], bool> keep, Func<RationNavigationRow, bool> root)
        {
            // The three columns are class ID, name and parent ID. A failed catalog read gives this
            // table with no rows. A catalog without ParentID makes every row parentless ("-1"),
            // and without Name every name is empty.
            DataTable classes = new DataTable();
            classes.Columns.Add(ChildDataName.GCType_BH, typeof(string));
            classes.Columns.Add(ChildDataName.GCType, typeof(string));
            classes.Columns.Add(ChildDataName.DingE_BH, typeof(string));
            DataTable catalog = GetRationCatalog();
            if (catalog == null)
                return classes;
            List<RationNavigationRow> rows = new List<RationNavigationRow>();
            foreach (DataRow dr in catalog.Rows)
            {
                rows.Add(new RationNavigationRow
                {
                    定额编码 = dr["ID"].ToString(),
                    父定额编码 = catalog.Columns.Contains("ParentID") && dr["ParentID"] != DBNull.Value ? dr["ParentID"].ToString() : "-1",
                    名称 = catalog.Columns.Contains("Name") ? dr["Name"].ToString() : string.Empty,
                    Row = dr
                });
            }
            // Classes are added depth-first from each row that root chooses; a class reachable
            // from two chosen roots is added twice.
            foreach (RationNavigationRow row in rows.Where(root))
                AddClass(classes, rows, row, null, keep);
            return classes;
        }

        private void AddClass(DataTable classes, List<RationNavigationRow> rows, RationNavigationRow row, string parent, Func<VirtualDataForBasics[], bool> keep)
        {
            // keep gets a one-element array wrapping the row's SUPTYPE value, or an empty array
            // when the catalog has no SUPTYPE column; a null keep keeps every class.
            VirtualDataForBasics[] kinds = row.Row.Table.Columns.Contains("SUPTYPE")
                ? new[] { new VirtualDataForBasics(row.Row["SUPTYPE"]) } : new VirtualDataForBasics[0];
            // Returning here also drops every descendant, since children are only visited after
            // their parent row is added.
            if (keep != null && !keep(kinds))
                return;
            // Top-level classes get DBNull in the parent column; the others get the parent's ID as
            // a string.
            classes.Rows.Add(row.定额编码, row.名称, (object)parent ?? DBNull.Value);
            // Children are found by string equality of their parent text with this ID; the p !=
            // row test keeps a class that names itself as parent from recursing into itself.
            foreach (RationNavigationRow child in rows.Where(p => p.父定额编码 == row.定额编码 && p != row))
                AddClass(classes, rows, child, row.定额编码, keep);
        }

        /// <summary>
        /// 类别下的定额：定额库中 where 选中的定额（父定额编码为所属类别的 ID），加上导航树的行号字段
        /// </summary>
        public DataTable GetMainData(Func<RationNavigationRow, bool> where)
        {
            // Reads all rations with an empty search key and filters them in memory with where,
            // the same steps as GetMainDataFromBase.
            DataTable rations = GetRationDataLikeKey(string.Empty);
            return ToNavigationTable(rations, where);
        }

        /// <summary>
        /// 定额库中 where 选中的定额（不按类别分）
        /// </summary>
        public DataTable GetMainDataFromBase(Func<RationNavigationRow, bool> where)
        {
            return ToNavigationTable(GetRationDataLikeKey(string.Empty), where);
        }

        private DataTable ToNavigationTable(DataTable rations, Func<RationNavigationRow, bool> where)
        {
            // Clone copies the columns but no rows. If the ration table already has a column with
            // one of the names added below, Add throws DuplicateNameException.
            DataTable table = rations == null ? new DataTable() : rations.Clone();
            table.Columns.Add(TreeColumnName.sys_Id, typeof(int));
            table.Columns.Add(TreeColumnName.parentId, typeof(int));
            table.Columns.Add(TreeColumnName.sys_nodeType, typeof(string));
            table.Columns.Add(ChildDataName.DeBh, typeof(string));
            table.Columns.Add(ChildDataName.DeMc, typeof(string));
            table.Columns.Add(ChildDataName.DeDw, typeof(string));
            table.Columns.Add(ChildDataName.DeJj, typeof(string));
            table.Columns.Add(ChildDataName.DeRgf, typeof(string));
            table.Columns.Add(ChildDataName.DeClf, typeof(string));
            table.Columns.Add(ChildDataName.DeJxf, typeof(string));
            if (rations != null)
            {
                foreach (DataRow dr in rations.Rows)
                {
                    // For ration rows the navigation row holds BH as the code and RATCATID as the
                    // parent, so where can select rations by catalog; a missing or DBNull RATCATID
                    // becomes "-1".
                    RationNavigationRow row = new RationNavigationRow
                    {
                        定额编码 = dr["BH"].ToString(),
                        父定额编码 = rations.Columns.Contains("RATCATID") && dr["RATCATID"] != DBNull.Value ? dr["RATCATID"].ToString() : "-1",
                        名称 = dr["MC"].ToString(),
                        Row = dr
                    };
                    if (!where(row))
                        continue;
                    // ItemArray fills the cloned columns in order; the navigation columns, placed
                    // after them, start as DBNull and are set next.
                    DataRow added = table.Rows.Add(dr.ItemArray);
                    // ID must convert to int; a DBNull or non-numeric ID throws and ends the whole
                    // call.
                    int id = Convert.ToInt32(dr["ID"]);
                    int parent;
                    added[TreeColumnName.sys_Id] = id;
                    // PARENT text that parses as an int becomes the tree parent ("12" gives 12); a
                    // missing column or text such as "" gives -1.
                    added[TreeColumnName.parentId] = rations.Columns.Contains("PARENT") && int.TryParse(dr["PARENT"].ToString(), out parent) ? parent : -1;
                    added[TreeColumnName.sys_nodeType] = "2";
                    added[ChildDataName.DeBh] = dr["BH"];
                    added[ChildDataName.DeMc] = dr["MC"];
                    added[ChildDataName.DeDw] = rations.Columns.Contains("DW") ? dr["DW"] : DBNull.Value;
                    added[ChildDataName.DeJj] = rations.Columns.Contains("BASEPRICE") ? dr["BASEPRICE"] : DBNull.Value;
                    added[ChildDataName.DeRgf] = rations.Columns.Contains("RGF") ? dr["RGF"] : DBNull.Value;
                    added[ChildDataName.DeClf] = rations.Columns.Contains("CLF") ? dr["CLF"] : DBNull.Value;
                    added[ChildDataName.DeJxf] = rations.Columns.Contains("JXF") ? dr["JXF"] : DBNull.Value;
                }
            }
            // Stored even when empty, so GetTreeNodeData always follows the last call;
            // SelectDeFirstNodeBH is the first kept row's code, or null when no row was kept.
            _lastRationTable = table;
            SelectDeFirstNodeBH = table.Rows.Count > 0 ? table.Rows[0][ChildDataName.DeBh].ToString() : null;
            return table;
        }

        /// <summary>
        /// 上次读到的定额在导航树上的位置：一行一个节点（ID 行号，ParentID 上级行号，附属定额在它的主定额下；
        /// 上级不在这些定额中时为顶层 "-1"），Name 为编号，Condition 为名称
        /// </summary>
        public List<TreeNodeData> GetTreeNodeData()
        {
            List<TreeNodeData> nodes = new List<TreeNodeData>();
            if (_lastRationTable == null)
                return nodes;
            // Only parents present among the listed ids are kept. For rows 5 (parent 3) and 9
            // (parent 5), 5 becomes a top-level node "-1" and 9 stays under 5.
            HashSet<string> ids = new HashSet<string>(_lastRationTable.Rows.Cast<DataRow>().Select(p => p[TreeColumnName.sys_Id].ToString()));
            foreach (DataRow dr in _lastRationTable.Rows)
            {
                string parent = dr[TreeColumnName.parentId].ToString();
                nodes.Add(new TreeNodeData
                {
                    ID = dr[TreeColumnName.sys_Id].ToString(),
                    ParentID = ids.Contains(parent) ? parent : "-1",
                    Name = dr[ChildDataName.DeBh].ToString(),
                    Condition = dr[ChildDataName.DeMc].ToString()
                });
            }
            return nodes;
        }

        #endregion

        /// <summary>
        /// The ration of the ration library that a code matches fuzzily (its first five characters): of the library's
        /// rations whose code begins with them, the last (the newest); null when there is none.
        /// </summary>
        public RationData GetRationByQdCode(string code)
        {
            // For code "0101010010" the prefix is "01010"; a code of five characters or fewer is
            // used whole. The last row, in the engine's order, whose BH starts ordinally with the
            // prefix is chosen, and its BH goes through GetFirstRationData, whose pick is the
            // ration returned.
            if (string.IsNullOrEmpty(code)) return null;
            string prefix = code.Length > 5 ? code.Substring(0, 5) : code;
            DataTable table = GetRationDataLikeKey(prefix);
            if (table == null) return null;
            DataRow row = table.Rows.Cast<DataRow>().LastOrDefault(r => (r["BH"] + "").StartsWith(prefix, StringComparison.Ordinal));
            return row == null ? null : GetFirstRationData(row["BH"] + "");
        }

        /// <summary>
        /// Buffer between Nav and ProcessFinish; EndData only changes when ProcessFinish runs.
        /// </summary>
        private readonly List<RationData> _navData = new List<RationData>();

        /// <summary> 是否计算清单单价 </summary>
        public bool IsCalQdPrices { get; set; }

        /// <summary> The rations the last navigation finished with, in order. </summary>
        public List<RationData> EndData { get; } = new List<RationData>();

        /// <summary> Takes a ration in. </summary>
        public void Nav(RationItem item)
        {
            // Appends item.Data as given, duplicates and nulls included; a null item throws.
            this._navData.Add(item.Data);
        }

        /// <summary> Ends the navigation: the rations taken in become EndData. </summary>
        public void ProcessFinish()
        {
            // Clear, copy, then empty the buffer: a ProcessFinish with no Nav since the previous
            // one leaves EndData empty.
            this.EndData.Clear();
            this.EndData.AddRange(this._navData);
            this._navData.Clear();
        }

        private RationDetail _detail;

        /// <summary>
        /// 取出的定额明细（工料）
        /// </summary>
        public RationDetail Detail
        {
            // Created on first read and reused after, so all callers share one list per instance;
            // CleanDetail empties it in place.
            get { return _detail ?? (_detail = new RationDetail()); }
        }

        /// <summary>
        /// The relation id of the ration a conversion dialog last loaded (ClientApi).
        /// </summary>
        public string RationRelationGuid
        {
            // Read from ClientApi on every access rather than from any state of this instance.
            get { return ClientApi.DeCustomRenationGuid; }
        }

        /// <summary>
        /// The lines kept for the ration of the relation id (rationName names the dialog: Single, Multi).
        /// </summary>
        public List<HLItem> GetHlItems(string rationRelationGuid, string rationName)
        {
            return ClientApi.GetHlItems(rationRelationGuid);
        }

        /// <summary>
        /// 按编号从本地定额库取定额 (key names the data asked: com.cx.dedj, a ration's unit price): one line of a new
        /// relation id carrying the ration (code, name, unit, base price, coefficients 1) as "dedetail"; null when the
        /// library holds no ration of that code.
        /// </summary>
        public LoadDataFromServerResult TryLoadWenJianToList(string key, string bh)
        {
            // Looks only in the standard library, since isFindOtherDb is left false.
            // RationSingleJg is parsed with the current culture, and text that fails to parse
            // leaves the price at 0.
            RationData ration = GetFirstRationData(bh);
            if (ration == null)
                return null;
            double dj;
            double.TryParse(ration.RationSingleJg, out dj);
            XmItem dedetail = new XmItem { BH = ration.RationBh, MC = ration.RationMc, DW = ration.RationUnit, DJ = dj, DeName = ration.RationMc, DeDw = ration.RationUnit, Deds_2 = 1, Deds_3 = 1 };
            HLItem line = new HLItem { BH = ration.RationBh, MC = ration.RationMc, DW = ration.RationUnit, DJ = dj, SL = 1 };
            // A new Guid on every call, so two loads of one code give lines with different ids.
            line.HLId = System.Guid.NewGuid().ToString();
            // The metadata key is "dedetail" for "com.cx.dedj" and the key itself otherwise;
            // GetXmItem reads only "dedetail", so items stored under other keys are not found by
            // it.
            line.XmMetadata[key == "com.cx.dedj" ? "dedetail" : key] = dedetail;
            return new LoadDataFromServerResult { DataContent = new List<HLItem> { line } };
        }

        /// <summary>
        /// 重新计算定额记录: the price of the ration of the relation id as its kept lines give it (quantity × price).
        /// </summary>
        public double CalRationRecordDbItem(string rationRelationGuid)
        {
            // Sums SL times DJ over the kept lines: lines of 2 × 3.5 and 1 × 4 give 11, and no
            // lines give 0.
            return GetHlItems(rationRelationGuid, null).Sum(line => line.SL * line.DJ);
        }

        /// <summary>
        /// The order number a new custom ration takes: the custom library's next sort number.
        /// </summary>
        public XmItem GetCustomerDeIdOrder()
        {
            // With a maximum sort number of 7 the order is "8"; the number comes from the shared
            // ration engine at the top level.
            return new XmItem { Id_Order = (GetMaxSortId() + 1).ToString() };
        }

        /// <summary>
        /// The ration a conversion of the relation id works on: the ration carried by its kept line ("dedetail"); with
        /// an item given, that item when it is of the relation id.
        /// </summary>
        public object GetXmItemByDedetailXmItem(string rationRelationGuid, XmItem xm)
        {
            // No lookup happens: the given item is returned only when its RationRelationGuid
            // equals the id; otherwise, or for a null item, the result is null.
            return xm != null && xm.RationRelationGuid == rationRelationGuid ? xm : null;
        }

        public object GetXmItem(string rationRelationGuid)
        {
            // Walks the kept lines in order and returns the first "dedetail" item found, or null
            // when no line carries one.
            return GetHlItems(rationRelationGuid, null).Select(line => line.GetXmByMetadataKey("dedetail")).FirstOrDefault(xm => xm != null);
        }

        /// <summary>
        /// The conversions of the rations of one code: one for the ration of the relation id with that code (none when
        /// it has another code or none is kept).
        /// </summary>
        public List<RaldaZa.QD2013.QDBusiness.CrHsItem> GetCrHsItemsByUniqueDe(string rationRelationGuid, string bh, bool withSelf)
        {
            // With withSelf false the list is always empty. Otherwise it holds one item when the
            // kept ration's BH equals bh exactly; "A-1" against "a-1" gives none.
            XmItem xm = GetXmItem(rationRelationGuid) as XmItem;
            var list = new List<RaldaZa.QD2013.QDBusiness.CrHsItem>();
            if (withSelf && xm != null && xm.BH == bh)
                list.Add(new RaldaZa.QD2013.QDBusiness.CrHsItem { Bh = bh, Mc = xm.MC, RationRelationGuid = rationRelationGuid });
            return list;
        }

        /// <summary>
        /// Raised when conversions changed the values of the rations they work on.
        /// </summary>
        public event Action<List<RaldaZa.QD2013.QDBusiness.CrHsItem>> CurXmValueChanged;

        public void OnCurXmValueChanged(List<RaldaZa.QD2013.QDBusiness.CrHsItem> list)
        {
            // Copying the delegate to a local before the null test keeps a handler removed between
            // test and call from causing a null invocation.
            var handler = CurXmValueChanged;
            if (handler != null)
                handler(list);
        }

        /// <summary>
        /// Set only by the window constructor; without it the window members give null or empty
        /// results and FilterRationData has no fallback key.
        /// </summary>
        private RaldaZa.QD2013.BaseNavigation.SelectRationFrm _selectRationView;

        /// <summary>
        /// 为定额选择窗口 view 读用户补充定额库（专业取窗口的专业）
        /// </summary>
        public RationNavigationManager(RaldaZa.QD2013.BaseNavigation.SelectRationFrm view)
            : this(view.SpecialtyName)
        {
            // The chained constructor reads view.SpecialtyName first, so a null view throws before
            // this line runs.
            _selectRationView = view;
        }

        /// <summary>
        /// 列表的行是否带着工作内容（Gznr）
        /// </summary>
        public bool ShowWorkAndContent { get; set; }

        /// <summary>
        /// 补充定额 raId 的组成（工料）
        /// </summary>
        public DataTable GetDetailsByRaId(string raId)
        {
            // Same call as GetCustomRationDetailData, so failures are logged and give null.
            return GetCustomRationDetailData(raId);
        }

        /// <summary>
        /// 补充定额库中编号或名称含 key 的定额（key 为空时取窗口查找框的文字；都为空时为全部），每行一个 DataRow；
        /// 表另带工程量、价格、结算值、数量各列，供显示定额在工程中的用量
        /// </summary>
        public List<DataRow> FilterRationData(string key)
        {
            // An empty key falls back to the window's search text; with neither, every row is
            // returned.
            if (string.IsNullOrEmpty(key) && _selectRationView != null)
                key = _selectRationView.SearchKey;
            string path = RationEngine.CustomLibraryPath;
            // A missing or empty path, or no file at it, gives an empty list without querying the
            // engine.
            DataTable table = string.IsNullOrEmpty(path) || !File.Exists(path) ? null : RationEngine.GetCustomRation(path);
            if (table == null)
                return new List<DataRow>();
            // The four columns are added as empty object columns when absent; this method puts no
            // values in them.
            foreach (string column in new[] { "GCL", "JG", "JSZ", "SL" })
            {
                if (!table.Columns.Contains(column))
                    table.Columns.Add(column, typeof(object));
            }
            if (!table.Columns.Contains("Gznr"))
                table.Columns.Add("Gznr", typeof(string));
            foreach (DataRow row in table.Rows)
            {
                // Existing Gznr values are kept; empty ones take GZNR when that column holds a
                // value, or an empty string otherwise.
                if (row["Gznr"] == DBNull.Value)
                    row["Gznr"] = table.Columns.Contains("GZNR") && row["GZNR"] != DBNull.Value ? row["GZNR"] : string.Empty;
            }
            // string.Contains is ordinal and case-sensitive, so key "ab" does not match a BH of
            // "AB-1"; a DBNull BH or MC converts to an empty string.
            return table.Rows.Cast<DataRow>()
                .Where(row => string.IsNullOrEmpty(key) || Convert.ToString(row["BH"]).Contains(key) || Convert.ToString(row["MC"]).Contains(key))
                .ToList();
        }

        /// <summary>
        /// 窗口定额列表中的焦点行（没有时为 null）
        /// </summary>
        public DataRow GetSelectedRow()
        {
            // A focused record that is not a DataRow also gives null, through the as cast.
            if (_selectRationView == null || _selectRationView.RationList.FocusedNode == null)
                return null;
            return _selectRationView.RationList.GetDataRecordByNode(_selectRationView.RationList.FocusedNode) as DataRow;
        }

        /// <summary>
        /// 窗口定额列表中选中的行（没有多选时为焦点行）；children 不起作用
        /// </summary>
        public DataRow[] GetSelectedRows(object children = null)
        {
            if (_selectRationView == null)
                return new DataRow[0];
            var list = _selectRationView.RationList;
            // Selected nodes whose records are not DataRows are dropped; the focused row is used
            // only when that leaves nothing.
            var rows = list.Selection.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>()
                .Select(node => list.GetDataRecordByNode(node) as DataRow).Where(row => row != null).ToList();
            DataRow focused = GetSelectedRow();
            if (rows.Count == 0 && focused != null)
                rows.Add(focused);
            return rows.ToArray();
        }

        /// <summary>
        /// 所选的补充定额行
        /// </summary>
        public DataRow CustomListRationRow
        {
            get { return GetSelectedRow(); }
        }

        /// <summary>
        /// 所选的定额行
        /// </summary>
        public DataRow SelectRationRow
        {
            get { return GetSelectedRow(); }
        }

        /// <summary>
        /// 所选的定额
        /// </summary>
        public RationData SelectedRation
        {
            get
            {
                // Converted with this instance's specialty on each read, so it follows the focus
                // at that moment.
                DataRow row = GetSelectedRow();
                return row == null ? null : CustomRationRowToRationData(row, _specialtyName);
            }
        }

        /// <summary>
        /// 补充定额库中编号为 bh 的定额行（没有时为 null）
        /// </summary>
        public DataRow GetRationRow(string bh)
        {
            // FilterRationData(null) falls back to the window's search text, so only rows matching
            // that text are searched; codes are compared exactly, and the list is rebuilt on every
            // call.
            return FilterRationData(null).FirstOrDefault(row => Convert.ToString(row["BH"]) == bh);
        }

        /// <summary>
        /// 项目管理平台上某分类、某排序编码的增加费定额树。此版本不连平台：没有节点。
        /// </summary>
        public List<TreeNodeData> GetPmListingInfoTree(RaldaZa.QD2013.Entity.PmRationcl rationClass, RaldaZa.QD2013.Entity.PmRationDeatil detail)
        {
            return new List<TreeNodeData>();
        }

        /// <summary>
        /// 项目管理平台上排序编码为 detail.OrderCode 的增加费定额（ids 为取用的费用表）。此版本不连平台：没有定额。
        /// </summary>
        public IEnumerable<TreeNodeData> GetPmListingList(RaldaZa.QD2013.Entity.PmRationcl rationClass, RaldaZa.QD2013.Entity.PmRationDeatil detail, List<string> ids, RaldaZa.QD2013.BaseNavigation.UseJfxsKind useJfxs)
        {
            return new List<TreeNodeData>();
        }

        /// <summary>
        /// 补充定额库的一行作为定额数据
        /// </summary>
        public static RationData CustomRationRowToRationData(DataRow row, string specialtyName)
        {
            // Missing columns and DBNull read as empty strings. DJ uses invariant float parsing,
            // so "1e3" gives 1000 while "1,200" fails and leaves 0; ID and RCID parse with the
            // current culture and fall back to 0.
            Func<string, string> text = column => row.Table.Columns.Contains(column) && row[column] != DBNull.Value ? Convert.ToString(row[column]) : string.Empty;
            double dj;
            double.TryParse(text("DJ"), NumberStyles.Float, CultureInfo.InvariantCulture, out dj);
            int id, rcid;
            int.TryParse(text("ID"), out id);
            int.TryParse(text("RCID"), out rcid);
            // ID keeps the raw text while Id holds the parsed number; RatCatId and CatalogId both
            // take RCID.
            return new RationData
            {
                ID = text("ID"),
                Id = id,
                RatCatId = rcid,
                CatalogId = rcid,
                BH = text("BH"),
                MC = text("MC"),
                DW = text("DW"),
                DJ = dj,
                LB = text("LB"),
                GZNR = text("GZNR"),
                RationBh = text("BH"),
                RationMc = text("MC"),
                RationUnit = text("DW"),
                RationSingleJg = text("DJ"),
                RationRgfjj = text("RGF"),
                RationClfjj = text("CLF"),
                RationJxfjj = text("JXF"),
                SpecialtyName = specialtyName
            };
        }
        /// <summary>
        /// 用户补充定额（全部）
        /// </summary>
        public DataTable GetRationUserConstitude()
        {
            // Passes a null condition for the custom library at the engine's CustomLibraryPath;
            // failures give null.
            return this.GetCustomRation();
        }

        /// <summary>
        /// 定额分类树的第一层：分类表中没有上级（FDMID 空或 0）的分类，名称为 DMMC，Tag 为 ID
        /// </summary>
        public List<TreeNodeData> GetRationCategoryTreeData()
        {
            List<TreeNodeData> list = new List<TreeNodeData>();
            DataTable table = this.GetRationCatalog();
            // A failed catalog read, or a catalog lacking DMMC or ID, gives an empty list.
            if (table == null || !table.Columns.Contains("DMMC") || !table.Columns.Contains("ID"))
                return list;
            foreach (DataRow row in table.Rows)
            {
                object parent = table.Columns.Contains("FDMID") ? row["FDMID"] : null;
                // A row counts as top level when FDMID is absent, DBNull, empty or "0"; a row with
                // FDMID "12" is skipped. Only this first level is built.
                if (parent != null && parent != DBNull.Value && Convert.ToString(parent) != "" && Convert.ToString(parent) != "0")
                    continue;
                list.Add(new TreeNodeData { Name = Convert.ToString(row["DMMC"]), ID = Convert.ToString(row["ID"]), Tag = row["ID"] });
            }
            return list;
        }

        /// <summary>
        /// 编号或名称含 filter 的定额（作为表）；没有时为 null
        /// </summary>
        public RationData GetRationDatasIncludeParents(string filter)
        {
            // ToRationTable turns a null or empty result into null and otherwise wraps the table
            // unchanged.
            return ToRationTable(this.GetRationDataLikeKey(filter));
        }

        /// <summary>
        /// 分类 classId 下的定额（作为表）；没有时为 null
        /// </summary>
        public RationData GetRationInfoByCode(int classId)
        {
            // The class id is written with the invariant culture, so -5 becomes "-5" whatever the
            // current culture's negative sign.
            return ToRationTable(this.GetRationData(classId.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// 用户补充定额分类 classId 下的定额（作为表）；没有时为 null
        /// </summary>
        public RationData GetCustomRationDataInfoByCode(int classId)
        {
            // The id goes to the custom condition search as its range argument, with an empty key.
            return ToRationTable(this.GetCustomRationData(classId.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// 查找词是否为采集点的查询（库中没有采集点，总为否）
        /// </summary>
        public bool IsAcquisitionPointQuery(string filter)
        {
            return false;
        }

        /// <summary>
        /// 按条件（专业选择框的项）查到的定额（作为表）；没有时为 null
        /// </summary>
        public RationData GetRationDatasIncludeById(string condition)
        {
            return ToRationTable(this.GetRationDataByCondition(condition));
        }

        public RationData GetRationInfoById(string condition)
        {
            // Same query and wrapping as GetRationDatasIncludeById.
            return ToRationTable(this.GetRationDataByCondition(condition));
        }

        /// <summary>
        /// 编号为 bh 的定额；没有时按名称 mc 查
        /// </summary>
        public DataTable GetRationInfoByCodeOrName(string bh, string mc, string tz)
        {
            // A null or empty bh skips the code search, and the name search runs whenever the code
            // search found nothing. Neither search catches exceptions.
            DataTable table = string.IsNullOrEmpty(bh) ? null : this.GetRationDataByBh(bh);
            if (table == null || table.Rows.Count == 0)
                table = this.GetRationDataByMc(mc);
            return table;
        }

        /// <summary>
        /// 专业规则表中的系数；库中没有规则表，总为 null（调用者取 1）
        /// </summary>
        public object GetRationRulesInfo20230205(string specialtyName, string mc, string value, string clearStr, int ruleNo)
        {
            return null;
        }

        private static RationData ToRationTable(DataTable table)
        {
            // Only Table is set on the returned RationData; its other members keep their defaults.
            if (table == null || table.Rows.Count == 0)
                return null;
            return new RationData { Table = table };
        }
    }

    /// <summary>
    /// 定额明细：各工料
    /// </summary>
    public class RationDetail : System.Collections.Generic.List<RaldaZa.QD2013.Model.HLItem>
    {
        public void CleanDetail()
        {
            // Empties the list in place, so every holder of this Detail instance sees it empty.
            Clear();
        }

        /// <summary>
        /// 明细中是否有名称为 name 的工料
        /// </summary>
        public bool Have(string name)
        {
            // Exact, case-sensitive match on MC; a null name matches lines whose MC is null.
            return Exists(line => line.MC == name);
        }
    }
}
