/*
 * Reads and writes listing rows in a SQLite table through DbHelperSQL and keeps each listing's
 * content rows in step through _CustomListContentDal, with _ContentsDal also cleared on deletes.
 * The batch inserts, Update, Delete(int) and DeleteList each open a TransactionManager on
 * DbHelperSQL.connectionString and begin it. They run their statements in a try and commit only
 * when nothing throws. The catch rolls back, finally always closes the connection, and the bool
 * returned says which path ran. Reads select the twelve table columns, map a row to
 * Model.CustomListing and then load its content list by the listing's ID.
 */
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// Overrides the base listing data layer; tableName and _ContentsDal used below come from that
    /// base, and every model this class builds is a Model.CustomListing.
    /// </summary>
    public class CustomListing : Core.Listing.Listing
    {
        /// <summary>
        /// Data layer for content rows keyed by listing ID; InsertPlus, Update and both
        /// transactional deletes write through it, and GetModel and DataRowToModel fill
        /// CustomListingContentList from it.
        /// </summary>
        private CustomListingContent _CustomListContentDal;

        public override int Insert(Model.Listing model)
        {
            return -1;
        }

        /// <summary>
        /// Calls the single-item Insert for every entry and ignores each return value, so the batch
        /// reports false only when an item throws or the list is empty.
        /// </summary>
        public override bool Insert(List<Model.Listing> list)
        {
            bool result = false;
            // An empty list returns false without opening a connection; a null list throws here,
            // before any transaction exists.
            if (list.Count > 0)
            {
                using (TransactionManager tran = new TransactionManager(DbHelperSQL.connectionString))
                {
                    // Commit and rollback are each issued at most once per call: commit after the
                    // last item, rollback on the first exception, after which no further item is
                    // attempted.
                    tran.BeginTransaction();
                    try
                    {
                        foreach (var item in list)
                        {
                            this.Insert(item);
                        }

                        tran.CommitTransaction();
                        result = true;
                    }
                    catch
                    {
                        //异常
                        tran.RollbackTransaction();
                        result = false;
                    }
                    finally
                    {
                        // Runs on both the success and the failure path, before the using block
                        // disposes the manager.
                        tran.CloseConnection();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Like Insert(List), but also writes each item's content rows right after its listing,
        /// using the int the listing insert returns.
        /// </summary>
        public override bool InsertPlus(List<Model.Listing> list)
        {
            bool result = false;
            if (list.Count > 0)
            {
                using (TransactionManager tran = new TransactionManager(DbHelperSQL.connectionString))
                {
                    tran.BeginTransaction();
                    try
                    {
                        foreach (var item in list)
                        {
                            // The as cast yields null for an item that is a plain Model.Listing,
                            // so the next line throws, the catch rolls back and the whole call
                            // returns false.
                            Model.CustomListing tempModel = item as Model.CustomListing;
                            // The getter never returns null, so a listing without contents passes
                            // an empty list on.
                            CustomListingContentList tempContents = tempModel.CustomListingContentList;
                            Model.Listing model = tempModel;
                            // The result is passed as the owning listing's ID for the content
                            // rows, so each listing is inserted before its contents; e.g. if it
                            // returns 42, that item's content rows are inserted under 42.
                            int insetResult = this.InsertPlus(model);
                            _CustomListContentDal.Insert(tempContents, insetResult);
                        }

                        tran.CommitTransaction();
                        result = true;
                    }
                    catch
                    {
                        //异常
                        tran.RollbackTransaction();
                        result = false;
                    }
                    finally
                    {
                        tran.CloseConnection();
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Same transaction pattern as Insert(List), calling the single-item InsertAt for each
        /// entry and ignoring its result; content rows are not written here.
        /// </summary>
        public override bool InsertAt(List<Model.Listing> list)
        {
            bool result = false;
            if (list.Count > 0)
            {
                using (TransactionManager tran = new TransactionManager(DbHelperSQL.connectionString))
                {
                    tran.BeginTransaction();
                    try
                    {
                        foreach (var item in list)
                        {
                            this.InsertAt(item);
                        }

                        tran.CommitTransaction();
                        result = true;
                    }
                    catch
                    {
                        //异常
                        tran.RollbackTransaction();
                        result = false;
                    }
                    finally
                    {
                        tran.CloseConnection();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 描述：更新数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override bool Update(Model.Listing model)
        {
            // Steps run in a fixed order inside one transaction: update the listing row by ID,
            // delete all its content rows, then insert the model's current content list, so after
            // success the stored contents equal that list.
            bool result = false;
            using (TransactionManager tran = new TransactionManager(DbHelperSQL.connectionString))
            {
                tran.BeginTransaction();
                try
                {
                    // Sets every column except ID and matches on ID; this statement names the
                    // Listing table directly, while the other statements in this class use
                    // tableName.
                    string sql = @"UPDATE Listing
                                SET idx=@idx,
                                 BH=@BH,
                                 MC=@MC,
                                 DW=@DW,
                                 JSGZ=@JSGZ,
                                 PYM=@PYM,
                                 CatalogID=@CatalogID,
                                 ZYID=@ZYID,
                                 Dq=@Dq,
                                 Notes=@Notes,
                                 BZ=@BZ
                             WHERE ID=@ID";
                    SQLiteParameter[] parameters = {
                                                      new SQLiteParameter("@idx", model.Idx),
                                                      new SQLiteParameter("@BH", model.BH),
                                                      new SQLiteParameter("@MC",model.MC),
                                                      new SQLiteParameter("@DW", model.DW),
                                                      new SQLiteParameter("@JSGZ",model.JSGZ),
                                                      new SQLiteParameter("@PYM", model.PYM),
                                                      new SQLiteParameter("@CatalogID", model.CatalogID),
                                                      new SQLiteParameter("@ZYID", model.ZYID),
                                                      new SQLiteParameter("@Dq",model.DQ),
                                                      new SQLiteParameter("@Notes", model.Notes),
                                                      new SQLiteParameter("@BZ", model.BZ),
                                                      new SQLiteParameter("@ID", model.ID)
                                                  };

                    DbHelperSQL.ExecuteSql(sql, parameters);

                    // Delete-then-insert replaces rather than merges, so an empty content list
                    // leaves the listing with no content rows.
                    _CustomListContentDal.DeleteByQdId(model.ID);
                    // A plain Model.Listing gives null here and the next line throws, so the catch
                    // rolls back and Update returns false.
                    Model.CustomListing tempModel = model as Model.CustomListing;
                    CustomListingContentList contentList = tempModel.CustomListingContentList;
                    // Uses the one-argument content Insert, whereas InsertPlus passes the listing
                    // ID separately.
                    _CustomListContentDal.Insert(contentList);

                    tran.CommitTransaction();
                    result = true;
                }
                catch
                {
                    //异常
                    tran.RollbackTransaction();
                    result = false;
                }
                finally
                {
                    tran.CloseConnection();
                }
            }
            return result;
        }

        /// <summary>
        /// 描述：更新数据
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public override bool Update(string fieldName, string fieldValue, string id)
        {
            // fieldName becomes part of the statement text, so it must be a column of tableName;
            // the value and id are bound as parameters and a null value is stored as an empty
            // string. There is no transaction, and any exception is swallowed as false. Example:
            // Update("MC", "A", "7") sets MC to A on the row with ID 7.
            string sql = "update " + tableName + " set " + fieldName + "=@fieldValue where ID = @id";
            SQLiteParameter[] parameters = {
                                              new SQLiteParameter("@fieldValue", fieldValue ?? ""),
                                              new SQLiteParameter("@id", id)
                                          };
            try
            {
                DbHelperSQL.ExecuteSql(sql, parameters);
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// 描述：更新数据
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateByCatalogId(string fieldName, string fieldValue, string id)
        {
            // Same as Update(fieldName, fieldValue, id) but matches on CatalogID, so one call can
            // change many rows; e.g. ("Dq", "X", "5") sets Dq to X on every row whose CatalogID is
            // 5, and zero matches still return true.
            string sql = "update " + tableName + " set " + fieldName + "=@fieldValue where CatalogID = @id";
            SQLiteParameter[] parameters = {
                                              new SQLiteParameter("@fieldValue", fieldValue ?? ""),
                                              new SQLiteParameter("@id", id)
                                          };
            try
            {
                DbHelperSQL.ExecuteSql(sql, parameters);
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// 描述：根据清单ID删除清单对象
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public override bool Delete(int ID)
        {
            // Removes the listing row, then its rows in both content data layers, all inside one
            // transaction; the int ID goes into the text as a plain number, e.g. "where ID=15".
            bool result = false;
            string sql = "delete from " + tableName + " where ID=" + ID;

            using (TransactionManager tran = new TransactionManager(DbHelperSQL.connectionString))
            {
                tran.BeginTransaction();
                try
                {
                    DbHelperSQL.ExecuteSql(sql);
                    this._CustomListContentDal.DeleteByQdId(ID);
                    this._ContentsDal.DeleteByQdId(ID);

                    tran.CommitTransaction();
                    result = true;
                }
                catch(Exception ex)
                {
                    //异常
                    tran.RollbackTransaction();
                    result = false;
                }
                finally
                {
                    tran.CloseConnection();
                }
            }


            return result;
        }

        /// <summary>
        /// 描述：根据其他条件删除清单对象
        /// </summary>
        /// <param name="IDlist"></param>
        /// <returns></returns>
        public override bool DeleteList(string IDlist)
        {
            // IDlist is a raw condition, not a list of IDs: it is appended after where for the
            // listing table and passed unchanged to DeleteWhere on both content data layers. If
            // any of the three throws, the call rolls back and returns false.
            bool result = false;
            string sql = "delete from " + tableName + " where " + IDlist;
            using (TransactionManager tran = new TransactionManager(DbHelperSQL.connectionString))
            {
                tran.BeginTransaction();
                try
                {
                    DbHelperSQL.ExecuteSql(sql);
                    this._CustomListContentDal.DeleteWhere(IDlist);
                    this._ContentsDal.DeleteWhere(IDlist);

                    tran.CommitTransaction();
                    result = true;
                }
                catch
                {
                    //异常
                    tran.RollbackTransaction();
                    result = false;
                }
                finally
                {
                    tran.CloseConnection();
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike DeleteList, this deletes only from the listing table, leaves content rows
        /// untouched and uses no transaction; failures return false.
        /// </summary>
        public override bool Delete(string where)
        {
            bool result = false;
            string sql = "delete from " + tableName + " where " + where;
            try
            {
                DbHelperSQL.ExecuteSql(sql);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }


        /// <summary>
        /// 描述：根据清单ID得到一个清单对象实体
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public override Model.Listing GetModel(int ID)
        {
            // Takes only the first matching row. A DBNull column reads as an empty string through
            // ToString, so int columns keep their defaults (ID 0; Idx, CatalogID and ZYID null)
            // and string columns become empty strings rather than null.
            Model.CustomListing model = null;
            string sql = "select ID,idx,BH,MC,DW,JSGZ,PYM,CatalogID,ZYID,Dq,Notes,BZ from " + tableName + "  where ID=" + ID;

            using (DataSet ds = DbHelperSQL.Query(sql))
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        model = new Model.CustomListing();

                        DataRow dataRow = ds.Tables[0].Rows[0];

                        if (dataRow["ID"] != null && dataRow["ID"].ToString() != "")
                        {
                            model.ID = int.Parse(dataRow["ID"].ToString());
                        }
                        if (dataRow["idx"] != null && dataRow["idx"].ToString() != "")
                        {
                            model.Idx = int.Parse(dataRow["idx"].ToString());
                        }
                        if (dataRow["BH"] != null)
                        {
                            model.BH = dataRow["BH"].ToString();
                        }
                        if (dataRow["MC"] != null)
                        {
                            model.MC = dataRow["MC"].ToString();
                        }
                        if (dataRow["DW"] != null)
                        {
                            model.DW = dataRow["DW"].ToString();
                        }
                        if (dataRow["JSGZ"] != null)
                        {
                            model.JSGZ = dataRow["JSGZ"].ToString();
                        }
                        if (dataRow["PYM"] != null)
                        {
                            model.PYM = dataRow["PYM"].ToString();
                        }
                        if (dataRow["CatalogID"] != null && dataRow["CatalogID"].ToString() != "")
                        {
                            model.CatalogID = int.Parse(dataRow["CatalogID"].ToString());
                        }
                        if (dataRow["ZYID"] != null && dataRow["ZYID"].ToString() != "")
                        {
                            model.ZYID = int.Parse(dataRow["ZYID"].ToString());
                        }
                        if (dataRow["Dq"] != null)
                        {
                            model.DQ = dataRow["Dq"].ToString();
                        }
                        if (dataRow["Notes"] != null)
                        {
                            model.Notes = dataRow["Notes"].ToString();
                        }
                        if (dataRow["BZ"] != null)
                        {
                            model.BZ = dataRow["BZ"].ToString();
                        }
                    }
                }
            }
            // Contents are loaded only when a row was found; no match returns null without a
            // content query.
            if (model != null)
            {
                model.CustomListingContentList = _CustomListContentDal.GetList(model.ID.ToString());
            }

            return model;
        }

        /// <summary>
        /// 描述：根据编号得到一个清单对象实体
        /// </summary>
        /// <param name="bh"></param>
        /// <returns></returns>
        public override Model.Listing GetModel(string bh)
        {
            // Same mapping as GetModel(int) but looks up by BH as a bound parameter; when several
            // rows share a BH, only the first one the query returns is used.
            Model.CustomListing model = null;
            string sql = "select ID,idx,BH,MC,DW,JSGZ,PYM,CatalogID,ZYID,Dq,Notes,BZ from " + tableName + "  where BH=@BH";
            SQLiteParameter[] parameters = {
                                              new SQLiteParameter("@BH", bh)
                                          };

            using (DataSet ds = DbHelperSQL.Query(sql, parameters))
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        model = new Model.CustomListing();

                        DataRow dataRow = ds.Tables[0].Rows[0];

                        if (dataRow["ID"] != null && dataRow["ID"].ToString() != "")
                        {
                            model.ID = int.Parse(dataRow["ID"].ToString());
                        }
                        if (dataRow["idx"] != null && dataRow["idx"].ToString() != "")
                        {
                            model.Idx = int.Parse(dataRow["idx"].ToString());
                        }
                        if (dataRow["BH"] != null)
                        {
                            model.BH = dataRow["BH"].ToString();
                        }
                        if (dataRow["MC"] != null)
                        {
                            model.MC = dataRow["MC"].ToString();
                        }
                        if (dataRow["DW"] != null)
                        {
                            model.DW = dataRow["DW"].ToString();
                        }
                        if (dataRow["JSGZ"] != null)
                        {
                            model.JSGZ = dataRow["JSGZ"].ToString();
                        }
                        if (dataRow["PYM"] != null)
                        {
                            model.PYM = dataRow["PYM"].ToString();
                        }
                        if (dataRow["CatalogID"] != null && dataRow["CatalogID"].ToString() != "")
                        {
                            model.CatalogID = int.Parse(dataRow["CatalogID"].ToString());
                        }
                        if (dataRow["ZYID"] != null && dataRow["ZYID"].ToString() != "")
                        {
                            model.ZYID = int.Parse(dataRow["ZYID"].ToString());
                        }
                        if (dataRow["Dq"] != null)
                        {
                            model.DQ = dataRow["Dq"].ToString();
                        }
                        if (dataRow["Notes"] != null)
                        {
                            model.Notes = dataRow["Notes"].ToString();
                        }
                        if (dataRow["BZ"] != null)
                        {
                            model.BZ = dataRow["BZ"].ToString();
                        }
                    }
                }
            }
            if (model != null)
            {
                model.CustomListingContentList = _CustomListContentDal.GetList(model.ID.ToString());
            }

            return model;
        }

        /// <summary>
        /// 描述：由一个DataRow对象得到一个清单对象实体
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public override Model.Listing DataRowToModel(DataRow row)
        {
            // A null row yields an empty CustomListing rather than null, with no content query; a
            // non-null row costs one content query at the end.
            Model.CustomListing model = new Model.CustomListing();
            if (row != null)
            {
                if (row["ID"] != null && row["ID"].ToString() != "")
                {
                    model.ID = int.Parse(row["ID"].ToString());
                }
                if (row["idx"] != null && row["idx"].ToString() != "")
                {
                    model.Idx = int.Parse(row["idx"].ToString());
                }
                if (row["BH"] != null)
                {
                    model.BH = row["BH"].ToString();
                }
                if (row["MC"] != null)
                {
                    model.MC = row["MC"].ToString();
                }
                if (row["DW"] != null)
                {
                    model.DW = row["DW"].ToString();
                }
                if (row["JSGZ"] != null)
                {
                    model.JSGZ = row["JSGZ"].ToString();
                }
                if (row["PYM"] != null)
                {
                    model.PYM = row["PYM"].ToString();
                }
                if (row["CatalogID"] != null && row["CatalogID"].ToString() != "")
                {
                    model.CatalogID = int.Parse(row["CatalogID"].ToString());
                }
                if (row["ZYID"] != null && row["ZYID"].ToString() != "")
                {
                    model.ZYID = int.Parse(row["ZYID"].ToString());
                }
                if (row["Dq"] != null)
                {
                    model.DQ = row["Dq"].ToString();
                }
                if (row["Notes"] != null)
                {
                    model.Notes = row["Notes"].ToString();
                }
                if (row["BZ"] != null)
                {
                    model.BZ = row["BZ"].ToString();
                }

                // Looks contents up by the ID just parsed, so a row with an empty ID asks for the
                // contents of ID 0.
                model.CustomListingContentList = _CustomListContentDal.GetList(model.ID.ToString());
            }
            return model;
        }

        /// <summary>
        /// The "where 1=1" lets an optional condition be joined with "and" unconditionally; an
        /// empty or whitespace strWhere returns every row, and a null one throws at Trim.
        /// </summary>
        public override DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,idx,BH,MC,DW,JSGZ,PYM,CatalogID,ZYID,Dq,Notes,BZ ");
            strSql.Append(" FROM " + tableName + "  where 1=1 ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }


        /// <summary>
        /// 描述：获得IDLIST数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public override DataSet GetListIdList(string strWhere)
        {
            // Same filtering rule as GetList but selects only the ID column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID ");
            strSql.Append(" FROM " + tableName + "  where 1=1 ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 描述：获得条件查询数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public override DataSet GetConditionList(string strWhere)
        {
            // The argument is not a free condition: a non-empty value is trimmed and bound as an
            // upper bound on idx, so "10" returns rows with idx<=10, and empty input returns every
            // row.
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            strSql.Append("select ID,idx,BH,MC,DW,JSGZ,PYM,CatalogID,ZYID,Dq,Notes,BZ ");
            strSql.Append(" FROM " + tableName + "  where 1=1 ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" and idx<=@idx");
                parameters.Add(new SQLiteParameter("@idx", strWhere.Trim()));
            }
            return DbHelperSQL.Query(strSql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// 描述:根据条件来获取数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public override DataSet SelectListWhere(string strWhere)
        {
            // Unlike GetList, an empty condition returns null instead of all rows, so callers must
            // check for null.
            if (strWhere.Trim() != "")
            {
                string sql = "select ID,idx,BH,MC,DW,JSGZ,PYM,CatalogID,ZYID,Dq,Notes,BZ from " + tableName + "  where 1=1 and " + strWhere;
                return DbHelperSQL.Query(sql);
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// 描述:返回最大的字段信息
        /// </summary>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        public override int GetMaxField(string FieldName)
        {
            // MAX over an empty table gives one row holding NULL, which reads as an empty string
            // and returns 0; otherwise the value is parsed as an int, e.g. IDs 1, 4 and 7 give 7.
            // FieldName goes into the statement text, so it must name a column whose values parse
            // as int.
            string sql = "select  max(" + FieldName + ")from " + tableName;
            using (DataSet ds = DbHelperSQL.Query(sql))
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0][0].ToString() != "")
                    {
                        return (int.Parse(ds.Tables[0].Rows[0][0].ToString()));
                    }
                    else
                    {
                        return (0);
                    }
                }
                else
                {
                    return (0);
                }
            }
        }

        /// <summary>
        /// 描述:根据工程类别返回最大的字段信息
        /// </summary>
        /// <param name="FieldName"></param>
        /// <param name="catalogId"></param>
        /// <returns></returns>
        public int GetMaxFieldByCatalogId(string FieldName, string catalogId)
        {
            // Same as GetMaxField but restricted to rows with the given CatalogID, bound as a
            // parameter; no matching rows also returns 0.
            string sql = "select  max(" + FieldName + ")from " + tableName + " where CatalogID = @CatalogID";
            SQLiteParameter[] parameters = {
                                              new SQLiteParameter("@CatalogID", catalogId)
                                          };
            using (DataSet ds = DbHelperSQL.Query(sql, parameters))
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0][0].ToString() != "")
                    {
                        return (int.Parse(ds.Tables[0].Rows[0][0].ToString()));
                    }
                    else
                    {
                        return (0);
                    }
                }
                else
                {
                    return (0);
                }
            }
        }

        /// <summary>
        /// 描述：产生插入语句
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override string GenergalInsertSql(Model.Listing model)
        {
            // Builds one literal statement with values in column order, including ID, so the row
            // gets the model's own ID. Example: ID 3, Idx null, BH A'B gives values
            // (3,null,'A''B',...).
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into " + tableName + "(");
            strSql.Append("ID,idx,BH,MC,DW,JSGZ,PYM,CatalogID,ZYID,Dq,Notes,BZ) ");
            strSql.Append(" values (");
            strSql.Append(model.ID + ",");
            strSql.Append(ToSqlValue(model.Idx) + ",");
            strSql.Append(ToSqlValue(model.BH) + ",");
            strSql.Append(ToSqlValue(model.MC) + ",");
            strSql.Append(ToSqlValue(model.DW) + ",");
            strSql.Append(ToSqlValue(model.JSGZ) + ",");
            strSql.Append(ToSqlValue(model.PYM) + ",");
            strSql.Append(ToSqlValue(model.CatalogID) + ",");
            strSql.Append(ToSqlValue(model.ZYID) + ",");
            strSql.Append(ToSqlValue(model.DQ) + ",");
            strSql.Append(ToSqlValue(model.Notes) + ",");
            strSql.Append(ToSqlValue(model.BZ) + ")");
            return strSql.ToString();
        }

        /// <summary>
        /// 描述：产生插入语句
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override string GenergalInsertSqlPlus(Model.Listing model)
        {
            // Produces exactly the same text as GenergalInsertSql.
            return this.GenergalInsertSql(model);
        }

        private static string ToSqlValue(int? value)
        {
            // null maps to the SQL keyword null; any other value to its decimal digits.
            return value.HasValue ? value.Value.ToString() : "null";
        }

        private static string ToSqlValue(string value)
        {
            // Wraps the text in single quotes and doubles each embedded quote, e.g. O'Neil becomes
            // 'O''Neil'; null becomes an empty quoted literal, so GenergalInsertSql never writes
            // NULL for a string column.
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }
    }
}
