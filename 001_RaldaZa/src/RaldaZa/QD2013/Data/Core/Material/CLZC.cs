/*
 * Handles data access for the zj_CLZC table, where each row links a child material (CL_id) to a
 * parent material (parent_id) and also holds MGDM, CLBH, dlb, xlb and an index column. Each method
 * builds SQL text in a StringBuilder and passes it to a BaseSqliteDbDal helper: ExecuteNonQuery
 * for single writes, ExecuteQuery for reads that return the first table, ExecuteScalar for counts,
 * and base.Insert for a list of statements. Update, Delete, GetModel and Exists all filter on the
 * pair CL_id and parent_id. Both batch inserts turn each model into literal SQL through the
 * virtual GenergalInsertSql, so a subclass that overrides it changes what the batches write.
 * DataRowToModel turns a row back into a model, reading the index column into sort.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using RaldaZa.QD2013.Data.Core.Material.Model;
using System.Data.SQLite;
using RaldaZa.QD2013.Data.Core.Material.Interface;

namespace RaldaZa.QD2013.Data.Core.Material
{
    #region 辅材子表
    /// <summary>
    /// 辅材子表
    /// </summary>
    public class CLZC : BaseSqliteDbDal, ICLZC
    {
        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        public CLZC()
        {

        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="path"></param>
        /// <param name="pwd"></param>
        public CLZC(string path, string pwd)
            : base(path, pwd)
        {

        }
        #endregion

        #region Method

        /// <summary>
        /// 获取最大Id
        /// </summary>
        /// <returns></returns>
        public virtual int GetMaxId()
        {
            // Returns whatever the base helper gives for the cl_id column, including its result on
            // an empty table.
            return base.GetMaxField("cl_id");
        }

        /// <summary>
        /// Same base helper, applied to the sort column.
        /// </summary>
        public int GetMaxSort()
        {
            return base.GetMaxField("sort");
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Update(BaseModel baseModel)
        {
            // The cast throws InvalidCastException unless baseModel is a Model.CLZC or a type
            // derived from it.
            Model.CLZC model = (Model.CLZC)baseModel;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zj_CLZC set ");
            // parent_id appears only in the WHERE clause, so this method cannot move a row to
            // another parent. The index column receives model.sort.
            strSql.Append("MGDM=@MGDM,CLBH=@CLBH,dlb=@dlb,xlb=@xlb,index=@index ");
            strSql.Append(" where CL_id=@CL_id and parent_id=@parent_id ");
            // Parameters are matched by name, so their order matters only for the positional Value
            // assignments below. Adding one means renumbering those indexes.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@MGDM", DbType.Int32,4),
					new SQLiteParameter("@CLBH", DbType.String,50),
					new SQLiteParameter("@dlb", DbType.Int32,4),
					new SQLiteParameter("@xlb", DbType.Int32,4),
					new SQLiteParameter("@CL_id", DbType.Int32,4),
			new SQLiteParameter("@parent_id", DbType.Int32,4),
			new SQLiteParameter("@index", DbType.Int32,4)};
            parameters[0].Value = model.MGDM;
            parameters[1].Value = model.CLBH;
            parameters[2].Value = model.dlb;
            parameters[3].Value = model.xlb;
            parameters[4].Value = model.CL_id;
            parameters[5].Value = model.parent_id;
            // Position 6 is @index, and it is filled from model.sort.
            parameters[6].Value = model.sort;
            int rows = base.ExecuteNonQuery(strSql, parameters);
            // This is true when at least one row had this CL_id and parent_id pair. It is false
            // when no row matched.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取字段最大值
        /// </summary>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        public int GetMaxField(string FieldName)
        {
            return base.GetMaxField(FieldName);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Insert(BaseModel model)
        {
            // Single inserts go through the parameterised InsertNew. They do not use
            // GenergalInsertSql, so CLBH needs no escaping here.
            return InsertNew((Model.CLZC)model);
        }

        /// <summary>
        /// 生成insert语句
        /// </summary>
        /// <param name="baseModel"></param>
        /// <returns></returns>
        public virtual string GenergalInsertSql(BaseModel baseModel)
        {
            // The statement is built as literal text. Numbers are concatenated as they are. CLBH
            // is the only quoted value: null becomes '' and each single quote is doubled, so A'B
            // is written as 'A''B'.
            Model.CLZC model = (Model.CLZC)baseModel;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into zj_CLZC(");
            strSql.Append("CL_id,MGDM,CLBH,dlb,xlb,parent_id,index,sort");
            strSql.Append(") values (");
            // Each statement ends with its own semicolon, so it stands alone in the batch list.
            strSql.Append("" + model.CL_id + "," + model.MGDM + ",'" + (model.CLBH ?? "").Replace("'", "''") + "'," + model.dlb + "," + model.xlb + "," + model.parent_id + "," + model.sort + "," + model._index + "" + ");");
            return strSql.ToString();
        }

        /// <summary>
        /// 一次性插入多条数据
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public virtual bool Insert(List<BaseModel> list)
        {
            // One statement is built per model through the virtual GenergalInsertSql. An empty
            // list gives an empty batch, and a null list throws at the foreach.
            List<string> sqlStringList = new List<string>();
            foreach (BaseModel baseModel in list)
            {
                sqlStringList.Add(GenergalInsertSql(baseModel));
            }
            return base.Insert(sqlStringList);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int clId, int parentId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from zj_CLZC ");
            // Both ids are ints, so only digits and a possible minus sign are concatenated into
            // the WHERE clause.
            strSql.Append(" where cl_id=" + clId + " and parent_id=" + parentId + "");
            int rows = base.ExecuteNonQuery(strSql);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除已无所属材料的组成数据
        /// </summary>
        public bool DeleteEncumbrance()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from zj_CLZC ");
            // This removes every row whose parent_id has no matching id in zj_cllib. It returns
            // false both when nothing matched and when there was nothing to remove.
            strSql.Append(" where parent_id not in (select id from zj_cllib)");
            int rows = base.ExecuteNonQuery(strSql);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string clIdList, int parentId)
        {
            // A null or empty list returns false before any SQL is built.
            if (string.IsNullOrEmpty(clIdList))
            {
                return false;
            }
            List<string> sqlStringList = new List<string>();
            // Items that fail int.TryParse are skipped. For example, "3,x,,7" produces deletes for
            // 3 and 7 only. If every item is skipped, an empty list goes to base.Insert.
            foreach (var item in clIdList.Split(','))
            {
                int clId;
                if (!int.TryParse(item, out clId))
                    continue;
                sqlStringList.Add("delete from zj_CLZC where cl_id=" + clId + "  and parent_id=" + parentId + "");
            }
            // The deletes go through base.Insert, which is the same batch runner the inserts use,
            // and it supplies the bool.
            return base.Insert(sqlStringList);

        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BaseModel GetModel(int clId, int parentId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from zj_CLZC ");
            strSql.Append(" where cl_id=" + clId + "  and parent_id=" + parentId + "");
            // Rows[0] throws IndexOutOfRangeException when no row matches. CustomCLZC overrides
            // this method to return null instead.
            return DataRowToModel(ExecuteQuery(strSql).Tables[0].Rows[0]);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(int cl_id, int parent_id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from zj_CLZC");
            strSql.Append(" where cl_id=@cl_id and parent_id=@parent_id");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@cl_id", DbType.Int32,4),
			new SQLiteParameter("@parent_id", DbType.Int32,4)			};
            parameters[0].Value = cl_id;
            parameters[1].Value = parent_id;

            // count(1) always returns one row, so the result is true exactly when the count is 1
            // or more.
            return Convert.ToInt32(base.ExecuteScalar(strSql, parameters)) > 0;
        }


        /// <summary>
        /// 增加一条数据(指定ID)
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool InsertAt(BaseModel model)
        {
            // In this class InsertAt is the same as Insert. CustomCLZC overrides it with its own
            // parameterised insert.
            return Insert(model);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BaseModel DataRowToModel(DataRow row)
        {
            // A null row returns a model with default values. Each integer column is assigned only
            // when its text is non-empty, and DBNull gives "", so a NULL keeps the default.
            // int.Parse throws FormatException on non-integer text, and a missing column makes the
            // indexer throw.
            Model.CLZC model = new Model.CLZC();
            if (row != null)
            {
                if (row["CL_id"] != null && row["CL_id"].ToString() != "")
                {
                    model.CL_id = int.Parse(row["CL_id"].ToString());
                }
                if (row["MGDM"] != null && row["MGDM"].ToString() != "")
                {
                    model.MGDM = int.Parse(row["MGDM"].ToString());
                }
                // CLBH has no empty-text check, so a NULL value becomes an empty string instead of
                // the default.
                if (row["CLBH"] != null)
                {
                    model.CLBH = row["CLBH"].ToString();
                }
                if (row["dlb"] != null && row["dlb"].ToString() != "")
                {
                    model.dlb = int.Parse(row["dlb"].ToString());
                }
                if (row["xlb"] != null && row["xlb"].ToString() != "")
                {
                    model.xlb = int.Parse(row["xlb"].ToString());
                }
                if (row["parent_id"] != null && row["parent_id"].ToString() != "")
                {
                    model.parent_id = int.Parse(row["parent_id"].ToString());
                }
                // The index column is read into sort, which mirrors Update and InsertNew writing
                // sort into index.
                if (row["index"] != null && row["index"].ToString() != "")
                {
                    model.sort = int.Parse(row["index"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM zj_CLZC ");
            // strWhere is appended without change after WHERE, so the caller must pass a valid,
            // already-escaped fragment. Whitespace or an empty string returns every row, and null
            // throws at Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return ExecuteQuery(strSql).Tables[0];
        }

        /// <summary>
        /// 拼接辅材明细
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetCLBList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();

            // The first branch tags rows as Type 1. It lists zj_cllib materials, left-joined to
            // their zj_CLZC link for parent @xxx and to the zj_bq_mxdm name through cldlb.
            strSql.Append("select 1 as Type, b.id,b.MGD,b.cllb,b.clmc,b.dw,b.dj,b.gljb,b.cldlb, b.zcf,b.qzf,f.cl_id,f.index,a.parent_id,f.MGDM, f.CLBH,b.clbh,b.mgdid,i.mxmc ");
            strSql.Append(" FROM  ( zj_cllib b left join zj_CLZC f on b.id=f.CL_id and f.parent_id=@xxx )left join zj_bq_mxdm i on b.cldlb=i.mxid left join zj_CLZC c on b.id=c.CL_id ");
            strSql.Append(",tmp_dhsj a");

            #region 手动添加的，放到返回结果集起始
            // This branch adds one constant row tagged Type 3, with cldlb 5, parent_id taken from
            // @xxx and the same column list as the first branch.
            strSql.Append(" union select 3 as Type, 'A0' as  id,'A0' as MGD,'' as cllb,'人工费' as clmc,'工日' as dw,'0.00' as dj,0 as gljb,5 as cldlb");
            strSql.Append(", '0' as zcf,0 as qzf,0 as cl_id,0 as index,@xxx as parent_id,'8888888' as MGDM,'' as CLBH,'' as clbh, '8888888'  as mgdid,'人工费' as mxmc ");
            #endregion

            strSql.Append(" ) x ");
            strSql.Append(" where a.parent_id=@xxx ");
            if (strWhere.Trim() != "")
            {
                //替换对比的字段
                strWhere = strWhere.Replace("clbh","x.clbh");
                strSql.Append(" and " + strWhere);
            }
            strSql.Append(" group by x.clbh ");

            // Ordering by x.Type places the Type 1 rows ahead of the Type 3 row. Within a type,
            // rows are ordered by cldlb and then index.
            strSql.Append(" order by x.Type,x.cldlb,x.index ");

            return ExecuteQuery(strSql).Tables[0];
        }


        /// <summary>
        /// 拼接辅材明细
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetCLBListNew(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" FROM tmp_dhsj a ");
            strSql.Append(" INNER JOIN zj_CLZC f ON f.parent_id=a.parent_id ");
            strSql.Append(" INNER JOIN zj_cllib b ON f.CL_id=b.id ");
            strSql.Append(" INNER JOIN zj_bq_mxdm i ON b.cldlb=i.mxid ");
            strSql.Append(" LEFT JOIN zj_lsdhsj g ON g.CLID=b.id ");

            #region 手动添加的，放到返回结果集起始
            strSql.Append(" union select 3 as Type, 'A0' as  id,'A0' as MGD,'' as cllb,'人工费' as clmc,'工日' as dw,'0.00' as dj,0 as gljb,5 as cldlb");
            strSql.Append(", '0' as zcf,0 as qzf,0 as cl_id,0 as index,@xxx as parent_id,'8888888' as MGDM,'' as CLBH,'' as clbh, '8888888'  as mgdid,'人工费' as mxmc ");
            #endregion

            // The caller's filter is rewritten the same way as in GetCLBList, with clbh qualified
            // as x.clbh.
            if (strWhere.Trim() != "")
            {
                //替换对比的字段
                strWhere = strWhere.Replace("clbh", "x.clbh");
                strSql.Append(" and " + strWhere);
            }

            strSql.Append(" order by x.Type,x.cldlb,x.index ");

            return ExecuteQuery(strSql).Tables[0];
        }


        /// <summary>
        /// 根据材料编号获取材料组成（查询用）
        /// </summary>
        /// <param name="parent_bh"></param>
        /// <returns></returns>
        public DataTable GetCLZCByCLBH(string parent_bh)
        {
            StringBuilder strSql = new StringBuilder();
            // The join is a.parent_id=b.id, so the b columns describe the parent material whose
            // CLBH matches. The result has one row per component link of such parents, and the
            // code is bound as a parameter.
            strSql.Append("select a.cl_id,a.parent_id,b.MGD,b.CLLB,b.CLMC,b.DW,b.DJ,b.GLJB,b.CLDLB ");
            strSql.Append(" FROM zj_CLZC a,zj_cllib b ");
            strSql.Append(" where a.parent_id=b.id and b.CLBH=@CLBH ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@CLBH", DbType.String)};
            parameters[0].Value = parent_bh;
            return ExecuteQuery(strSql, parameters).Tables[0];
        }

        /// <summary>
        /// 根据材料id获取材料组成（查询用）
        /// </summary>
        /// <param name="parent_id"></param>
        /// <returns></returns>
        public DataTable GetCLZCByCLID(int parent_id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select a.cl_id,a.parent_id,b.MGD,b.CLLB,b.CLMC,b.DW,b.DJ,b.GLJB,b.CLDLB ");
            strSql.Append(" FROM zj_CLZC a,zj_cllib b ");
            // This uses the same join as GetCLZCByCLID's code-based counterpart, but it filters on
            // a numeric parent id that is concatenated as digits.
            strSql.Append(" where a.parent_id=b.id and a.parent_id=" + parent_id + "");
            return ExecuteQuery(strSql).Tables[0];
        }

        /// <summary>
        /// 一次性插入多条数据 不带最大ID
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public virtual bool InsertAt(List<BaseModel> list)
        {
            // This matches Insert(List): both build literal statements through GenergalInsertSql
            // and run them through base.Insert.
            List<string> sqlStringList = new List<string>();
            foreach (BaseModel baseModel in list)
            {
                sqlStringList.Add(GenergalInsertSql(baseModel));
            }
            return base.Insert(sqlStringList);
        }

        /// <summary>
        /// 获取2012定额分类数据
        /// </summary>
        /// <param name="parent_id"></param>
        /// <returns></returns>
        public DataTable GetCLZCByCLID2012(int parent_id)
        {
            StringBuilder strSql = new StringBuilder();
            // The tables prefixed with cpool. are read from a SQLite database attached under that
            // schema name, so the connection must have it attached.
            strSql.Append("select a.cl_id,a.parent_id,sb.name as MGD,a.CLBH,a.mgdm ");
            strSql.Append(" ,b.code as CLLB,b.name as CLMC,b.Unit as DW,b.Price as DJ,0 as GLJB,b.Tid as CLDLB ");
            strSql.Append(" FROM zj_CLZC a,cpool.p2012_ent b,cpool.p2012_sb c,cpool.p2012_sb sb ");
            // c is the category whose code equals b.ParentCode, and sb is the parent category of c
            // that supplies the MGD name. A row is kept when c.pId is set and not '1', or when
            // c.pId is '1' and c.Type is '介'.
            strSql.Append(" where a.parent_id=b.id and sb.id=c.pId and ((c.pId is not null and c.pId<>'' and c.pId<>'1') or (c.pId='1' and c.Type='介')) and b.ParentCode=c.code and a.parent_id=@parent_id ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@parent_id", DbType.Int32,4)			};
            parameters[0].Value = parent_id;
            return ExecuteQuery(strSql, parameters).Tables[0];
        }

        /// <summary>
        /// This is a parameterised insert of seven columns, with model.sort written to index. It
        /// returns true when a row was inserted.
        /// </summary>
        public bool InsertNew(Model.CLZC model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into ZJ_CLZC(");
            strSql.Append("cl_id,MGDM,CLBH,dlb,xlb,parent_id,index");
            strSql.Append(") values (");
            strSql.Append("@cl_id,@MGDM,@CLBH,@dlb,@xlb,@parent_id,@index");
            strSql.Append(") ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@cl_id", DbType.Int32,4),
					new SQLiteParameter("@MGDM", DbType.Int32,4),
					new SQLiteParameter("@CLBH", DbType.String,50),
					new SQLiteParameter("@dlb", DbType.Int32,4),
					new SQLiteParameter("@xlb", DbType.Int32,4),
					new SQLiteParameter("@parent_id", DbType.Int32,4),
			new SQLiteParameter("@index", DbType.Int32,4)	};

            parameters[0].Value = model.CL_id;
            parameters[1].Value = model.MGDM;
            parameters[2].Value = model.CLBH;
            parameters[3].Value = model.dlb;
            parameters[4].Value = model.xlb;
            parameters[5].Value = model.parent_id;
            parameters[6].Value = model.sort;
            int rows = base.ExecuteNonQuery(strSql, parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This produces the same seven-column literal statement as CustomCLZC.GenergalInsertSql,
        /// with CLBH quotes doubled.
        /// </summary>
        public string GenergalInsertSqlNew(BaseModel baseModel)
        {
            Model.CLZC model = (Model.CLZC)baseModel;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into zj_CLZC(");
            strSql.Append("CL_id,MGDM,CLBH,dlb,xlb,parent_id,index");
            strSql.Append(") values (");
            strSql.Append(model.CL_id + "," + model.MGDM + ",'" + (model.CLBH ?? "").Replace("'", "''") + "'," + model.dlb + "," + model.xlb + "," + model.parent_id + "," + model.sort + ");");
            return strSql.ToString();
        }
        #endregion Method
    }
    #endregion
}
