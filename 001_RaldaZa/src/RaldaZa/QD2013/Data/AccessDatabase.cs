/*
 * Opens OLE DB connections to Access or Excel files, and queries and edits ration tables through
 * Dapper-style Query, Execute and Insert calls. AccessDatabase picks the provider string from the
 * file extension, opens the connection, and hands it to the Database base class. DbDe builds on
 * MySqliteDb rather than AccessDatabase. Its Ration lookups pad a code to 10 characters, split it
 * into Code1, Code2 and Code3, and run a nested catalog query. Codes starting with "9" use an
 * 8-character Code1 and no Code2. RationWork rows are created by inserting a "Seq" placeholder and
 * reading back max(ID).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dapper.Rainbow.Access;
using System.IO;
using System.Data.Common;
using System.Data.OleDb;
using RaldaZa.Framework.Core;
using System.Data.SqlClient;
using System.Data;

namespace RaldaZa.QD2013.Data
{
    public class AccessDatabase<TDatabase> : Database<TDatabase> where TDatabase : Database<TDatabase>, new()

    {
        /// <summary>
        /// The constructors here do not assign this field. It holds only what callers set through
        /// Connection.
        /// </summary>
        private DbConnection _conn;
        public DbConnection Connection { get { return _conn; } set { _conn = value; } }
        #region construct
        /// <summary>
        /// Passes a null connection to the base and clears the base member GetConn.
        /// </summary>
        public AccessDatabase() :
            base(null)
        {
            GetConn = null;
        }
        /// <summary>
        /// The connection is built and opened before the base constructor runs, so a bad string
        /// makes this constructor throw.
        /// </summary>
        public AccessDatabase(string conStr) :
            base(GetDbConnection(conStr))
        {

        }
        public AccessDatabase(string file, string pwd) :
            base(GetDbConnection(file, pwd))
        {

        }
        /// <summary>
        /// Extensions are compared in lower case, so ".MDB" matches ".mdb", and _dbPath must not be
        /// null. "a.mdb" with password "p" gives the Jet string with Password=p. Any extension
        /// other than .mdb or the spreadsheet ones gets the ACE string with a database password.
        /// </summary>
        private static string GetConnectionString(string _dbPath, string _password)
        {
            // For .MDB files
            string MDBConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _dbPath +
            @";User Id=admin;Password=" + _password + ";";

            // For .ACCDB files regardless of format
            string ACCDBConnectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + _dbPath +
            @";Persist Security Info=False;Jet OLEDB:Database Password=" + _password + ";";

            var ext = Path.GetExtension(_dbPath).ToLower();

            if (ext == ".xls" || ext == ".xlsx" || ext == ".xlsm")
            {
                // For spreadsheets the password argument is replaced by fixed options, so a
                // caller's password has no effect here.
                _password = @";User Id=admin;Password=;Jet OLEDB:SFP=False;Mode=Read|Write;Extended Properties=Excel 8.0;";
                return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + _dbPath + _password;
            }
            else
                return ext == ".mdb" ? MDBConnectionString : ACCDBConnectionString;
        }
        private static DbConnection GetDbConnection(string file, string pwd)
        {
            return GetDbConnection(GetConnectionString(file, pwd));
        }
        /// <summary>
        /// The factory is called at once, so each call creates a new OleDbConnection and returns
        /// what OpenReturnConnection gives for it.
        /// </summary>
        private static DbConnection GetDbConnection(string constr)
        {
            Func<IDbConnection> _getConn = new Func<IDbConnection>(() =>
            {
                return new OleDbConnection(constr);
            }); 
            return _getConn().OpenReturnConnection();
        }
        #endregion
    }

    /// <summary>
    /// Table accessors and code-based queries over the ration tables. The constructors only pass
    /// their arguments on to MySqliteDb.
    /// </summary>
    public class DbDe : MySqliteDb<DbDe>
    {
        protected readonly string _path;
        protected readonly string _pwd;

        #region construct
        public DbDe()
        { }
        public DbDe(string conStr) :
            base(conStr)
        {
        }
        public DbDe(string file, string pwd) :
            base(file, pwd)
        {
        }
        #endregion

        public MyTable<Entity.RationCatalog> RationCatalog { get; set; }
        public MyTable<Entity.Ration> Ration { get; set; }
        public MyTable<Entity.RationContent> RationContent { get; set; }
        public MyTable<Entity.RationWork> RationWork { get; set; }

        private StringBuilder GetStrbuf(string bmCode)
        {
            if (bmCode.Length < 10)
                bmCode = bmCode.PadRight(10, '0');
            //如果是机械子目
            bool isJx = bmCode.Substring(0, 1).Equals("9");
            StringBuilder strbuf = new StringBuilder();
            strbuf.Append("select * from Ration where ParentID in ( select ChildID from RationCatalog where ParentID in");
            strbuf.Append("( select ID from RationCatalog where Code1=@code1))");
            //如果不是机械子目
            if (!isJx)
                strbuf.AppendLine("and Code2 = @code2");
            strbuf.AppendLine("and Code3 = @code3");
            return strbuf;
        }

        /// <summary>
        /// "010203" is padded to "0102030000", giving code1 "010203", code2 "00" and code3 "00".
        /// "91234567" becomes "9123456700", giving code1 "91234567" and code3 "00". Characters past
        /// the tenth are ignored.
        /// </summary>
        public IEnumerable<Entity.Ration> SelectRationsByCode(string bmCode)
        {
            if (bmCode.Length < 10)
                bmCode = bmCode.PadRight(10, '0');
            //如果是机械子目
            bool isJx = bmCode.Substring(0, 1).Equals("9");

            StringBuilder strbuf = GetStrbuf(bmCode);

            object o = null;
            if (isJx)
            {
                string code1 = bmCode.Substring(0, 8);
                string code3 = bmCode.Substring(8, 2);
                o = new { code1 = code1, code3 = code3 };
            }
            else
            {
                string code1 = bmCode.Substring(0, 6);
                string code2 = bmCode.Substring(6, 2);
                string code3 = bmCode.Substring(8, 2);
                o = new { code1 = code1, code2 = code2, code3 = code3 };
            }

            return Query<Entity.Ration>(strbuf.ToString(), o);
        }
        

        /// <summary>
        /// Deletes the RationContent rows whose ParentID equals the ChildID of the first matching
        /// Ration. If no Ration matches, nothing is deleted.
        /// </summary>
        public void DeleteRationContentsByCode(string bmCode)
        {
            if (bmCode.Length < 10)
                bmCode = bmCode.PadRight(10, '0');
            //如果是机械子目
            bool isJx = bmCode.Substring(0, 1).Equals("9");

            StringBuilder strbuf = GetStrbuf(bmCode);
            string strf = "delete from RationContent where ParentID = @id";
            object o = null;
            if (isJx)
            {
                string code1 = bmCode.Substring(0, 8);
                string code3 = bmCode.Substring(8, 2);
                o = new { code1 = code1, code3 = code3 };
            }
            else
            {
                string code1 = bmCode.Substring(0, 6);
                string code2 = bmCode.Substring(6, 2);
                string code3 = bmCode.Substring(8, 2);
                o = new { code1 = code1, code2 = code2, code3 = code3 };
            }
            Entity.Ration t = Query<Entity.Ration>(strbuf.ToString(), o).FirstOrDefault();
            if (t == null)
                return;
            object o2 = new { id = t.ChildID };
            Execute(strf, o2);
        }
        /// <summary>
        /// Deletes only the first matching Ration row, by its ID. An empty result deletes nothing.
        /// </summary>
        public void DeleteRationByCode(string bmCode)
        {
            if (bmCode.Length < 10)
                bmCode = bmCode.PadRight(10, '0');
            //如果是机械子目
            bool isJx = bmCode.Substring(0, 1).Equals("9");

            StringBuilder strbuf = GetStrbuf(bmCode);
            object o = null;
            if (isJx)
            {
                string code1 = bmCode.Substring(0, 8);
                string code3 = bmCode.Substring(8, 2);
                o = new { code1 = code1, code3 = code3 };
            }
            else
            {
                string code1 = bmCode.Substring(0, 6);
                string code2 = bmCode.Substring(6, 2);
                string code3 = bmCode.Substring(8, 2);
                o = new { code1 = code1, code2 = code2, code3 = code3 };
            }
            string strf = "delete from Ration where ID=@id";
            var e = Query<Entity.Ration>(strbuf.ToString(), o);
            if (e == null || e.Count() <= 0)
                return;
            object o2 = new { id = e.First().ID };
            Execute(strf, o2);
        }
        public IEnumerable<Entity.RationContent> SelectRationContentByRationId(string rationId, string n)
        { 
            // Same as the single-argument overload, but also filtered on the N column.
            return  Query<Entity.RationContent>("select * from RationContent where ParentID=@parentId and N=@N ", new { parentId = rationId, N = n });
        }
        public IEnumerable<Entity.RationContent> SelectRationContentByRationId(string rationId)
        {
            return Query<Entity.RationContent>("select * from RationContent where ParentID=@parentId ", new { parentId = rationId });
        }
        /// <summary>
        /// Inserts a placeholder row with TableName "Seq", then rewrites it with the object's type
        /// name and the object as Model. ParentID is set to the row's own ID. An exception from any
        /// step is passed on to the caller, and a failed step may leave the placeholder behind.
        /// </summary>
        public void InsertRationWork(object obj)
        {
            try
            {
                // If Insert returns null, the update below targets the row with ID 1.
                long id = 1;
                string sqlmax = "Seq";
                string tableName = "RationWork";
                var ob = Insert(tableName, new { ParentID = 0, TableName = sqlmax, Code = 0, Model = new { }, Name = "", Remark1 = 0, Remark2 = 0, Remark3 = 0, SortKey = 0 });
                if (ob != null)
                {
                    // The cast needs Insert to return a boxed long. Any other type throws and
                    // lands in the catch.
                    id = (long)ob;
                    // The id used from here on is the table's largest ID, not the value Insert
                    // returned.
                    id = Query<long>("select max(ID) as maxID from " + tableName).FirstOrDefault();
                }

                base.Query<int>("update RationWork set ParentID =@pid,TableName=@tableName,Code=@code,Name=@name,Remark1=@remark1,Remark2=@remark2,Remark3=@remark3,SortKey=@sortkey,Model=@Model where ID =@id",
                    new
                    {
                        pid = id,
                        tableName = obj.GetType().Name,
                        code = 0,
                        name = "",
                        remark1 = 0,
                        remark2 = 0,
                        remark3 = 0,
                        sortkey = 0,
                        Model = obj,
                        id = id
                    });
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Inserts a "Seq" placeholder row on every call and returns the rows matching max(ID),
        /// still in their placeholder state. Exceptions from the insert are discarded. If Insert
        /// throws, id stays 1 and row 1 is returned.
        /// </summary>
        public IEnumerable<Entity.RationWork> GetMaxId()
        {
            long id = 1;

            StringBuilder strbuf = new StringBuilder();
            strbuf.Append("select max(ID) as ID  from RationWork");

            try
            {
                string sqlmax = "Seq";
                string tableName = "RationWork";
                var ob = Insert(tableName, new { ParentID = 0, TableName = sqlmax, Code = 0, Model = new { }, Name = "", Remark1 = 0, Remark2 = 0, Remark3 = 0, SortKey = 0 });
                if (ob != null)
                {
                    id = (long)ob;
                    id = Query<long>(strbuf.ToString()).FirstOrDefault();
                }
            }
            catch (Exception)
            {
            }
            return Query<Entity.RationWork>("select * from RationWork where ID=@id", new { id = id });
        }

        /// <summary>
        /// Writes the model into the Model column of the RationWork row with this ID. An ID of 0 or
        /// less is ignored.
        /// </summary>
        public void UpdataRation(int rationId, RaldaZa.QD2013.Data.Core.Standard.Model.Ration rationModel)
        {
            if (rationId <= 0)
                return;

            string sql = "update RationWork set Model = @model where ID=@id";
            object obj = new
            {
                id = rationId,
                model = rationModel
            };
            Execute(sql, obj);
        }
        /// <summary>
        /// Sets the ChildID of a Ration row. DeleteRationContentsByCode later matches this value
        /// against RationContent.ParentID.
        /// </summary>
        public void UpdataRationId(int rationId, int workid)
        {
            Execute("update Ration set ChildID=@cid where ID=@id", new { cid = workid, id = rationId });
        }
        /// <summary>
        /// Only "BarCode" or "BarName" is put into the SQL text, and both come from fixed literals.
        /// Any other property name returns without executing.
        /// </summary>
        public void UpdataRation(int rationId, string property, string str)
        {
            object obj = new
            {
                id = rationId,
                str = str
            };
            string sql = "update RationWork set {0}=@str where ID=@id";
            switch (property)
            {
                case "BarCode":
                    sql = string.Format(sql, "BarCode");
                    break;
                case "BarName":
                    sql = string.Format(sql, "BarName");
                    break;
                default:
                    return;
            }
            Execute(sql, obj);
        }

        /// <summary>
        /// Matches Name exactly and returns every RationWork row with that name.
        /// </summary>
        public IEnumerable<Entity.RationWork> GetRationWorkByGznr(string gznr)
        {
            var items = Query<Entity.RationWork>("select * from RationWork where Name=@name", new { name = gznr });
            return items;
        }

        /// <summary>
        /// Counts the RationWork rows whose ParentID equals id. FirstOrDefault gives 0 if no row
        /// comes back.
        /// </summary>
        public int SelectRationWorkIdCount(int id)
        {
            var item = Query<int>("select count(*) from RationWork where ParentID =@pid", new { pid = id });
            return item.FirstOrDefault();
        }

    }
}
