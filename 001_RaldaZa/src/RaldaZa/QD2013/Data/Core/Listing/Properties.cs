/*
 * Reads and writes property rows through the base class BaseSqliteDbDal. Single-model insert,
 * update and get go through its db member, while ID maxima, list inserts, find-or-create, field
 * updates, deletes and queries go through base helpers. DataRowToModel turns a query row into a
 * Model.Properties, falling back to 0 or an empty string. GenergalInsertSql renders one model as
 * INSERT text without executing it.
 */
using System;
using System.Data;
using System.Collections.Generic;

using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    public partial class Properties : BaseSqliteDbDal, IProperties
    {
        public Properties(string path, string pwd) : base(path, pwd) { }
        #region 基础方法
        public int GetMaxId()
        {
            return base.GetMaxId("ID");
        }
        public int Insert(Model.Properties model)
        {
            return this.db.Insert(model);
        }
        public bool Insert(List<Model.Properties> list)
        {
            return base.InsertModelList(list);
        }
        public bool FindOrCreate(List<Model.Properties> list)
        {
            // GCLMC is the column name handed to the base FindOrCreate for this table.
            return base.FindOrCreate(list, "GCLMC");

        }

        /// <summary>
        /// Inserts through db.InsertList, whereas Insert(list) above goes through the base
        /// InsertModelList, so the two list inserts take separate paths.
        /// </summary>
        public bool InsertPlus(List<Model.Properties> list)
        {
            return this.db.InsertList(list);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.Properties model)
        {
            return this.db.Update(model);
        }

        public bool Update(string fieldName, string fieldValue, string id)
        {
            return base.Update(fieldName, fieldValue, id);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <returns></returns>
        public bool Delete(int ID)
        {
            return base.Delete(ID);
        }

        /// <summary>
        /// Deletes the encumbrance.删除清单项目特征
        /// </summary>
        /// <returns></returns>
        public bool DeleteEncumbrance()
        {
            return base.DeleteAll();
        }
        public bool DeleteList(string IDlist)
        {
            return base.DeleteList(IDlist);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.Properties GetModel(int ID)
        {
            return this.db.Get<Model.Properties>(ID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.Properties DataRowToModel(DataRow row)
        {
            int I = 0;
            Model.Properties model = new Model.Properties();
            // A null row returns the new model without setting any field.
            if (row != null)
            {
                // Every column read below must exist in the row's table, or the indexer throws. A
                // database NULL is DBNull rather than null: it passes the check and converts to
                // "", which gives 0 for numbers and "" for text. For example PX "5" gives 5, and
                // PX NULL gives 0.
                if (row["ID"] != null && int.TryParse(row["ID"].ToString(), out I))
                {
                    model.ID = int.Parse(row["ID"].ToString());
                }
                else
                {
                    model.ID = 0;
                }
                if (row["ListingID"] != null)
                {
                    model.ListingID = row["ListingID"].ToString();
                }
                else
                {
                    model.ListingID = "";
                }
                if (row["Idx"] != null && int.TryParse(row["Idx"].ToString(), out I))
                {
                    model.Idx = int.Parse(row["Idx"].ToString());
                }
                else
                {
                    model.Idx = 0;
                }
                if (row["XH"] != null)
                {
                    model.XH = row["XH"].ToString();
                }
                else
                {
                    model.XH = "";
                }
                if (row["PX"] != null && int.TryParse(row["PX"].ToString(), out I))
                {
                    model.PX = int.Parse(row["PX"].ToString());
                }
                else
                {
                    model.PX = 0;
                }
                if (row["GCLMC"] != null)
                {
                    model.GCLMC = row["GCLMC"].ToString();
                }
                else
                {
                    model.GCLMC = "";
                }
                if (row["TZNR"] != null)
                {
                    model.TZNR = row["TZNR"].ToString();
                }
                else
                {
                    model.TZNR = "";
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return base.GetDataSet(strWhere);
        }

        /// <summary>
        /// 获得字段最大值
        /// </summary>
        public int GetMaxField(string FieldName)
        {
            return base.GetMaxField(FieldName);
        }
        #endregion

        #region  扩展方法
        /// <summary>
        /// 生成简单Insert语句
        /// </summary>
        /// <returns></returns>
        public string GenergalInsertSql(Model.Properties model)
        {
            // Text values are single-quoted with their quotes doubled, while Idx and PX are
            // written bare as numbers. For example GCLMC "A'B" becomes 'A''B'. A null TZNR becomes
            // '' because String.Format writes a null argument as empty.
            string strSql = String.Format("INSERT INTO [属性表] ([ListingID], [Idx], [XH], [PX], [GCLMC], [TZNR]) VALUES('{0}', {1}, '{2}', {3}, '{4}', '{5}')", EscapeSqlValue(model.ListingID), model.Idx, EscapeSqlValue(model.XH), model.PX, EscapeSqlValue(model.GCLMC), EscapeSqlValue(model.TZNR));
            return strSql;
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote, so O'K becomes O''K, and returns null unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
    }
}
