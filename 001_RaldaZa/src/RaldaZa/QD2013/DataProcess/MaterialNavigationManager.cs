/*
 * Serves material catalogs, material rows and component rows, and saves and deletes custom
 * materials and categories, by handing each call to a MaterialDataEngine. That engine is built on
 * first use from a library chosen by Constant.IsNeedMeachingMaterial. With the flag set, the
 * library named Constant.ConstNameFb is used; otherwise the one named Constant.ConstNameZdy. The
 * navigation region keeps state between calls: Init records a library name and clears the cached
 * material table. GetMainData merges catalog rows and material rows into one list, then returns
 * either a category tree or a flat material table. GetTreeNodeData turns the last flat material
 * table into flat tree nodes.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using RaldaZa.QD2013.DataCenter;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Data.Core.Material;
using RaldaZa.QD2013.Data.Core.Material.Model;
using RaldaZa.QD2013.QDCommon;


namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// 材料数据管理类
    /// </summary>
    public class MaterialNavigationManager : MaterialLibraryNavigation, IGenClzc
    {
        private readonly string _province;
        private readonly string _ration;
        /// <summary>
        /// Created lazily by MaterialEngine. Once built it is reused for the life of this object,
        /// because nothing here resets it, even if the library flag changes later.
        /// </summary>
        private MaterialDataEngine _materialDataEngine;

        /// <summary>
        /// 初始化材料数据处理类
        /// </summary>
        public MaterialNavigationManager()
        {
            _province = Constant.ConstNameJl;
            _ration = Constant.ConstNameHb;
        }

        /// <summary>
        /// 初始化材料数据处理类
        /// </summary>
        /// <param name="province">省市名称</param>
        public MaterialNavigationManager(string province)
        {
            _province = province;
            _ration = Constant.ConstNameHb;
        }

        /// <summary>
        /// Keeps both names exactly as passed, with no check for null or empty values.
        /// </summary>
        public MaterialNavigationManager(string province, string ration)
        {
            _province = province;
            _ration = ration;
        }


        /// <summary>
        /// Looks up a library through the base class by its name. The result is handed back as
        /// returned, so it may be null if the lookup finds nothing.
        /// </summary>
        private BaseLibrary GetMaterialLibrary(string clkMc)
        {
            return base.FindLibraryByName(clkMc);
        }

        /// <summary>
        /// 获得当前材料数据引擎
        /// </summary>
        public MaterialDataEngine MaterialEngine
        {
            get
            {
                // The engine is built only when none exists yet and a library is found. If the
                // lookup returns null, the getter returns null and tries again on the next access.
                if (_materialDataEngine == null && MaterialLibrary != null)
                {
                    _materialDataEngine = new MaterialDataEngine(MaterialLibrary);
                }
                return _materialDataEngine;
            }
        }

        /// <summary>
        /// 获得当前材料当前选择库
        /// </summary>
        public BaseLibrary MaterialLibrary
        {
            get
            {
                // Worked out again on every access. Unlike the engine, the chosen library is not
                // cached.
                return GetCustomMaterialLibrary();
            }
        }

        public BaseLibrary MaterialLibrary2017
        {
            get
            {
                // The flag-set branch is the same as in MaterialLibrary. The other branch uses the
                // base class's 2017 lookup instead of FindLibraryByName. MaterialEngine does not
                // use this property.
                return Constant.IsNeedMeachingMaterial ? GetMaterialLibrary() : base.FindLibraryByName2017(Constant.ConstNameZdy);
            }
        }

        private BaseLibrary GetMaterialLibrary()
        {
            return GetMaterialLibrary(Constant.ConstNameFb);
        }

        /// <summary>
        /// （新版2015）根据自定义某材料匹配出标准材料
        /// </summary>
        /// <returns></returns>
        /// 
        private BaseLibrary GetCustomMaterialLibrary()
        {
            // With the flag set, the library named ConstNameFb is used; otherwise the library
            // named ConstNameZdy is looked up.
            return Constant.IsNeedMeachingMaterial ? GetMaterialLibrary() : base.FindLibraryByName(Constant.ConstNameZdy);
        }

        /// <summary>
        /// （新版）获取工程概预算文件材料类别目录清单
        /// </summary>
        /// <returns></returns>
        public DataTable GetMaterialCatalog()
        {
            return MaterialEngine.GetMaterialCatalog();
        }

        /// <summary>
        /// （新版）通过材料编号获得材料组成物数据
        /// </summary>
        /// <param name="bh">材料编号</param>
        /// <returns></returns>
        public DataTable GetMaterialPartData(string bh)
        {
            return MaterialEngine.GetMaterialPartData(bh);
        }

        /// <summary>
        /// （新版）通过材料子库名和编号获得材料组成物数据
        /// </summary>
        /// <param name="clkmc"></param>
        /// <param name="bh"></param>
        /// <returns></returns>
        public DataTable GetMaterialPartData(string clkmc, string bh)
        {
            return MaterialEngine.GetMaterialPartData(clkmc, bh);
        }

        public DataTable GetMaterialPartData(int clid)
        {
            return MaterialEngine.GetMaterialPartData(clid);
        }

        /// <summary>
        /// 通过材料编号获得材料信息
        /// </summary>
        /// <param name="bh">材料编号</param>
        /// <returns>材料信息</returns>
        public DataTable GetMaterialData(string bh)
        {
            // Reads through the engine's GetMaterialZcData overload that takes a code, not through
            // GetMaterialData.
            return MaterialEngine.GetMaterialZcData(bh);
        }

        /// <summary>
        /// 通过材料编号获得材料信息
        /// </summary>
        /// <param name="clkmc">材料子库名称</param>
        /// <param name="bh">材料编号</param>
        /// <returns>材料信息</returns>
        public DataTable GetMaterialData(string clkmc, string bh)
        {
            return MaterialEngine.GetMaterialZcData(clkmc, bh);
        }

        //* 获得材料子目录清单
        /// <summary>
        /// 获得材料子目录清单
        /// </summary>
        /// <param name="clkmc">材料子库名称</param>
        /// <returns>材料子目录清单</returns>
        public DataTable GetCatalogData(string clkmc)
        {
            return MaterialEngine.GetCatalogData(clkmc);
        }

        //* 获得默认材料子目录清单
        /// <summary>
        /// 获得默认材料子目录清单
        /// </summary>
        /// <returns>默认材料子目录清单</returns>
        public DataTable GetDefaultCatalogData()
        {
            return MaterialEngine.GetDefaultCatalogData();
        }

        /// <summary>
        /// 获得工程系统材料库
        /// </summary>
        /// <returns>工程系统材料库</returns>
        public DataTable GetMaterialData()
        {
            return MaterialEngine.GetMaterialData();
        }

        public DataTable GetMaterialData2017()
        {
            return MaterialEngine.GetMaterialData2017();
        }

        /// <summary>
        /// 获得工程系统材料组成物库
        /// </summary>
        /// <returns>工程系统材料组成物库</returns>
        public DataTable GetMaterialZcData()
        {
            return MaterialEngine.GetMaterialZcData();
        }

        public DataTable GetMaterialZcDataNew()
        {
            return MaterialEngine.GetMaterialZcDataNew();
        }


        /// <summary>
        /// 获得工程系统材料的换算物
        /// </summary>
        /// <param name="condition">材料换算物过滤条件</param>
        /// <returns>工程系统材料的换算物数据</returns>
        public DataTable GetMaterialConvetData(string condition)
        {
            return MaterialEngine.GetMaterialConvetData(condition);
        }

        /// <summary>
        /// 获得工程系统材料子库材料的换算物
        /// </summary>
        /// <param name="clkmc">材料子库名称</param>
        /// <param name="condition">材料换算物过滤条件</param>
        /// <returns>工程系统材料子库材料的换算物数据</returns>
        public DataTable GetMaterialConvetData(string clkmc, string condition)
        {
            return MaterialEngine.GetMaterialConvetData(clkmc, condition);
        }

        /// <summary>
        /// 向材料类型列表中插入一类新的材料
        /// </summary>
        /// <param name="name">添加的类型名称</param>
        /// <param name="parentId">父类的标识Id</param>
        /// <param name="sort">Id排序</param>
        /// <returns></returns>
        public string InsertMaterialCatalog(string name, int parentId, int sort)
        {
            return MaterialEngine.InsertMaterialCatalog(name, parentId, sort);
        }

        public int GetMaxSortId()
        {
            return MaterialEngine.GetMaxSortId();
        }

        /// <summary>
        /// 删除某类材料并更新排序
        /// </summary>
        /// <param name="id">指定删除的ID号</param>
        /// <returns></returns>
        public bool DeleteMaterialCatalog(int id)
        {
            // The check goes through the engine's Instance member. When it reports true for this
            // id, the method returns false and deletes nothing; the delete is forwarded only when
            // the check is false.
            if (MaterialEngine.Instance.CheckXiajiCllb(id))
            {
                return false;
            }

            return MaterialEngine.DeleteMaterialCatalog(id);
        }

        /// <summary>
        /// 获取自定义材料类别数据
        /// </summary>
        /// <returns></returns>
        public List<CustomCLB> GetCustomCl()
        {
            return MaterialEngine.GetCustomClb();
        }

        /// <summary>
        /// 获取自定义材料组成物类别数据
        /// </summary>
        /// <returns></returns>
        public List<CustomCLZC> GetCustomClZc()
        {
            return MaterialEngine.GetCustomClZc();
        }

        /// <summary>
        /// 插入自定义材料类别
        /// </summary>
        /// <param name="clb"></param>
        /// <returns></returns>
        public string InsertCustomMaterial(CustomCLB clb)
        {
            return MaterialEngine.InsertCustomMaterial(clb);
        }

        /// <summary>
        /// 插入自定义材料物资单价文件
        /// </summary>
        /// <param name="clb"></param>
        /// <returns></returns>
        public bool InsertCustomMaterials(List<BaseModel> clb, List<BaseModel> clzcList)
        {
            // Only a null component list selects the one-argument engine overload. A list that is
            // empty but not null still goes to the two-list overload.
            if (clzcList == null)
            {
                return MaterialEngine.InsertCustomMaterials(clb);
            }
            return MaterialEngine.InsertCustomMaterials(clb, clzcList);
        }

        /// <summary>
        /// 自动插入材料
        /// </summary>
        /// <param name="clb"></param>
        /// <param name="clbzc"></param>
        /// <returns></returns>
        public bool InsertAtCustomMaterials(List<BaseModel> clb, List<BaseModel> clbzc)
        {
            return MaterialEngine.InsertAtCustomMaterial(clb, clbzc);
        }

        /// <summary>
        /// 插入自定义材料组成物数据
        /// </summary>
        /// <param name="clb"></param>
        /// <returns></returns>
        public bool InsertCustomMaterialZcs(List<BaseModel> clb)
        {
            return MaterialEngine.InsertCustomMaterialZcs(clb);
        }

        /// <summary>
        /// 插入自定义材料类别
        /// </summary>
        /// <param name="clb"></param>
        /// <returns></returns>
        public string InsertAtCustomMaterial(CustomCLB clb)
        {
            return MaterialEngine.InsertAtCustomMaterial(clb);
        }

        /// <summary>
        /// 插入自定义材料组成物类别
        /// </summary>
        /// <param name="clb"></param>
        /// <returns></returns>
        public bool InsertAt(CustomCLZC clb)
        {
            // Forwards to the engine's single-component insert (InsertCustomMaterialZc).
            return MaterialEngine.InsertCustomMaterialZc(clb);
        }

        /// <summary>
        /// 更新自定义材料类别
        /// </summary>
        /// <param name="clb"></param>
        /// <returns></returns>
        public bool UpdateCustomMaterial(CustomCLB clb)
        {
            return MaterialEngine.UpdateCustomMaterial(clb);
        }

        /// <summary>
        /// 更新自定义材料组成物类别
        /// </summary>
        /// <param name="clb"></param>
        /// <returns></returns>
        public bool UpdateCustomMaterialZc(CustomCLZC clb)
        {
            return MaterialEngine.UpdateCustomMaterialZc(clb);
        }

        /// <summary>
        /// 插入材料数据
        /// </summary>
        /// <param name="pMaterials">组成物数据</param>           
        /// <param name="catalog">类别数据</param>
        /// <returns></returns>
        public bool InsertMaterialData(List<HLItem> pMaterials, int catalog = 1)
        {
            // When no category is passed, catalog defaults to 1.
            return MaterialEngine.InsertMaterialData(pMaterials, catalog);
        }

        /// <summary>
        /// 解析模型数据
        /// </summary>
        /// <param name="xhl"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private List<BaseModel> GetXHL(HLItem xhl, int id)
        {
            // Builds a one-element list holding a CustomCLZC built from the item. The item's Type
            // goes through Convert.ToInt32, so it must convert to an int.
            var cls = new List<BaseModel>();
            cls.Add(new CustomCLZC(id, xhl.BH, Convert.ToInt32(xhl.Type), xhl.Name, xhl.DW, xhl.DJ));
            return cls;
        }

        /// <summary>
        /// 删除自定义材料信息
        /// </summary>
        /// <param name="models">材料数据</param>
        /// <returns></returns>
        public bool DeleteCustomMaterial(List<BaseModel> models)
        {
            return MaterialEngine.DeleteCustomMaterial(models);
        }

        /// <summary>
        /// 删除自定义材料组成物信息
        /// </summary>
        /// <param name="models">组成物数据</param>
        /// <returns></returns>
        public bool DeleteCustomMaterialZc(List<BaseModel> models)
        {
            return MaterialEngine.DeleteCustomMaterialZc(models);
        }

        /// <summary>
        /// 更新自定义材料分类排序
        /// </summary>
        /// <param name="id">类别标识</param>
        /// <param name="sort">排序号</param>
        /// <returns></returns>
        public bool UpdateCustomCllbSort(int id, int sort)
        {
            return MaterialEngine.UpdateCustomCllbSort(id, sort);
        }

        /// <summary>
        /// 更新自定义材料分类名称
        /// </summary>
        /// <param name="id">类别标识</param>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public bool UpdateCustomCllbName(int id, string name)
        {
            return MaterialEngine.UpdateCustomCllbName(id, name);
        }

        /// <summary>
        /// 运用
        /// </summary>
        /// <param name="baseModels">组成物数据</param>
        /// <returns></returns>
        public bool InsertAtCustomMaterialZcs(List<BaseModel> baseModels)
        {
            return MaterialEngine.InsertAtCustomMaterialZcs(baseModels);
        }


        /// <summary>
        /// 更新自定义材料类别信息
        /// </summary>
        /// <param name="clbh">材料类别编号</param>
        /// <param name="sort">排序号</param>
        /// <returns></returns>
        public bool UpdateCustomCLB(string clbh, int? sort)
        {
            // The nullable sort is passed on unchanged, null included.
            return MaterialEngine.UpdateCustomCLB(clbh, sort);
        }

        /// <summary>
        /// 更新自定义材料类别信息
        /// </summary>
        /// <param name="model">材料类别数据</param>
        /// <returns></returns>
        public bool UpdateCustomCLB(BaseModel model)
        {
            return MaterialEngine.UpdateCustomCLB(model);
        }

        //* 根据材料类别获得新的代号
        /// <summary>
        /// 根据材料类别获得新的材料代号
        /// </summary>
        /// <param name="cllb">材料类别</param>
        /// <returns></returns>
        public string GetNewCLBHByLb(string cllb)
        {
            // Like the delete check, this goes through the engine's Instance member rather than
            // the engine's own methods.
            return MaterialEngine.Instance.GetNewCLBHByLb(cllb);
        }


        /// <summary>
        /// 资材目录（Catalog 表）的查询：用户补充材料库的目录即材料类别表 CLLB，其各行按 Catalog 的列
        /// （id、code、Name、ParentId、rowNumber、type、RichContent）给出，次序为父目录、排序号
        /// </summary>
        public DataTable GetAppW(string sql)
        {
            var table = new DataTable("Catalog");
            // Every column is typed as string. The column order must match the positional Rows.Add
            // below, because values are placed by index.
            foreach (string column in new[] { "id", "code", "Name", "ParentId", "rowNumber", "type", "RichContent" })
                table.Columns.Add(column, typeof(string));
            // When the catalog comes back null, the caller gets a table with all seven columns and
            // no rows.
            DataTable catalogs = GetMaterialCatalog();
            if (catalogs != null)
                foreach (DataRow row in catalogs.Rows)
                    table.Rows.Add(row["ID"], row["LBBM"], row["LBMC"], row["ParentID"], row["Sort"], "1", string.Empty);
            return table;
        }

        /// <summary>
        /// 资材库里某目录下某大类、小类的资材（分页）：用户补充材料库没有内置资材库，结果为一张空表
        /// </summary>
        public DataSet GetCailiaos(string catalogCode, string matType1, string matType2, string parentId, string code, string name,
            int pageIndex, string orderBy, int pageSize, int total)
        {
            // None of the parameters are read. The result is a DataSet holding one table named
            // Cailiao that has no columns and no rows.
            var set = new DataSet();
            set.Tables.Add(new DataTable("Cailiao"));
            return set;
        }

        /// <summary>
        /// 导入的资材目录存为材料类别（在其父目录下，排在最后）
        /// </summary>
        public RaldaZa.QD2013.QdViewShare.用户补充数据导航.ResponseJson SaveCatalog(RaldaZa.QD2013.QdViewShare.用户补充数据导航.ZxMaterialCatalog catalog)
        {
            int parentId;
            // If ParentId is null or not a number, TryParse fails and parentId stays 0. For
            // example, "abc" files the new category under parent 0.
            int.TryParse(catalog.ParentId, out parentId);
            // The sort number is the current maximum plus one, so the category goes last. The
            // maximum is read in a separate engine call made before the insert.
            string id = InsertMaterialCatalog(catalog.Name, parentId, GetMaxSortId() + 1);
            // A null or empty id from the insert counts as failure; the error message then names
            // the category that was not saved.
            return new RaldaZa.QD2013.QdViewShare.用户补充数据导航.ResponseJson
            {
                Result = !string.IsNullOrEmpty(id),
                ErrMsg = string.IsNullOrEmpty(id) ? "目录" + catalog.Name + "未存入" : null
            };
        }

        #region 材料导航窗体的数据（MatNavigationFrm）

        /// <summary>
        /// Null or empty selects this manager's own catalog (GetMaterialCatalog); any other value
        /// is passed to GetCatalogData as a library name.
        /// </summary>
        private string _navClkName;
        /// <summary>
        /// Written only by GetMainDataFromBase and cleared only by Init. GetTreeNodeData reads it.
        /// </summary>
        private DataTable _lastNavMaterialTable;

        /// <summary>
        /// 材料导航打开时：记下所选的工料机库名（空为本管理类的库），忘掉上次读到的材料
        /// </summary>
        public void Init(string clkName)
        {
            _navClkName = clkName;
            _lastNavMaterialTable = null;
        }

        /// <summary>
        /// 读库原表的工具（与 GetMainData 相同的库）
        /// </summary>
        public MaterialNavigationManager operImpl
        {
            // Returns this same instance, so reads go against the same library as GetMainData.
            get { return this; }
        }

        /// <summary>
        /// where 选中顶层类别（父工料机编码 "-1"）时为类别表：选中的类别连同它们下面的各级类别（GljtId、GljtName、
        /// 父工料机编码，顶层为空）；否则为 where 选中的材料表
        /// </summary>
        public DataTable GetMainData(Func<MaterialNavigationRow, bool> where)
        {
            // The catalog and materials are read fresh on every call; nothing from an earlier call
            // is reused here.
            List<MaterialNavigationRow> rows = ReadNavigationRows();
            List<MaterialNavigationRow> roots = new List<MaterialNavigationRow>();
            foreach (MaterialNavigationRow row in rows)
            {
                // A root must be a category with parent "-1" that where accepts.
                // ReadNavigationRows maps a null or 0 ParentID to "-1". The where filter is
                // applied only to roots; their sub-categories are added whether where accepts them
                // or not.
                if (row.IsClass && row.父工料机编码 == "-1" && where(row))
                    roots.Add(row);
            }
            // When where selects no top-level category, the flat material table is returned
            // instead, which also replaces the cached table.
            if (roots.Count == 0)
                return GetMainDataFromBase(where);
            // The category table is not cached, so GetTreeNodeData still reflects the last
            // material table read.
            DataTable classes = new DataTable();
            classes.Columns.Add(ChildDataName.GljtId, typeof(string));
            classes.Columns.Add(ChildDataName.GljtName, typeof(string));
            classes.Columns.Add("父工料机编码", typeof(string));
            foreach (MaterialNavigationRow root in roots)
                AddNavigationClass(classes, rows, root, null);
            return classes;
        }

        private void AddNavigationClass(DataTable classes, List<MaterialNavigationRow> rows, MaterialNavigationRow row, string parent)
        {
            // The object cast makes the ?? operator work, so a null parent becomes DBNull.Value.
            // Rows are added depth first: for categories 1 (top), 5 (parent 1) and 7 (parent 5),
            // the rows are (1, name, DBNull), (5, name, "1"), (7, name, "5").
            classes.Rows.Add(row.工料机编码, row.名称, (object)parent ?? DBNull.Value);
            foreach (MaterialNavigationRow child in rows)
            {
                // Every level scans the whole row list again. Material rows are skipped because
                // their IsClass is false. The parent chain among categories must contain no cycle,
                // because each match recurses one level deeper.
                if (child.IsClass && child != row && child.父工料机编码 == row.工料机编码)
                    AddNavigationClass(classes, rows, child, row.工料机编码);
            }
        }

        /// <summary>
        /// 库中 where 选中的材料：编号、名称、单位、单价（FMoney）、调整系数（1），加上树表的行号字段（sys_Id 材料 ID，
        /// sys_pId -1）
        /// </summary>
        public DataTable GetMainDataFromBase(Func<MaterialNavigationRow, bool> where)
        {
            DataTable table = new DataTable();
            table.Columns.Add(TreeColumnName.sys_Id, typeof(int));
            table.Columns.Add(TreeColumnName.sys_pId, typeof(int));
            table.Columns.Add(ChildDataName.GljBh, typeof(string));
            table.Columns.Add(ChildDataName.GljName, typeof(string));
            table.Columns.Add(ChildDataName.GljDw, typeof(string));
            table.Columns.Add(ChildDataName.FMoney, typeof(decimal));
            // The adjustment coefficient is always 1 and gljflag is always DBNull for every row
            // added below.
            table.Columns.Add("AdjustCoefficient", typeof(decimal));
            table.Columns.Add("gljflag", typeof(string));
            foreach (MaterialNavigationRow row in ReadNavigationRows())
            {
                // Category rows are skipped, and so are materials that where rejects.
                if (row.IsClass || !where(row))
                    continue;
                DataRow dr = row.Row;
                // sys_Id comes from the row's ID and sys_pId is always -1, so the table stays
                // flat. A null CLDJ becomes 0. For example, ID 12 with a null price gives (12, -1,
                // code, name, unit, 0, 1, DBNull).
                table.Rows.Add(Convert.ToInt32(dr["ID"]), -1, row.工料机编码, row.名称, dr["CLDW"],
                    dr["CLDJ"] == DBNull.Value ? 0m : Convert.ToDecimal(dr["CLDJ"]), 1m, DBNull.Value);
            }
            // The table is cached even when it has no rows, so a later GetTreeNodeData call
            // returns an empty list rather than older data.
            _lastNavMaterialTable = table;
            return table;
        }

        /// <summary>
        /// 上次读到的材料在树表上的位置：一行一个顶层节点（ID 行号，Name 编号，Condition 名称）
        /// </summary>
        public List<RaldaZa.QD2013.Data.Common.Utils.TreeNodeData> GetTreeNodeData()
        {
            List<RaldaZa.QD2013.Data.Common.Utils.TreeNodeData> nodes = new List<RaldaZa.QD2013.Data.Common.Utils.TreeNodeData>();
            // Before any material read, or after Init, there is no cached table and an empty list
            // is returned.
            if (_lastNavMaterialTable == null)
                return nodes;
            foreach (DataRow dr in _lastNavMaterialTable.Rows)
            {
                // Every node gets ParentID "-1", which mirrors the flat sys_pId. ID carries sys_Id
                // as text.
                nodes.Add(new RaldaZa.QD2013.Data.Common.Utils.TreeNodeData
                {
                    ID = dr[TreeColumnName.sys_Id].ToString(),
                    ParentID = "-1",
                    Name = dr[ChildDataName.GljBh].ToString(),
                    Condition = dr[ChildDataName.GljName].ToString()
                });
            }
            return nodes;
        }

        /// <summary>
        /// 所选库的类别（CLLB，上级 ID 为空或 0 的是顶层）与材料（CustomCLB，在 CLLBID 类别下）
        /// </summary>
        private List<MaterialNavigationRow> ReadNavigationRows()
        {
            List<MaterialNavigationRow> rows = new List<MaterialNavigationRow>();
            // The catalog comes from the library named in Init, or from this manager's own library
            // when no name was given.
            DataTable catalog = string.IsNullOrEmpty(_navClkName) ? GetMaterialCatalog() : GetCatalogData(_navClkName);
            if (catalog != null)
            {
                foreach (DataRow dr in catalog.Rows)
                {
                    // A null ParentID and 0 both mark a top-level category and map to "-1". For
                    // example, a null parent gives "0" and then "-1", while a parent of 3 stays
                    // "3".
                    string parent = dr["ParentID"] == DBNull.Value ? "0" : dr["ParentID"].ToString();
                    rows.Add(new MaterialNavigationRow
                    {
                        子父类型 = SupTypeEnm.ClkFSonType,
                        工料机编码 = dr["ID"].ToString(),
                        父工料机编码 = parent == "0" ? "-1" : parent,
                        名称 = dr["LBMC"].ToString(),
                        IsClass = true,
                        Row = dr
                    });
                }
            }
            // Materials always come from the engine's GetMaterialData, whatever library name Init
            // recorded.
            DataTable materials = GetMaterialData();
            if (materials != null)
            {
                foreach (DataRow dr in materials.Rows)
                {
                    // For a material, the code is CLBH and the parent is CLLBID, the ID of its
                    // category. IsClass keeps its default of false, which is how the code tells
                    // materials from categories.
                    rows.Add(new MaterialNavigationRow
                    {
                        子父类型 = SupTypeEnm.ClkFSonType,
                        工料机编码 = dr["CLBH"].ToString(),
                        父工料机编码 = dr["CLLBID"].ToString(),
                        名称 = dr["CLMC"].ToString(),
                        Row = dr
                    });
                }
            }
            return rows;
        }

        #endregion
    }
}
