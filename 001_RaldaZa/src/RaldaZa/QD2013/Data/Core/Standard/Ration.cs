/*
 * Reads and writes the Ration table of a SQLite project database through the OpenDb connection
 * inherited from BaseSqliteDbDal, and is the IRation implementation that RationBll forwards to.
 * Inserts assign each row an ID equal to the current table maximum plus one, and number Idx within
 * a DEID group. They either bind positional parameters or build literal insert text with
 * GenergalInsertSql, sending batches through ExecuteSqlTran. InsertNew also reads and advances
 * per-table tag counters in ExpandTable and queues matching ExpandField rows. The list queries
 * share one filter scheme: the caller's condition is ANDed with SetWhereCondition, and every
 * reader result is copied cell by cell into an untyped DataTable.
 */
using RaldaZa.QD2013.Data;
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    public class Ration : BaseSqliteDbDal, IRation
    {

        private readonly string matDbFilePath;

        /// <summary>
        /// Leaves DbFilePath and DataPwd unset, so an instance built this way needs them assigned
        /// before any query runs; only the default LB filter is set here.
        /// </summary>
        public Ration()
        {
            // Default filter for the list queries: it keeps rows whose LB is NULL or differs from
            // this literal, so rows with exactly that LB value are left out of GetList,
            // GetListWithoutPT, GetListByLeftJoinCatalog and GetRation.
            SetWhereCondition = "(LB IS NULL OR LB<>'单位')";
        }

        public Ration(string path,string pwd)
        {
            // Path and password go to the inherited DbFilePath and DataPwd, which InsertNew also
            // hands to the RationCatalog and ExpandTable instances it opens on the same database.
            DbFilePath = path;
            DataPwd = pwd;

            SetWhereCondition = "(LB IS NULL OR LB<>'单位')";
        }

        private static string EscapeSql(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil; null stays null, which string.Format then writes as an empty
            // string.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 

        public int GetMaxId()
        {
            // Returns the next free ID as max(ID)+1, e.g. a maximum of 41 gives 42; on an empty
            // table max returns NULL, read back as DBNull, so the first ID is 1.
            const string strSql = "select max(ID) from Ration";
            object obj = OpenDb().ExecuteScalar(strSql);
            if (obj == null || obj is DBNull)
            {
                return 1;
            }
            return int.Parse(obj.ToString()) + 1;
        }

        /// <summary>
        /// 得到最大Idx
        /// </summary>
        /// <returns></returns>
        public int GetMaxIdx()
        {
            // Same max-plus-one rule over every row's Idx, regardless of DEID.
            const string strSql = "select max(Idx) from Ration";
            object obj = OpenDb().ExecuteScalar(strSql);
            if (obj == null || obj is DBNull)
            {
                return 1;
            }
            return int.Parse(obj.ToString()) + 1;
        }

        public int GetMaxIdx(string deid)
        {
            // Scoped to one DEID, so each catalog group has its own Idx sequence; DEID is compared
            // as quoted text, and a DEID with no rows starts at 1.
            string strSql = string.Format("select max(Idx) from Ration where DEID='{0}'", EscapeSql(deid));
            object obj = OpenDb().ExecuteScalar(strSql);
            if (obj == null || obj is DBNull)
            {
                return 1;
            }
            return int.Parse(obj.ToString()) + 1;
        }

        public int GetMaxIdx(string from, string to)
        {

            string strSql = string.Empty;
            // Chooses the BH window from the bounds supplied: both give an inclusive range, from
            // alone means BH strictly greater, to alone means BH strictly less, and neither falls
            // back to the whole table.
            if (!string.IsNullOrEmpty(from) && !string.IsNullOrEmpty(to))
            {
                strSql = string.Format("select max(Idx) from Ration where BH>='{0}' AND BH<='{1}'", EscapeSql(from), EscapeSql(to));
            }
            else if (!string.IsNullOrEmpty(from) && string.IsNullOrEmpty(to))
            {
                strSql = string.Format("select max(Idx) from Ration where BH>'{0}'", EscapeSql(from));
            }
            else if (string.IsNullOrEmpty(from) && !string.IsNullOrEmpty(to))
            {
                strSql = string.Format("select max(Idx) from Ration where  BH<'{0}'", EscapeSql(to));
            }
            else
            {
                strSql = "select max(Idx) from Ration";
            }


            object obj = OpenDb().ExecuteScalar(strSql);
            if (obj == null || obj is DBNull)
            {
                return 1;
            }
            return int.Parse(obj.ToString()) + 1;
        }

        #endregion

        /// <summary>
        /// 单条插入
        /// </summary>
        /// <param name="baseModel"></param>
        /// <returns></returns>
        public virtual int Insert(BaseModel baseModel)
        {
            // CanInsert comes from the base class; a refused model returns 0, which callers can
            // tell apart from -1 for a failed insert and from a positive new ID.
            if (!CanInsert(baseModel))
                return 0;

            // The placeholders are positional, so the AddInParameter calls below must keep exactly
            // this column order.
            const string strSql = "insert into Ration(ID,BH,Mc,Dw,Gcl,Rgf,Clf,Jxf,Qtf,Zcf,Fl,KBRgf,KBClf,KBJxf,KBQtf," +
                                  "KBZcf,Suttle,SuttleType,DeID,Idx,Memo)Values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
            DbDataCommand dbDataCommand = OpenDb().CreateCommand(strSql);
            Model.Ration model = (Model.Ration)baseModel;
            // Any ID already on the model is overwritten with max(ID)+1 read just before the
            // insert, and the caller sees the new value both on the model and as the return value.
            model.ID = GetMaxField("ID");
            dbDataCommand.AddInParameter("ID", DbType.Int32, model.ID);
            dbDataCommand.AddInParameter("BH", DbType.String, model.BH);
            dbDataCommand.AddInParameter("Mc", DbType.String, model.Mc);
            dbDataCommand.AddInParameter("Dw", DbType.String, model.Dw);
            dbDataCommand.AddInParameter("Gcl", DbType.Decimal, model.Gcl);
            dbDataCommand.AddInParameter("Rgf", DbType.Decimal, model.Rgf);
            dbDataCommand.AddInParameter("Clf", DbType.Decimal, model.Clf);
            dbDataCommand.AddInParameter("Jxf", DbType.Decimal, model.Jxf);
            dbDataCommand.AddInParameter("Qtf", DbType.Decimal, model.Qtf);
            dbDataCommand.AddInParameter("Zcf", DbType.Decimal, model.Zcf);
            dbDataCommand.AddInParameter("Fl", DbType.Double, model.Fl);
            dbDataCommand.AddInParameter("KBRgf", DbType.Decimal, model.KbRgf);
            dbDataCommand.AddInParameter("KBClf", DbType.Decimal, model.KbClf);
            dbDataCommand.AddInParameter("KBJxf", DbType.Decimal, model.KbJxf);
            dbDataCommand.AddInParameter("KBQtf", DbType.Decimal, model.KbQtf);
            dbDataCommand.AddInParameter("KBZcf", DbType.Decimal, model.KbZcf);
            dbDataCommand.AddInParameter("Suttle", DbType.Int32, model.Suttle);
            dbDataCommand.AddInParameter("SuttleType", DbType.String, model.SuttleType);
            dbDataCommand.AddInParameter("DeID", DbType.String, model.DeId);
            dbDataCommand.AddInParameter("Idx", DbType.Int32, model.Idx);
            dbDataCommand.AddInParameter("Memo", DbType.String, model.Memo);



            // Success means exactly one row written; any other count returns -1, though model.ID
            // keeps the value assigned above.
            if (dbDataCommand.ExecuteNonQuery() == 1)
            {
                return model.ID;
            }

            return -1;
        }


        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public virtual int Insert(List<BaseModel> list)
        {
            // The ID is read once and then handed out consecutively in list order, and skipped
            // items consume none. With a table maximum of 10 and three insertable items, the rows
            // get 11, 12 and 13 and the method returns 14, one past the last assigned ID, or -1
            // when ExecuteSqlTran reports failure.
            List<string> strSql = new List<string>();

            int id = GetMaxField("ID");

            foreach (var item in list)
            {
                // The cast throws InvalidCastException for any BaseModel that is not Model.Ration,
                // before CanInsert is consulted.
                Model.Ration model = (Model.Ration)item;

                if (!CanInsert(item))
                    continue;

                model.ID = id;
                strSql.Add(GenergalInsertSql(model));
                id++;
            }

            return OpenDb().ExecuteSqlTran(strSql) == false ? -1 : id;
        }

        /// <summary>
        /// Inserts rations into the catalog named by the first item's DeId and gives each inserted
        /// row the next ID and the next Idx in that catalog. It tags every row through ExpandTable.
        /// Idx is counted only from the first item's group, so the items are expected to share that
        /// DeId.
        /// </summary>
        public int InsertNew(List<BaseModel> list)
        {

            List<string> list2 = new List<string>();

            string debh = string.Empty;
            // An empty list leaves debh empty, and int.Parse below then throws FormatException, so
            // at least one item is required; the catalog row must also exist, because its WORKID
            // is read without a null check.
            if (list.Count > 0)
            {
                debh = list[0].DeId;
            }

            var rationCatalogDal = new RationCatalog(DbFilePath, DataPwd);
            var rationCatalog = rationCatalogDal.GetModel(int.Parse(debh));
            string workID = rationCatalog.WORKID;

            // Idx continues after the highest Idx already in the target catalog, e.g. existing
            // values 1 to 5 make the new rows 6, 7 and so on.
            int Idx = GetMaxIdx(debh);
            int id = GetMaxField("ID");
            List<int> list3 = new List<int>();
            // Next free ExpandField ID across the whole call. Queued inserts have not run yet, so
            // the database maximum does not move between items, and Math.Max keeps new IDs above
            // those already queued.
            int expandId = 0;
            foreach (var item in list)
            {
                Model.Ration model = (Model.Ration)item;

                if (!CanInsert(item))
                    continue;

                model.ID = id;
                model.Idx = Idx;
                list2.Add(GenergalInsertSql(model));
                id++;
                Idx++;
                list3.Add(model.ID);
                #region 增加标签
                {
                    // The Ration tag counter is read and advanced at once, outside the queued
                    // batch, so it has already moved when the batch runs; the value read before
                    // the increment is what the new ExpandField stores.
                    RaldaZa.QD2013.ExpandTable expandTable1 = new ExpandTable(DbFilePath, DataPwd);
                    expandTable1.Tag = this.Tag;
                    expandTable1.DatabaseExtension = this.DatabaseExtension;
                    int tagIndex = expandTable1.GetExpandTag("Ration");
                    expandTable1.UpdateExpandTag("Ration", tagIndex + 1);

                    ExpandField expandField = new ExpandField();
                    // The expand row is tied to the ration by the text GcId_ followed by its ID,
                    // e.g. GcId_57, and carries the catalog's WORKID.
                    expandField.TableField = "GcId" + "_" + model.ID;
                    expandField.TableName = "Ration";
                    // Example: the table reports 50 for the first item, so this row gets 50 and
                    // expandId becomes 51; for the second item the table still reports 50 because
                    // nothing has run, and Math.Max picks 51.
                    expandField.ID = Math.Max(expandTable1.GetMaxField("ID"), expandId);
                    expandId = expandField.ID + 1;
                    expandField.ExpandValue = tagIndex.ToString();//存放Tag标签值
                    expandField.WORKID = rationCatalog.WORKID;
                    var strSqlexpadField = expandTable1.GenergalInsertSql(expandField);
                    list2.Add(strSqlexpadField);
                    

                    #region 换算标签
                    // Tag holds a comma-separated list of further table names. Each name gets its
                    // own counter advanced and its own ExpandField row for this ration, drawing
                    // IDs from the same expandId sequence. Only the whole string is trimmed, so
                    // spaces after commas stay part of the names.
                    if ( Tag != "")
                    {
                        var backTo = Tag;
                        var sectionsRow = backTo.Trim().Split(new char[] { ',' });
                        foreach (string item2 in sectionsRow)
                        {

                            var exTable = new ExpandTable(DbFilePath, DataPwd);

                            var curTag = exTable.GetExpandTag(item2);
                            exTable.UpdateExpandTag(item2, curTag + 1);


                            ExpandField item3 = new ExpandField();
                            item3.TableField = ("GcId" + "_" + model.ID);
                            item3.TableName = item2;
                            item3.ID = Math.Max(exTable.GetMaxField("ID"), expandId);
                            expandId = item3.ID + 1;
                            item3.ExpandValue = curTag.ToString();
                            item3.WORKID = rationCatalog.WORKID;
                            var strSqlexpadField3 = exTable.GenergalInsertSql(item3);
                            list2.Add(strSqlexpadField3);

                        }
                    }
                    #endregion                     
                }
                #endregion
                // Queued statements are flushed once more than 200 accumulate. Each flush is a
                // separate ExecuteSqlTran call, so a failure returns -1 with earlier batches
                // already written.
                if (list2.Count > 200)
                {
                    if (OpenDb().ExecuteSqlTran(list2) == false)
                        return -1;
                    list2.Clear();
                }
            }
            // Sends the remaining statements; the return value is one past the last ration ID
            // assigned.
            return OpenDb().ExecuteSqlTran(list2) == false ? -1 : id;
        }

        /// <summary>
        /// Works like InsertNew but keeps each model's own ID and adds no expand tags; only Idx is
        /// renumbered, continuing from the first item's DeId group. The local id counter is never
        /// written to the models, so the return value is the table's next ID plus the number of
        /// queued items, not an ID any row received.
        /// </summary>
        public int InsertNewWithoutNewId(List<BaseModel> list)
        {
            List<string> list2 = new List<string>();

            string debh = string.Empty;
            if (list.Count > 0)
            {
                debh = list[0].DeId;
            }

            int Idx = GetMaxIdx(debh);
            int id = GetMaxField("ID");
            foreach (var item in list)
            {
                Model.Ration model = (Model.Ration)item;

                if (!CanInsert(item))
                    continue;


                // Idx is overwritten while ID is kept, so the models must already carry IDs that
                // are unique in the table.
                model.Idx = Idx;

                list2.Add(GenergalInsertSql(model));
                id++;
                Idx++;

                // Same 200-statement batching threshold as InsertNew.
                if (list2.Count > 200)
                {
                    OpenDb().ExecuteSqlTran(list2);
                    list2.Clear();
                }
            }


            return OpenDb().ExecuteSqlTran(list2) == false ? -1 : id;
        }

        /// <summary>
        /// 更新材料内容
        /// </summary>
        /// <param name="baseModel"></param>
        /// <returns></returns>
        public virtual bool Update(BaseModel baseModel)
        {
            // Rewrites every value column of the row that has the model's ID. DeID and Idx are not
            // in the SET list, so moving a ration to another catalog or reordering it has to go
            // through the single-field Update overload.
            Model.Ration model = (Model.Ration)baseModel;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Ration set ");
            strSql.Append("BH=?,");
            strSql.Append("Mc=?,");
            strSql.Append("Dw=?,");
            strSql.Append("Gcl=?,");
            strSql.Append("Rgf=?,");
            strSql.Append("Clf=?,");
            strSql.Append("Jxf=?,");
            strSql.Append("Qtf=?,");
            strSql.Append("Zcf=?,");
            strSql.Append("Fl=?,");
            strSql.Append("KBRgf=?,");
            strSql.Append("KBClf=?,");
            strSql.Append("KBJxf=?,");
            strSql.Append("KBQtf=?,");
            strSql.Append("KBZcf=?,");
            strSql.Append("Suttle=?,");
            strSql.Append("SuttleType=?,");
            strSql.Append("Memo=? ");
            strSql.Append("where ID=?");

            // Binding is positional, so these calls follow the SET order, with ID last for the
            // WHERE placeholder.
            DbDataCommand dbDataCommand = OpenDb().CreateCommand(strSql.ToString());

            dbDataCommand.AddInParameter("BH", DbType.String, model.BH);
            dbDataCommand.AddInParameter("Mc", DbType.String, model.Mc);
            dbDataCommand.AddInParameter("Dw", DbType.String, model.Dw);
            dbDataCommand.AddInParameter("Gcl", DbType.Decimal, model.Gcl);
            dbDataCommand.AddInParameter("Rgf", DbType.Decimal, model.Rgf);
            dbDataCommand.AddInParameter("Clf", DbType.Decimal, model.Clf);
            dbDataCommand.AddInParameter("Jxf", DbType.Decimal, model.Jxf);
            dbDataCommand.AddInParameter("Qtf", DbType.Decimal, model.Qtf);
            dbDataCommand.AddInParameter("Zcf", DbType.Decimal, model.Zcf);
            dbDataCommand.AddInParameter("Fl", DbType.Double, model.Fl);
            dbDataCommand.AddInParameter("KBRgf", DbType.Decimal, model.KbRgf);
            dbDataCommand.AddInParameter("KBClf", DbType.Decimal, model.KbClf);
            dbDataCommand.AddInParameter("KBJxf", DbType.Decimal, model.KbJxf);
            dbDataCommand.AddInParameter("KBQtf", DbType.Decimal, model.KbQtf);
            dbDataCommand.AddInParameter("KBZcf", DbType.Decimal, model.KbZcf);
            dbDataCommand.AddInParameter("Suttle", DbType.Int32, model.Suttle);
            dbDataCommand.AddInParameter("SuttleType", DbType.String, model.SuttleType);
            dbDataCommand.AddInParameter("Memo", DbType.String, model.Memo);
            dbDataCommand.AddInParameter("ID", DbType.Int32, model.ID);

            // True when at least one row had the ID; a missing ID gives false rather than an
            // error.
            int rows = dbDataCommand.ExecuteNonQuery();
            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Update(string fieldName, string fieldValue, string id)
        {
            // Sets one column for the row with the given ID. fieldName becomes both the column
            // name in the SQL text and the parameter name, and the value and ID are both bound as
            // DbType.String.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Ration set ");
            strSql.Append(fieldName + "=?");

            strSql.Append(" where ID=?");
            OpenDb();
            DbDataCommand dbDataCommand = OpenDb().CreateCommand(strSql.ToString());
            dbDataCommand.AddInParameter(fieldName, DbType.String, fieldValue);
            dbDataCommand.AddInParameter("ID", DbType.String, id);
            int rows = dbDataCommand.ExecuteNonQuery();
            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        public bool UpdateMcByBh(List<Model.Ration> list)
        {
            // Renames every ration with the item's BH inside the item's DEID, and also rows that
            // have no DEID. A null DeId becomes DEID='' in the text. All statements go through one
            // ExecuteSqlTran call, and its result is returned.
            List<string> strSqlList = new List<string>();
            foreach (Model.Ration item in list)
            {
                string str = string.Format("update Ration set Mc='{0}' where BH='{1}' and (DEID='{2}' or DEID is null)", EscapeSql(item.Mc), EscapeSql(item.BH), EscapeSql(item.DeId));
                strSqlList.Add(str);
            }
            return OpenDb().ExecuteSqlTran(strSqlList);
        }

        public bool UpdateDwByBh(List<Model.Ration> list)
        {
            // Same matching rule as UpdateMcByBh, writing Dw instead of Mc.
            List<string> strSqlList = new List<string>();
            foreach (Model.Ration item in list)
            {
                string str = string.Format("update Ration set Dw='{0}' where BH='{1}' and (DEID='{2}' or DEID is null)", EscapeSql(item.Dw), EscapeSql(item.BH), EscapeSql(item.DeId));
                strSqlList.Add(str);
            }
            return OpenDb().ExecuteSqlTran(strSqlList);
        }

        /// <summary>
        /// 根据ID删除材料行
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public virtual bool Delete(int ID)
        {
            // Expand rows are removed only after a ration row was actually deleted; when no row
            // had that ID, DeleteExpandField is not called and false is returned.
            string strSql = "delete from Ration where ID=" + ID;
            int rows = OpenDb().ExecuteNonQuery(strSql);
            if (rows > 0)
            {
                DeleteExpandField(ID);

                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除工程量清单的定额
        /// </summary>
        /// <param name="catalogId"></param>
        /// <returns></returns>
        public bool DeleteByCatalogId(int catalogId)
        {
            // DEID holds the catalog ID as text, so the int is quoted; the result is true when at
            // least one ration was removed.
            string strSql = "delete from Ration where DEID='" + catalogId + "'";
            int rows = OpenDb().ExecuteNonQuery(strSql);
            return rows > 0;
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="IDlist"></param>
        /// <returns></returns>
        public virtual bool DeleteList(string IDlist)
        {
            // IDlist is a comma-separated list placed into the IN clause as given, e.g. 3,7,9.
            string strSql = "delete from Ration where ID in (" + IDlist + ")";
            int rows = OpenDb().ExecuteNonQuery(strSql);
            if (rows > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 按编号删除数据
        /// </summary>
        /// <param name="BH"></param>
        /// <returns></returns>
        public virtual bool DeleteByBh(string BH)
        {
            // Matches BH exactly through a bound parameter; no wildcard is applied, and unlike
            // Delete, expand rows are left alone.
            const string strSql = "delete from Ration where BH=?";

            DbDataCommand dbDataCommand = OpenDb().CreateCommand(strSql);
            dbDataCommand.AddInParameter("BH", DbType.String, BH);
            int rows = dbDataCommand.ExecuteNonQuery();
            if (rows > 0)
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// 获得数据实体
        /// </summary>
        public virtual BaseModel GetModel(int ID)
        {

            // Copies the first matching row into a fresh DataTable so DataRowToModel can read its
            // columns by name; null when no row has the ID.
            var strSql = string.Format(" select * from Ration where ID={0} ", ID);
            var row = OpenDb().RunReader(strSql, (reader) =>
            {
                DataTable table = new DataTable();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    table.Columns.Add(reader.GetName(i), typeof(object));
                }

                if (reader.Read())
                {
                    DataRow rw = table.NewRow();
                    for (int j = 0; j < reader.FieldCount; ++j)
                    {
                        rw[j] = reader.GetValue(j);
                    }
                    table.Rows.Add(rw);
                    return rw;
                }

                return null;
            });

            if (row != null)
            {
                return DataRowToModel(row);
            }

            return null;
        }

        public virtual BaseModel DataRowToModel(DataRow row)
        {
            // Null cells arrive as DBNull, whose ToString is empty, so each numeric field is
            // parsed only when text is present and otherwise keeps the model default; text columns
            // become empty strings instead. A null row gives an empty model, not null.
            Model.Ration model = new Model.Ration();
            if (row != null)
            {

                if (row["ID"] != null && row["ID"].ToString() != "")
                {
                    model.ID = int.Parse(row["ID"].ToString());
                }
                model.BH = row["BH"].ToString();
                model.Mc = row["Mc"].ToString();
                model.Dw = row["Dw"].ToString();
                if (row["Gcl"].ToString() != "")
                {
                    model.Gcl = decimal.Parse(row["Gcl"].ToString());
                }
                if (row["Rgf"].ToString() != "")
                {
                    model.Rgf = decimal.Parse(row["Rgf"].ToString());
                }
                if (row["Clf"].ToString() != "")
                {
                    model.Clf = decimal.Parse(row["Clf"].ToString());
                }
                if (row["Jxf"].ToString() != "")
                {
                    model.Jxf = decimal.Parse(row["Jxf"].ToString());
                }
                if (row["Qtf"].ToString() != "")
                {
                    model.Qtf = decimal.Parse(row["Qtf"].ToString());
                }
                if (row["Zcf"].ToString() != "")
                {
                    model.Zcf = decimal.Parse(row["Zcf"].ToString());
                }
                if (row["Fl"].ToString() != "")
                {
                    model.Fl = double.Parse(row["Fl"].ToString());
                }
                if (row["KBRgf"].ToString() != "")
                {
                    model.KbRgf = decimal.Parse(row["KBRgf"].ToString());
                }
                if (row["KBClf"].ToString() != "")
                {
                    model.KbClf = decimal.Parse(row["KBClf"].ToString());
                }
                if (row["KBJxf"].ToString() != "")
                {
                    model.KbJxf = decimal.Parse(row["KBJxf"].ToString());
                }
                if (row["KBQtf"].ToString() != "")
                {
                    model.KbQtf = decimal.Parse(row["KBQtf"].ToString());
                }
                if (row["KBZcf"].ToString() != "")
                {
                    model.KbZcf = decimal.Parse(row["KBZcf"].ToString());
                }
                if (row["Suttle"].ToString() != "")
                {
                    model.Suttle = int.Parse(row["Suttle"].ToString());
                }
                model.SuttleType = row["SuttleType"].ToString();
                // DeId keeps the model default when the column is null or empty.
                if (row["DeID"].ToString() != null && row["DeID"].ToString() != "")
                {
                    model.DeId = row["DeID"].ToString();
                }
                if (row["Idx"] != null && row["Idx"].ToString() != "")
                {
                    model.Idx = int.Parse(row["Idx"].ToString());
                }
                model.Memo = row["Memo"].ToString();
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataSet GetList(string strWhere)
        {
            // A condition that lacks the text Ration. and starts with neither LB nor ID gets
            // Ration. prepended, e.g. BH='A' becomes Ration.BH='A'.
            if (!string.IsNullOrEmpty(strWhere)
                && !strWhere.Contains("Ration.")
                && !strWhere.StartsWith("LB")
                && !strWhere.StartsWith("ID"))
            {
                strWhere = "Ration." + strWhere;
            }
            string sqlWhere = string.Empty;
            // With the default SetWhereCondition and condition BH='A', the clause is WHERE
            // followed by the parenthesised LB filter, AND, then Ration.BH='A'; an empty condition
            // leaves only the LB filter.
            if (!string.IsNullOrEmpty(strWhere))
            {
                if (string.IsNullOrEmpty(SetWhereCondition))
                {
                    sqlWhere = string.Format("WHERE {0}", strWhere);
                }
                else
                {
                    sqlWhere = string.Format("WHERE ({0}) AND {1} ", SetWhereCondition, strWhere);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(SetWhereCondition))
                    sqlWhere = string.Format("WHERE ({0}) ", SetWhereCondition);
            }

            // Rows come back ordered by DeID and then Idx, so each catalog's rations are
            // contiguous and in their stored order.
            string strSql = string.Format(@"SELECT Ration.ID,Ration.BH,Ration.Mc,Ration.Dw,case when no(DEID) then null else Gcl end as Gcl,Rgf,Clf,Jxf,Qtf,Zcf,Fl,KBRgf,KBClf,KBJxf,KBQtf,KBZcf,Suttle,SuttleType,DeID,Idx,Memo  FROM Ration {0} ORDER BY DeID,Idx", sqlWhere);

            DataSet dataSet = OpenDb().RunReader(strSql, (reader) =>
            {

                DataSet ds = new DataSet();
                DataTable table = new DataTable();
                int iCols = reader.FieldCount;

                for (int i = 0; i < iCols; i++)
                {
                    table.Columns.Add(reader.GetName(i), typeof(object));
                }

                long row = 0;

                // Rows.Add(row) creates a row whose first cell briefly holds the counter; every
                // cell is then overwritten from the reader, and the counter doubles as the index
                // of the row just added.
                while (reader.Read())
                {
                    table.Rows.Add(row);

                    DataRow rw = table.Rows[(int)row];
                    ++row;

                    for (int j = 0; j < reader.FieldCount; ++j)
                    {
                        rw[j] = reader.GetValue(j);
                    }
                }

                ds.Tables.Add(table);
                return ds;
            });

            return dataSet;
        }

        /// <summary>
        /// 不包含批量替换的数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual DataSet GetListWithoutPT(string strWhere)
        {
            // Same as GetList but also drops rows whose BH equals the literal. That exclusion is
            // added only when a condition or SetWhereCondition exists, so with both empty every
            // row is returned.
            if (!string.IsNullOrEmpty(strWhere)
                && !strWhere.Contains("Ration.")
                && !strWhere.StartsWith("LB")
                && !strWhere.StartsWith("ID"))
            {
                strWhere = "Ration." + strWhere;
            }
            string sqlWhere = string.Empty;
            if (!string.IsNullOrEmpty(strWhere))
            {
                if (string.IsNullOrEmpty(SetWhereCondition))
                {
                    sqlWhere = string.Format("WHERE {0} and BH<>'批量替换'", strWhere);
                }
                else
                {
                    sqlWhere = string.Format("WHERE ({0}) AND {1} and BH<>'批量替换' ", SetWhereCondition, strWhere);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(SetWhereCondition))
                    sqlWhere = string.Format("WHERE ({0}) and BH<>'批量替换' ", SetWhereCondition);
            }

            string strSql = string.Format(@"SELECT Ration.ID,Ration.BH,Ration.Mc,Ration.Dw,case when no(DEID) then null else Gcl end as Gcl,Rgf,Clf,Jxf,Qtf,Zcf,Fl,KBRgf,KBClf,KBJxf,KBQtf,KBZcf,Suttle,SuttleType,DeID,Idx,Memo  FROM Ration {0} ORDER BY DeID,Idx", sqlWhere);

            DataSet dataSet = OpenDb().RunReader(strSql, (reader) =>
            {

                DataSet ds = new DataSet();
                DataTable table = new DataTable();
                int iCols = reader.FieldCount;

                for (int i = 0; i < iCols; i++)
                {
                    table.Columns.Add(reader.GetName(i), typeof(object));
                }

                long row = 0;

                while (reader.Read())
                {
                    table.Rows.Add(row);

                    DataRow rw = table.Rows[(int)row];
                    ++row;

                    for (int j = 0; j < reader.FieldCount; ++j)
                    {
                        rw[j] = reader.GetValue(j);
                    }
                }

                ds.Tables.Add(table);
                return ds;
            });

            return dataSet;
        }

        /// <summary>
        /// Same filter handling as GetList, but left-joins RationCatalog on DEID = id to add the
        /// catalog's Name and PRERATION; rations without a matching catalog still appear, with
        /// those columns null.
        /// </summary>
        public virtual DataSet GetListByLeftJoinCatalog(string strWhere)
        {
            if (!string.IsNullOrEmpty(strWhere)
                && !strWhere.Contains("Ration.")
                && !strWhere.StartsWith("LB")
                && !strWhere.StartsWith("ID"))
            {
                strWhere = "Ration." + strWhere;
            }
            string sqlWhere = string.Empty;
            if (!string.IsNullOrEmpty(strWhere))
            {
                if (string.IsNullOrEmpty(SetWhereCondition))
                {
                    sqlWhere = string.Format("WHERE {0}", strWhere);
                }
                else
                {
                    sqlWhere = string.Format("WHERE ({0}) AND {1} ", SetWhereCondition, strWhere);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(SetWhereCondition))
                    sqlWhere = string.Format("WHERE ({0}) ", SetWhereCondition);
            }

            string strSql = string.Format(@"SELECT Ration.ID,Ration.BH,Ration.Mc,Ration.Dw,case when no(Ration.DEID) then null else Gcl end as Gcl,Rgf,Clf,Jxf,Qtf,Zcf,Fl,KBRgf,KBClf,KBJxf,KBQtf,KBZcf,Suttle,SuttleType,Ration.DeID,Idx,RationCatalog.Name,RationCatalog.PRERATION,Memo  FROM Ration left join RationCatalog on Ration.DEID = RationCatalog.id {0} ORDER BY Ration.DeID,Idx", sqlWhere);

            DataSet dataSet = OpenDb().RunReader(strSql, (reader) =>
            {

                DataSet ds = new DataSet();
                DataTable table = new DataTable();
                int iCols = reader.FieldCount;

                for (int i = 0; i < iCols; i++)
                {
                    table.Columns.Add(reader.GetName(i), typeof(object));
                }

                long row = 0;

                while (reader.Read())
                {
                    table.Rows.Add(row);

                    DataRow rw = table.Rows[(int)row];
                    ++row;

                    for (int j = 0; j < reader.FieldCount; ++j)
                    {
                        rw[j] = reader.GetValue(j);
                    }
                }

                ds.Tables.Add(table);
                return ds;
            });

            return dataSet;
        }

        /// <summary>
        /// 根据编号查询扩充模板关系表
        /// </summary>
        /// <param name="bh"></param>
        /// <returns></returns>
        public virtual DataTable GetRationZcByBh(string bh)
        {
            // Groups rations by ZCCatalog.ZCMingCheng and BH for catalogs whose WORKID equals the
            // one in Config, summing each fee times Gcl divided by Suttle, where a null or zero
            // Suttle counts as 1. Example: Rgf 10 and Gcl 3 give 30 when Suttle is 0 and 15 when
            // Suttle is 2. BH matches exactly, or as bh followed by at least one more character,
            // since the underscore is a one-character wildcard.
            const decimal num = 1000000;
            string strSql = string.Format("Select ZCMingCheng,Ration.BH,SUM(Ration.Rgf * Ration.Gcl /(case when Ration.Suttle is null OR Ration.Suttle = 0 Then 1 else Ration.Suttle End))*{1} / {1} as Rgf,SUM(Ration.Clf * Ration.Gcl /(case when Ration.Suttle is null OR Ration.Suttle = 0 Then 1 else Ration.Suttle End))*{1} /{1} As Clf,sum(Ration.Jxf * Ration.Gcl /(case when Ration.Suttle is null OR Ration.Suttle = 0 Then 1 else Ration.Suttle End))*{1} /{1} As Jxf,Sum(Ration.Qtf * Ration.Gcl /(case when Ration.Suttle is null OR Ration.Suttle = 0 Then 1 else Ration.Suttle End))*{1} /{1} As Qtf From ZCCatalog  Left Join Ration ON ZCCatalog.CatalogID = Ration.DEID Where ZCCatalog.WORKID = (Select WORKID FROM Config) AND (Ration.BH Like '{0}_%' Or Ration.BH='{0}') AND Ration.DEID = ZCCatalog.CatalogID Group By ZCCatalog.ZCMingCheng , Ration.BH", EscapeSql(bh), num);

            DataTable tbl = OpenDb().RunReader(strSql, (reader) =>
            {
                using (DataTable table = new DataTable())
                {
                    int iCols = reader.FieldCount;

                    for (int i = 0; i < iCols; i++)
                    {
                        table.Columns.Add(reader.GetName(i), typeof(object));
                    }

                    long row = 0;

                    while (reader.Read())
                    {
                        table.Rows.Add(row);

                        DataRow rw = table.Rows[(int)row];
                        ++row;

                        for (int j = 0; j < reader.FieldCount; ++j)
                        {
                            rw[j] = reader.GetValue(j);
                        }
                    }

                    return table;
                }
            });

            return tbl;
        }

        /// <summary>
        /// 工作汇总前计量少的hui
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetAbnormalList(string strWhere)
        {
            // Uses the condition exactly as given, with no Ration. prefix and no
            // SetWhereCondition, so rows with any LB are included; Memo is not selected.
            string sqlWhere = string.Empty;
            if (!string.IsNullOrEmpty(strWhere))
            {
                sqlWhere = string.Format("WHERE {0}", strWhere);
            }

            string strSql = string.Format("SELECT Ration.ID,Ration.BH,Ration.Mc,Ration.Dw,Gcl,Rgf,Clf,Jxf,Qtf,Zcf,Fl,KBRgf,KBClf,KBJxf,KBQtf,KBZcf,Suttle,SuttleType,DeID,Idx  FROM Ration {0} ORDER BY DeID,Idx", sqlWhere);

            DataTable tbl = OpenDb().RunReader(strSql, (reader) =>
            {
                using (DataTable table = new DataTable())
                {
                    int iCols = reader.FieldCount;

                    for (int i = 0; i < iCols; i++)
                    {
                        table.Columns.Add(reader.GetName(i), typeof(object));
                    }

                    long row = 0;

                    while (reader.Read())
                    {
                        table.Rows.Add(row);

                        DataRow rw = table.Rows[(int)row];
                        ++row;

                        for (int j = 0; j < reader.FieldCount; ++j)
                        {
                            rw[j] = reader.GetValue(j);
                        }
                    }

                    return table;
                }
            });

            return tbl;
        }

        public decimal GetRGF(string deid)
        {
            object result = 0M;
            // Sums Gcl*Rgf over one catalog's rations, e.g. rows (2, 5) and (1, 3) give 13. A NULL
            // in either factor drops that row from the sum, and no rows at all give 0.
            string strSql = string.Format("select sum(Gcl*Rgf) from Ration where deid='{0}'", EscapeSql(deid));


            result = OpenDb().ExecuteScalar(strSql);

            if (result == null || result is DBNull)
            {
                result = 0M;
            }
            return Convert.ToDecimal(result);
        }

        public decimal GetJXF(string deid)
        {
            object result = 0M;
            // Same as GetRGF with Jxf as the fee column.
            string strSql = string.Format("select sum(Gcl*Jxf) from Ration where deid='{0}'", EscapeSql(deid));
            result = OpenDb().ExecuteScalar(strSql);

            if (result == null || result is DBNull)
            {
                result = 0M;
            }
            return Convert.ToDecimal(result);
        }

        /// <summary>
        /// Queues the deletion first and then the inserts, all in one ExecuteSqlTran call. New IDs
        /// are read before the delete runs, so they start above the current maximum even when the
        /// highest rows are the ones being removed. A null models list returns false before
        /// anything runs, and an empty deleteIdList means inserts only.
        /// </summary>
        public virtual bool Replace(List<BaseModel> models, string deleteIdList)
        {
            if (models == null)
            {
                return false;
            }



            List<string> list = new List<string>();

            if(!string.IsNullOrEmpty(deleteIdList))
            list.Add("delete from Ration where ID in (" + deleteIdList + ")");

            int id = GetMaxField("ID");

            foreach (var item in models)
            {
                Model.Ration model = (Model.Ration)item;

                if (!CanInsert(item))
                    continue;

                model.ID = id;
                list.Add(GenergalInsertSql(model));
                id++;
            }

            return OpenDb().ExecuteSqlTran(list) == false ? false : true;
        }

        public decimal GetCLF(string deid)
        {

            object result = 0M;
            // Same as GetRGF with Clf as the fee column.
            string strSql = string.Format("select sum(Gcl*Clf) from Ration where deid='{0}'", EscapeSql(deid));

            result = OpenDb().ExecuteScalar(strSql);

            if (result == null || result is DBNull)
            {
                result = 0M;
            }
            return Convert.ToDecimal(result);
        }

        /// <summary>
        /// 得到某字段的最大值加一
        /// </summary>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        public int GetMaxField(string FieldName)
        {
            // Returns max(FieldName)+1 over the whole table, or 1 when it is empty; FieldName goes
            // into the SQL as a column name, and the result must parse as an int.
            string strSql = string.Format("select max({0}) from Ration", FieldName);
            object obj = OpenDb().ExecuteScalar(strSql);
            if (obj == null || obj is DBNull)
            {
                return 1;
            }
            return int.Parse(obj.ToString()) + 1;
        }

        /// <summary>
        /// 自定义sql生成
        /// </summary>
        /// <param name="baseModel"></param>
        /// <returns></returns>
        public virtual string GenergalInsertSql(BaseModel baseModel)
        {
            // Builds a literal insert statement for batch use. Text fields are quoted with their
            // quotes doubled, and empty or null text becomes NULL, so an empty Mc is stored as
            // NULL and reads back as an empty string. Null numeric fields become NULL, and the
            // rest are written with ToString. ID is written as it stands, so callers must assign
            // it first.
            Model.Ration model = (Model.Ration)baseModel;

            string bh = string.IsNullOrEmpty(model.BH) ? "NULL" : ("'" + EscapeSql(model.BH) + "'");
            string mc = string.IsNullOrEmpty(model.Mc) ? "NULL" : ("'" + EscapeSql(model.Mc) + "'");
            string dw = string.IsNullOrEmpty(model.Dw) ? "NULL" : ("'" + EscapeSql(model.Dw) + "'");
            string gcl = model.Gcl == null ? "NULL" : (model.Gcl.ToString());
            string rgf = model.Rgf == null ? "NULL" : (model.Rgf.ToString());
            string clf = model.Clf == null ? "NULL" : (model.Clf.ToString());
            string jxf = model.Jxf == null ? "NULL" : (model.Jxf.ToString());
            string qtf = model.Qtf == null ? "NULL" : (model.Qtf.ToString());
            string zcf = model.Zcf == null ? "NULL" : (model.Zcf.ToString());
            string fl = model.Fl == null ? "NULL" : (model.Fl.ToString());
            string KBRgf = model.KbRgf == null ? "NULL" : (model.KbRgf.ToString());
            string KBClf = model.KbClf == null ? "NULL" : (model.KbClf.ToString());
            string KBJxf = model.KbJxf == null ? "NULL" : (model.KbJxf.ToString());
            string KBQtf = model.KbQtf == null ? "NULL" : (model.KbQtf.ToString());
            string KBZcf = model.KbZcf == null ? "NULL" : (model.KbZcf.ToString());
            string Suttle = model.Suttle == null ? "NULL" : (model.Suttle.ToString());
            string SuttleType = string.IsNullOrEmpty(model.SuttleType) ? "NULL" : ("'" + EscapeSql(model.SuttleType) + "'");
            string DEID = string.IsNullOrEmpty(model.DeId) ? "NULL" : ("'" + EscapeSql(model.DeId) + "'");
            string idx = model.Idx == null ? "NULL" : (model.Idx.ToString());
            string memo = string.IsNullOrEmpty(model.Memo) ? "NULL" : ("'" + EscapeSql(model.Memo) + "'");


            // The value order must match this column list; the line breaks and indentation inside
            // the text are only whitespace to SQLite.
            string Sql = @"insert into Ration(ID,BH,Mc,Dw,Gcl,Rgf,Clf,Jxf,Qtf,Zcf,Fl,
                         KBRgf,KBClf,KBJxf,KBQtf,KBZcf,Suttle,SuttleType,DeID,Idx,Memo) 
                         Values(" + model.ID + "," + bh + "," + mc + "," + dw + "," + gcl + "," + rgf + "," +
                           clf + "," + jxf + "," + qtf + "," + zcf + "," + fl + "," + KBRgf + "," + KBClf + "," + KBJxf + "," + KBQtf + "," +
                           KBZcf + "," + Suttle + "," + SuttleType + "," + DEID + "," + idx + "," + memo + ")";

            return Sql;
        }

        /// <summary>
        /// 获得某个定额的数据列表
        /// </summary>
        public virtual DataSet GetRation(int rationId)
        {
            // Lists one catalog's rations in Idx order, matching DEID as quoted text and ANDing
            // SetWhereCondition; the condition is built here, so no Ration. prefix rule applies.
            string sqlWhere = string.Format("DEID='{0}'", rationId);
            if (!string.IsNullOrEmpty(SetWhereCondition))
            {
                sqlWhere += string.Format(" AND ({0})", SetWhereCondition);
            }

            string strSql = string.Format(@"SELECT ID,BH,Mc,Dw,Gcl,Rgf,Clf,Jxf,Qtf,Zcf,Fl,KBRgf,KBClf,KBJxf,KBQtf,KBZcf,Suttle,SuttleType,DeID,Idx,Memo FROM Ration WHERE {0} ORDER BY Idx", sqlWhere);

            DataSet dataSet = OpenDb().RunReader(strSql, (reader) =>
            {

                DataSet ds = new DataSet();
                DataTable table = new DataTable();
                int iCols = reader.FieldCount;

                for (int i = 0; i < iCols; i++)
                {
                    table.Columns.Add(reader.GetName(i), typeof(object));
                }

                long row = 0;

                while (reader.Read())
                {
                    table.Rows.Add(row);

                    DataRow rw = table.Rows[(int)row];
                    ++row;

                    for (int j = 0; j < reader.FieldCount; ++j)
                    {
                        rw[j] = reader.GetValue(j);
                    }
                }

                ds.Tables.Add(table);
                return ds;
            });

            return dataSet;
        }

        public List<string> GetWorkId()
        {
            List<string> list = new List<string>();
            // Top-level catalog rows are the ones with LEVELID null or 1.
            string strSql = @"SELECT WORKID ,Name from RationCatalog WHERE LEVELID IS NULL OR LEVELID = 1";
            DataTable tbl = OpenDb().RunReader(strSql, (reader) =>
             {
                 using (DataTable dtbl = new DataTable())
                 {
                     int iCols = reader.FieldCount;

                     for (int i = 0; i < iCols; i++)
                     {
                         dtbl.Columns.Add(reader.GetName(i), typeof(object));
                     }

                     long row = 0;

                     while (reader.Read())
                     {
                         dtbl.Rows.Add(row);

                         DataRow rw = dtbl.Rows[(int)row];
                         ++row;

                         for (int j = 0; j < reader.FieldCount; ++j)
                         {
                             rw[j] = reader.GetValue(j);
                         }
                     }


                     return dtbl;
                 }
             });
            // The result is a flat list of pairs, WORKID then Name for each row, e.g. [w1, n1, w2,
            // n2], so callers read it two entries at a time.
            foreach (DataRow dr in tbl.Rows)
            {
                list.Add(dr["WORKID"].ToString());
                list.Add(dr["Name"].ToString());
            }
            return list;
        }

    }
}
