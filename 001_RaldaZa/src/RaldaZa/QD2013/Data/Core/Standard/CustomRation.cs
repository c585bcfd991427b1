/*
 * Saves custom ration rows that have a Sort position by opening a gap in the Ration table's Sort
 * sequence and inserting into it, all inside one SQL transaction. Rows without a Sort go to the
 * base Ration class unchanged. Each write path shifts or deletes rows first, then inserts the
 * Ration row or rows and reads the new identity with select @@IDENTITY. For rations whose Type is
 * not -1, 0 or 1, it then writes their RationContentTable through _CustomRationContentDal, keyed
 * by that identity. The batch paths assume consecutive identities in list order. Update, GetModel,
 * DataRowToModel, GetList and DeleteList only delegate to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Common.Model.FilterParser;
using RaldaZa.QD2013.Data.Common.Model.FilterParser.Ex;
using RaldaZa.QD2013.Data.Core.Standard.Model;

using System.Data.SqlClient;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    public  class CustomRation : Ration
    {
        /// <summary>
        /// Builds the SQL that saves a ration's content table; that SQL runs on the same command
        /// and transaction as the Ration insert, and DisPose is called on it in the finally block
        /// of each sorted write path.
        /// </summary>
        CustomRationContent _CustomRationContentDal;
       
        /// <summary>
        /// Passes path and pwd to the Ration constructor unchanged.
        /// </summary>
        public CustomRation(string path,string pwd)
            : base(path, pwd)
        {
        }

        //重写添加单条记录的方法
        public override int Insert(Model.BaseModel baseModel)
        {
            // Without a Sort there is no gap to open, so the base insert handles the row.
            if (baseModel.Sort == null) return base.Insert(baseModel);
            // A new connection for each call lets the Sort shift, the insert and the content save
            // share one transaction that commits or rolls back as a unit.
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this._HelpDal.ConnString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;
            conn.Open();
            System.Data.SqlClient.SqlTransaction tran = conn.BeginTransaction();
            cmd.Transaction = tran;
            try
            {
                // Moves every row at or after the target Sort up by one so the new row can take
                // that Sort value; this must run before the insert or two rows would share it.
                cmd.CommandText = GenergalUpdateSortSql(baseModel.Sort, 1);
                cmd.ExecuteNonQuery();
                cmd.CommandText = GenergalInsertSql(baseModel);
                // GenergalInsertSql returns an empty string when RationNo is empty or null, and
                // the method then returns -1 without committing.
                if (cmd.CommandText == "") return -1;
                cmd.ExecuteNonQuery();
                // @@IDENTITY is scoped to this connection, so it reads the ID generated by the
                // insert just run.
                cmd.CommandText = "select @@IDENTITY";
                int id = Convert.ToInt32(cmd.ExecuteScalar());
                //费用定额&&组价定额&&测量定额&&其他定额
                ///***************保存组价内容到另外的数据库中*******************///
                if (((CustomRationModel)baseModel).Type != 1
                       && ((CustomRationModel)baseModel).Type != -1
                       && ((CustomRationModel)baseModel).Type != 0
                    )
                {
                    // Content is saved only for Types other than -1, 0 and 1 and only when the
                    // table exists and has rows. Unlike the list paths, this path does not raise
                    // Type first.
                    if (((CustomRationModel)baseModel).RationContentTable != null
                        && ((CustomRationModel)baseModel).RationContentTable.Rows.Count != 0)
                    {
                        // Content SQL is keyed by the new Ration ID, which ties the content rows
                        // to the ration row.
                        cmd.CommandText = this._CustomRationContentDal.GenergySaveSql(id, ((CustomRationModel)baseModel).RationContentTable);
                        cmd.ExecuteNonQuery();
                    }
                }
                tran.Commit();
                return id;
            }
            catch
            {
                // Any failure undoes the Sort shift and the insert together and returns 0 instead
                // of an ID.
                tran.Rollback();
                return 0;
            }
            finally
            {
                this._CustomRationContentDal.DisPose();
                conn.Close();
            }
            
        }
        //更新相应的sort
        private string GenergalUpdateSortSql(int? beginSort,int count)
        {
            string sql = "";
            // Example: beginSort 5 and count 3 give "update Ration set Sort = Sort + 3 where Sort
            // >=5", so rows at 5, 6 and 7 move to 8, 9 and 10, and positions 5 to 7 are left free.
            sql += "update Ration set Sort = Sort + " + count + " where Sort >=" + beginSort;
            return sql;
        }
        //重写添加多条记录的方法
        public override int Insert(List<BaseModel> list)
        {
            // An empty list inserts nothing and returns 0 before any connection opens.
            if (list.Count == 0) return 0;
            // Only the first item's Sort is checked, and the whole list follows that item's path.
            if (list[0].Sort == null) return base.Insert(list);
            
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this._HelpDal.ConnString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;
            conn.Open();
            System.Data.SqlClient.SqlTransaction tran = conn.BeginTransaction();
            cmd.Transaction = tran;
            try
            {
                // Opens a gap of list.Count positions starting at the first item's Sort, so the
                // batch fits in as one block.
                cmd.CommandText = GenergalUpdateSortSql(list[0].Sort, list.Count);
                cmd.ExecuteNonQuery();
                string[] al = { "Ration", "RationContent" };
                // Raises Type by one for every item above 1 before the insert, so the stored Type
                // and the content check below both see the raised value.
                GetRationAndRationContent(list, al.ToList());//只获得定额表
                
                // One parameterised statement inserts the whole list, and PreGenergalInsertSql
                // supplies its parameters.
                cmd.CommandText = _HelpDal.GenergalInsertSql("Ration", al[0]);
                SqlParameter[] sqlpar = _HelpDal.PreGenergalInsertSql(list);
                foreach (SqlParameter par in sqlpar)
                {
                    cmd.Parameters.Add(par);
                }
                cmd.ExecuteNonQuery();
                //获取最后插入记录的ID
                cmd.CommandText = "select @@IDENTITY";
                // count is the identity of the first row inserted by the batch statement.
                int count = Convert.ToInt32(cmd.ExecuteScalar()) - list.Count + 1;
                ///********************获取相应的定额内容并保存******************///
                for (int i = 0; i < list.Count; i++)
                {
                    var model = list[i];
                    //费用定额&&组价定额&&测量定额&&其他定额
                    ///***************保存组价内容到另外的数据库中*******************///
                    if (((CustomRationModel)model).Type != 1
                        && ((CustomRationModel)model).Type != -1
                        && ((CustomRationModel)model).Type != 0)
                    {
                        if (((CustomRationModel)model).RationContentTable == null) continue;
                        if (((CustomRationModel)model).RationContentTable.Rows.Count != 0)
                        {
                            // Example: three items and @@IDENTITY 42 give count 40, so items 0, 1
                            // and 2 get content keyed to 40, 41 and 42.
                            cmd.CommandText = this._CustomRationContentDal.GenergySaveSql(count + i, ((CustomRationModel)model).RationContentTable);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                // Returns 1 for success rather than an ID, since a batch creates many.
                tran.Commit();
                return 1;
            }
            catch (Exception e)
            {
                // The exception message is shown through ToolUtils.ShowMsg and the call returns 0.
                ToolUtils.ShowMsg(e.Message);
                return 0;
            }
            finally
            {
                this._CustomRationContentDal.DisPose();
                conn.Close();
            }
            
        }
        /// <summary>
        /// 调整列表中定额的类型值
        /// </summary>
        /// <param name="list"></param>
        /// <param name="al"></param>
        private void GetRationAndRationContent(List<BaseModel> list, List<string> al)
        {
            // Casts every item to CustomRationModel, so the list must hold only that type.
            foreach (CustomRationModel model in list)
            {
                // Example: Type 2 becomes 3 and 7 becomes 8, while -1, 0 and 1 stay as they are.
                if (model.Type > 1)//0和1不是定额 结果为-1，2，3， 4，5，6，7  废弃定额为99
                    model.Type++;//0清单，1属于定额子目，
            }
            
        }
        //重写添加记录到数据库的方法***********************sql语句*************************
        public override string GenergalInsertSql( Model.BaseModel baseModel)
        {
            // No RationNo means no statement, and the empty string makes Insert stop with -1.
            if (((Model.CustomRationModel)baseModel).RationNo == "" || ((Model.CustomRationModel)baseModel).RationNo == null) return "";
            // Rows with a Sort build their statement through _HelpDal against the Ration table;
            // all other rows use the base builder.
            if (baseModel.Sort != null) return _HelpDal.GenergalInsertSql("Ration", baseModel);
            return base.GenergalInsertSql(baseModel);
        }

        public override bool Update(Model.BaseModel baseModel)
        {
            bool result = base.Update(baseModel);
            return result;
        }
        //获取model值*****************
        public override BaseModel GetModel(int ID)
        {
            return base.GetModel(ID);
        }

        //数据行转换为model
        public override BaseModel DataRowToModel(DataRow row)
        {
            return base.DataRowToModel(row);
        }
        //获取列表值的方法
        public override DataSet GetList(string strWhere)
        {
            return base.GetList(strWhere);
        }
        public override bool DeleteList(string IDlist)
        {
            return base.DeleteList(IDlist);
        }

        //重写更新到数据库中的操作
        public override bool Replace(List<BaseModel> list, string deleteIdList)
        {
            // An empty list returns false and deletes nothing.
            if (list.Count == 0) return false;
            if (list[0].Sort == null) return base.Replace(list, deleteIdList);
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this._HelpDal.ConnString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;
            conn.Open();
            System.Data.SqlClient.SqlTransaction tran = conn.BeginTransaction();
            cmd.Transaction = tran;
            try
            {
                // Deletes the rows named in deleteIdList first, then re-inserts the whole list as
                // new rows, so replaced rations get new IDs; both steps share the transaction.
                cmd.CommandText = GenergalDeleteSortSql(deleteIdList);
                cmd.ExecuteNonQuery();
                ///******************如果是更新的话，则转换为insert涵数执行**************///
                string[] al = { "Ration", "RationContent" };
                // Raises Type just as the list Insert does, so replaced rows are stored with the
                // same adjusted values.
                GetRationAndRationContent(list, al.ToList());//只获得定额表
                cmd.CommandText = _HelpDal.GenergalInsertSql("Ration", al[0]);
                SqlParameter[] sqlpar = _HelpDal.PreGenergalInsertSql(list);
                foreach (SqlParameter par in sqlpar)
                {
                    cmd.Parameters.Add(par);
                }
                cmd.ExecuteNonQuery();
                //获取最后插入记录的ID
                cmd.CommandText = "select @@IDENTITY";
                // Uses the same arithmetic as the list Insert: the last identity minus list.Count
                // plus 1 is the ID of the first new row.
                int count = Convert.ToInt32(cmd.ExecuteScalar()) - list.Count + 1;
                ///********************获取相应的定额内容并保存******************///
                for (int i = 0; i < list.Count; i++)
                {
                    var model = list[i];
                    //费用定额&&组价定额&&测量定额&&其他定额
                    ///***************保存组价内容到另外的数据库中*******************///
                    if (((CustomRationModel)model).Type != 1
                        && ((CustomRationModel)model).Type != -1
                        && ((CustomRationModel)model).Type != 0)
                    {
                        if (((CustomRationModel)model).RationContentTable == null) continue;
                        if (((CustomRationModel)model).RationContentTable.Rows.Count != 0)
                        {
                            cmd.CommandText = this._CustomRationContentDal.GenergySaveSql(count + i, ((CustomRationModel)model).RationContentTable);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                tran.Commit();
                return true;
            }
            catch
            {
                // Rollback also restores the deleted rows, so a failed Replace leaves the Ration
                // table as it was before the call.
                tran.Rollback();
                return false;
            }
            finally
            {
                this._CustomRationContentDal.DisPose();
                conn.Close();
            }
        }
    }
}
