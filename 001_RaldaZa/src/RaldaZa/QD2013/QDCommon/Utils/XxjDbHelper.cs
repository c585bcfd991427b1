/*
 * Reads and writes price-book rows (table xxjmx) stored in one file. Reads go through GetXxjRows,
 * which picks a reader by file extension: JSON bin files are read as XXJB lists, SQLite files are
 * queried with column aliases and mapped through JSON, and any other file is opened as an Access
 * database over OleDb. Every reader yields XxjRow objects, which GetXxj and GetXxj2 turn into
 * material records and GetMaxIdx and GetLyXxjByCode search. The writers Update, Insert, Delete and
 * DeleteAll use the Access form only. Each of them first calls GetConnection, which creates the
 * file if it is missing and adds any absent columns before returning a closed connection.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Data;
using System.Runtime.Caching;
using System.Collections;
using Newtonsoft.Json;
using RaldaZa.ClassLibrary.SqliteHelper;
using RaldaZa.QD2013.Data.Entity;
using RaldaZa.QD2013.Data.Common.Utils;
using System.Windows.Forms;
namespace RaldaZa.QD2013.QDCommon.Utils
{
    public static class XxjDbHelper
    {
        /// <summary>
        /// 获取数据库连接
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public static OleDbConnection GetConnection(string dbPath)
        {
            // A blank path is rejected before any file is touched; a path that is only missing is
            // created further down instead of failing.
            if (string.IsNullOrWhiteSpace(dbPath))
            {
                throw new ArgumentNullException("dbPath");
            }
            // The material-type column name comes from a fresh MaterialData instance and is
            // spliced as text into both the CREATE and the ALTER statements, so it must be a valid
            // Jet column name.
            var materialType = new MaterialData().MaterialType;

            // A missing file is first created empty; the second File.Exists check turns a create
            // that silently failed into an ApplicationException.
            if (!File.Exists(dbPath))
            {
                FileStream fs = File.Create(dbPath);
                fs.Close();
            }
            if (!File.Exists(dbPath))
            {
                throw new ApplicationException("创建信息价也文件失败。");
            }
            // Jet 4.0 provider connection string built from the path. The connection object is
            // created closed and is closed again after every schema step, so callers must open it
            // themselves.
            OleDbConnectionStringBuilder connStr = new OleDbConnectionStringBuilder();
            connStr.Provider = "Microsoft.Jet.OLEDB.4.0";
            connStr.DataSource = dbPath;
            connStr.Add("Extended Properties", "Access 8.0");
            connStr.Add("Persist Security Info", false);
            var result = new OleDbConnection(connStr.ToString());

            OleDbCommand comm = result.CreateCommand();
            // Creates xxjmx with the base columns plus the material-type column. When the table
            // already exists Jet raises an OleDbException, which is swallowed, so the call can be
            // repeated on an existing file.
            comm.CommandText = string.Format(@"create table xxjmx(
                      CLBH char(50),
                      CLMC char(50),
                      CLGG char(50),
                      CLDW char(50),
                      CLDJ double,
                      CLLB  char(50),
                     PYM char(50),idx  int," + materialType + @" char(50))");
            try
            {
                comm.Connection.Open();
                comm.ExecuteNonQuery();
            }
            catch (OleDbException)
            {
                //已存在无需处理
            }
            finally
            {
                comm.Connection.Close();
            }
            // Each ALTER from here on adds one column that older files may lack. An
            // OleDbException, such as one for a column that is already there, is ignored. The
            // connection is closed after every attempt so the next block can reopen it.
            comm.CommandText = string.Format("Alter table xxjmx add column {0} char(50)", materialType);
            try
            {
                comm.Connection.Open();
                comm.ExecuteNonQuery();
            }
            catch (OleDbException)
            {
                //已存在无需处理
            }
            finally
            {
                comm.Connection.Close();
            }
            comm.CommandText = string.Format("Alter table xxjmx add column bhscldj double");
            try
            {
                comm.Connection.Open();
                comm.ExecuteNonQuery();
            }
            catch (OleDbException)
            {
                //已存在无需处理
            }
            finally
            {
                comm.Connection.Close();
            }
            comm.CommandText = string.Format("Alter table xxjmx add column jgm char(50)");
            try
            {
                comm.Connection.Open();
                comm.ExecuteNonQuery();
            }
            catch (OleDbException)
            {
                //已存在无需处理
            }
            finally
            {
                comm.Connection.Close();
            }
            comm.CommandText = string.Format("Alter table xxjmx add column FDJ char(50)");
            try
            {
                comm.Connection.Open();
                comm.ExecuteNonQuery();
            }
            catch (OleDbException)
            {
                //已存在无需处理
            }
            finally
            {
                comm.Connection.Close();
            }
            comm.CommandText = string.Format("Alter table xxjmx add column bhsFDJ char(50)");
            try
            {
                comm.Connection.Open();
                comm.ExecuteNonQuery();
            }
            catch (OleDbException)
            {
                //已存在无需处理
            }
            finally
            {
                comm.Connection.Close();
            }
            comm.CommandText = string.Format("Alter table xxjmx add column clbh char(100)");
            try
            {
                comm.Connection.Open();
                comm.ExecuteNonQuery();
            }
            catch (OleDbException)
            {
                //已存在无需处理
            }
            finally
            {
                comm.Connection.Close();
            }
            // The schema steps have opened and closed the connection in turn, so it comes back
            // closed and unopened for the caller.
            return result;
        }
        /// <summary>
        /// 获取信息价ini文件中最大序号
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public static int GetMaxIdx(string dbPath)
        {
            // Example: rows with Idx 3, 7 and 5 give 8. A missing file, a null result or an empty
            // table gives 1.
            int result = 0;
            List<XxjRow> xxj = GetXxjRows(dbPath);
            if (xxj != null && xxj.Count > 0)
            {
                result = xxj.Select(m => m.Idx).Max();
            }
            result += 1;
            return result;
        }

        /// <summary>
        /// The extension tests are case-insensitive and checked in order. Only the suffixes .cxxxj
        /// and .cxjxtb go to the JSON reader, and .ncxxxj and .ncjxtb go to SQLite. Every other
        /// extension falls through to the Access reader. A missing file returns null, which callers
        /// must handle.
        /// </summary>
        private static List<XxjRow> GetXxjRows(string dbPath)
        {
            if (!File.Exists(dbPath))
            {
                return null;
            }
            if (dbPath.ToLower().EndsWith(".cxxxj"))
            {
                return GetXxjRowsOfBin(dbPath);
            }
            if (dbPath.ToLower().EndsWith(".cxjxtb"))
            {
                return GetXxjRowsOfBin(dbPath);
            }
            if (dbPath.ToLower().EndsWith(".ncxxxj"))
            {
                // The aliases rename SQLite columns to XxjRow property names so that the JSON
                // round trip fills CLBH, CLMC and the rest. The machine-rate query maps its
                // jxtb-prefixed columns onto the same properties.
                return GetXxjRowsOfSqlite<XxjRow>(dbPath, "select clbh CLBH,clmc CLMC,clgg CLGG,cldw CLDW,cldj CLDJ,clzt 材料状态,pym PYM,idx Idx,jgm JGM from xxjmx");
            }
            if (dbPath.ToLower().EndsWith(".ncjxtb"))
            {
                return GetXxjRowsOfSqlite<XxjRow>(dbPath, "select jxtbbh CLBH,jxtbmc CLMC,jxtbgg CLGG,jxtbdm CLDW,jxtbdj CLDJ,jxtbzt 机械台班状态,jxtbpym PYM,idx Idx,jgm JGM from JXTB");
            }
            return GetXxjRowsOfAccess(dbPath, "select * from xxjmx");
        }
        /// <summary>
        /// The DataTable is serialized to JSON as an array of objects keyed by column name and then
        /// deserialized into List&lt;T&gt;. Properties are therefore matched by name, and by
        /// Json.NET's default settings a column with no matching property is dropped without error.
        /// </summary>
        private static List<T> GetXxjRowsOfSqlite<T>(string dbPath, string strSql) where T : new()
        {
            if (!File.Exists(dbPath))
            {
                return null;
            }
            if (!System.IO.File.Exists(dbPath))
                return null;
            System.Data.S_Helper sh = new System.Data.S_Helper();
            // The file is opened with the shared password constant. A null result table gives null
            // rather than an empty list.
            sh.Open(dbPath, System.Data.PubConstant.XXJDBPassword);
            DataTable dtXxjData;
            dtXxjData = sh.ExecuteDataSet(strSql);
            if (dtXxjData == null)
                return null;
            string expways = JsonConvert.SerializeObject(dtXxjData);
            return JsonConvert.DeserializeObject<List<T>>(expways);
        }
        private static List<XxjRow> GetXxjRowsOfBin(string dbPath)
        {
            // Bin files are JSON arrays of XXJB, read as text in the PublicTool encoding.
            var lstDatas = JsonConvert.DeserializeObject<List<XXJB>>(File.ReadAllText(dbPath, new PublicTool().Encode));
            return GetXxjRowsData(lstDatas);
        }
        /// <summary>
        /// Copies field by field. A null unit price or index becomes 0 through GetValueOrDefault,
        /// so such a row counts as index 0 in GetMaxIdx.
        /// </summary>
        private static List<XxjRow> GetXxjRowsData(IEnumerable<XXJB> datas)
        {
            var lstRows = new List<XxjRow>();
            foreach (var data in datas)
            {
                XxjRow xxjRow = new XxjRow();
                xxjRow.CLBH = data.CLBH;
                xxjRow.CLMC = data.CLMC;
                xxjRow.CLGG = data.CLGG;
                xxjRow.CLDW = data.CLDW;
                xxjRow.CLDJ = Convert.ToDouble(data.CLDJ.GetValueOrDefault());
                xxjRow.CLLB = data.CLLB;
                xxjRow.PYM = data.PYM;
                xxjRow.Idx = data.Idx.GetValueOrDefault();
                xxjRow.JGM = data.JGM;
                xxjRow.FDJ = data.FDJ;
                xxjRow.bhsFDJ =  data.bhsFDJ;
                lstRows.Add(xxjRow);
            }
            return lstRows;
        }
        /// <summary>
        /// Opens through GetConnection, so reading an Access file also runs the schema steps on it
        /// first.
        /// </summary>
        private static List<XxjRow> GetXxjRowsOfAccess(string dbPath, string strSql)
        {
            if (!File.Exists(dbPath))
            {
                return null;
            }
            else
            {

                List<XxjRow> result = new List<XxjRow>();
                using (OleDbConnection conn = GetConnection(dbPath))
                {
                    OleDbCommand cmd = new OleDbCommand(strSql, conn);
                    try
                    {

                        conn.Open();
                        using (OleDbDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                XxjRow xxjRow = new XxjRow();
                                // Every column read here without ReaderExists must be in the
                                // result set, or the reader indexer throws
                                // IndexOutOfRangeException. Only JGM is optional.
                                xxjRow.CLBH = dr["clbh"].ToString();
                                xxjRow.CLMC = dr["CLMC"].ToString();
                                xxjRow.CLGG = dr["CLGG"].ToString();
                                xxjRow.CLDW = dr["CLDW"].ToString();
                                xxjRow.CLDJ = dr["CLDJ"] is DBNull ? 0 : Convert.ToDouble(dr["CLDJ"]);
                                xxjRow.CLLB = dr["CLLB"].ToString();
                                xxjRow.PYM = dr["PYM"].ToString();
                                // idx is parsed from its text form. A null idx turns into an empty
                                // string, which makes int.Parse throw FormatException and stops
                                // the whole read.
                                xxjRow.Idx = int.Parse(dr["idx"].ToString());
                                xxjRow.JGM = XxjDbHelper.ReaderExists(dr, "JGM") ? dr["jgm"].ToString() : "";
                                xxjRow.FDJ = dr["FDJ"].ToString();
                                xxjRow.bhsFDJ = dr["bhsFDJ"].ToString();
                                result.Add(xxjRow);
                            }

                        }
                    }
                    catch (OleDbException ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        // Closes the connection even when the read fails; the using block then
                        // disposes it.
                        cmd.Connection.Close();
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// 返回信息价材料库中的数据集合
        /// </summary>
        /// <returns></returns>
        public static List<XXJMaterialData> GetXxj2(string dbPath)
        {
            // Maps rows into XXJMaterialData the same way GetXxj maps into XXJMaterial. A blank
            // pinyin code is replaced by PinYinHelper.QuanPinGo applied to the material name; the
            // stored row itself is not changed.
            if (!File.Exists(dbPath))
            {
                return null;
            }
            else
            {
                var xxjList = XxjDbHelper.GetXxjRows(dbPath);
                List<XXJMaterialData> list = new List<XXJMaterialData>();
                foreach (var xxjRow in xxjList)
                {
                    XXJMaterialData xxj = new XXJMaterialData();
                    xxj.BH = xxjRow.CLBH;
                    xxj.MC = xxjRow.CLMC;
                    xxj.GG = xxjRow.CLGG;
                    xxj.DW = xxjRow.CLDW;
                    xxj.DJ = xxjRow.CLDJ;
                    xxj.LB = xxjRow.CLLB;
                    var pym = xxjRow.PYM;
                    if (string.IsNullOrWhiteSpace(pym))
                    {
                        pym = PinYinHelper.QuanPinGo(xxjRow.CLMC);
                    }
                    xxj.PYM = pym;
                    xxj.Idx = xxjRow.Idx;
                    xxj.JGM = xxjRow.JGM;
                    xxj.FDJ = xxjRow.FDJ;
                    xxj.BHSFDJ = xxjRow.bhsFDJ;
                    list.Add(xxj);
                }
                return list;
            }
        }
        /// <summary>
        /// Public static list that no method of this class reads or writes.
        /// </summary>
        public static List<XxjRow> xxjMaterials;
        /// <summary>
        /// 返回信息价材料库中的数据集合
        /// </summary>
        /// <returns></returns>
        public static List<XXJMaterial> GetXxj(string dbPath)
        {
            // A missing file gives null rather than an empty list.
            if (!File.Exists(dbPath))
            {
                return null;
            }
            else
            {
                var xxjList = XxjDbHelper.GetXxjRows(dbPath);
                List<XXJMaterial> list = new List<XXJMaterial>();
                // Per-row mapping identical to GetXxj2, including the pinyin fallback for a blank
                // PYM.
                foreach (var xxjRow in xxjList)
                {
                    XXJMaterial xxj = new XXJMaterial();
                    xxj.BH = xxjRow.CLBH;
                    xxj.MC = xxjRow.CLMC;
                    xxj.GG = xxjRow.CLGG;
                    xxj.DW = xxjRow.CLDW;
                    xxj.DJ = xxjRow.CLDJ;
                    xxj.LB = xxjRow.CLLB;
                    var pym = xxjRow.PYM;
                    if (string.IsNullOrWhiteSpace(pym))
                    {
                        pym = PinYinHelper.QuanPinGo(xxjRow.CLMC);
                    }
                    xxj.PYM = pym;
                    xxj.Idx = xxjRow.Idx;
                    xxj.JGM = xxjRow.JGM;
                    xxj.FDJ = xxjRow.FDJ;
                    xxj.BHSFDJ = xxjRow.bhsFDJ;
                    list.Add(xxj);
                }
                return list;
            }
        }
        /// <summary>
        /// 判断明细表中是否存在列
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public static bool ReaderExists( OleDbDataReader dr , string columnName)
        {
            // GetOrdinal tries an exact match first and then a case-insensitive one, so "JGM" also
            // finds a column named jgm. It throws IndexOutOfRangeException when nothing matches,
            // and any exception here yields false.
            try
            {
                int ordinal = dr.GetOrdinal(columnName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 更新ini文件中材料的数据
        /// </summary>
        /// <param name="xxj"></param>
        /// <returns></returns>
        public static bool Update(string dbPath, IMaterialData xxj, string columnName = null)
        {
            // GetConnection adds any missing columns before the update runs. The connection comes
            // back closed and is opened inside the try below.
            using (OleDbConnection conn = GetConnection(dbPath))
            {
                // OleDb binds parameters by position, not by name, so the values below must be
                // added in exactly the order in which their placeholders appear in this text.
                string strSql = "update xxjmx set CLBH=@CLBH,CLMC=@CLMC,CLGG=@CLGG,CLDW=@CLDW,CLDJ=@CLDJ,CLLB=@CLLB,PYM=@PYM,idx = @idx,SJTM =@SJTM";
                if (columnName != null)
                {
                    // columnName is spliced in as an identifier, and only its value is a
                    // parameter. Its placeholder sits between @SJTM and @bhscldj, which is where
                    // its value is added below.
                    strSql += "," + columnName + "=@" + columnName;
                }
                strSql += ",bhscldj =@bhscldj , JGM = @JGM , FDJ = @FDJ , bhsFDJ = @bhsFDJ where idx = @idx";
                using (OleDbCommand cmd = new OleDbCommand(strSql, conn))
                {
                    // A blank pinyin code is filled from the name here. Insert, by contrast,
                    // writes PYM exactly as given.
                    var pym = xxj.PYM;
                    if (string.IsNullOrWhiteSpace(pym))
                    {
                        pym = PinYinHelper.QuanPinGo(xxj.MC);
                    }
                    cmd.Parameters.AddWithValue("@CLBH", xxj.BH);
                    cmd.Parameters.AddWithValue("@CLMC", xxj.MC);
                    cmd.Parameters.AddWithValue("@CLGG", xxj.GG);
                    cmd.Parameters.AddWithValue("@CLDW", xxj.DW);
                    cmd.Parameters.AddWithValue("@CLDJ", xxj.DJ);
                    cmd.Parameters.AddWithValue("@CLLB", xxj.LB);
                    cmd.Parameters.AddWithValue("@PYM", pym);
                    cmd.Parameters.AddWithValue("@idx", xxj.Idx);
                    cmd.Parameters.AddWithValue("@SJTM", xxj.SJTM);
                    // The value for the extra column is always xxj.MaterialType, whatever column
                    // name is passed.
                    if (columnName != null)
                    {
                        cmd.Parameters.AddWithValue("@" + columnName, xxj.MaterialType);
                    }
                    cmd.Parameters.AddWithValue("@bhscldj", xxj.bhsDJ);
                    cmd.Parameters.AddWithValue("@JGM", xxj.JGM);
                    cmd.Parameters.AddWithValue("@FDJ", xxj.FDJ);
                    cmd.Parameters.AddWithValue("@bhsFDJ", xxj.BHSFDJ);
                    // @idx is added a second time because the WHERE clause holds the last
                    // positional placeholder. Without it, that placeholder would have no value.
                    cmd.Parameters.AddWithValue("@idx", xxj.Idx);
                    try
                    {
                        conn.Open();
                        // Returns true when at least one row has the given idx. Every row sharing
                        // that idx is overwritten with the same values.
                        return cmd.ExecuteNonQuery() > 0;
                    }
                    catch (System.Data.DataException ex)
                    {
                        return false;
                    }
                    finally
                    {
                        if (conn != null)
                            conn.Close();
                    }
                }
            }
        }
        /// <summary>
        /// All rows go in one transaction. If one insert fails, every row is rolled back and the
        /// exception is rethrown. An empty list commits nothing and still returns true. Only the
        /// nine listed columns are written.
        /// </summary>
        public static bool Insert(string dbPath, List<IMaterialData> xxjs)
        {
            using (OleDbConnection conn = GetConnection(dbPath))
            {
                string strSql = "insert into xxjmx (CLBH,CLMC,CLGG,CLDW,CLDJ,CLLB,PYM,idx, SJTM ) values (@CLBH,@CLMC,@CLGG,@CLDW,@CLDJ,@CLLB,@PYM,@idx,@SJTM)";
                using (OleDbCommand cmd = new OleDbCommand(strSql, conn))
                {
                    conn.Open();
                    OleDbTransaction trans = conn.BeginTransaction();
                    cmd.Transaction = trans;
                    try
                    {

                        foreach (var xxj in xxjs)
                        {
                            // Parameters are cleared and added again for each row, in placeholder
                            // order, because OleDb binds them by position.
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@CLBH", xxj.BH);
                            cmd.Parameters.AddWithValue("@CLMC", xxj.MC);
                            cmd.Parameters.AddWithValue("@CLGG", xxj.GG);
                            cmd.Parameters.AddWithValue("@CLDW", xxj.DW);
                            cmd.Parameters.AddWithValue("@CLDJ", xxj.DJ);
                            cmd.Parameters.AddWithValue("@CLLB", xxj.LB);
                            cmd.Parameters.AddWithValue("@PYM", xxj.PYM);
                            cmd.Parameters.AddWithValue("@idx", xxj.Idx);
                            cmd.Parameters.AddWithValue("@SJTM", xxj.SJTM);
                            cmd.ExecuteNonQuery();
                        }
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                    }
                    return true;
                }
            }
        }
        /// <summary>
        /// Deletes by idx inside one transaction. Every row sharing an idx from the list is
        /// removed, and an idx with no match is not an error. A failure on any row rolls back all
        /// earlier deletes and is rethrown.
        /// </summary>
        public static bool Delete(string dbPath, List<IMaterialData> xxjs)
        {
            using (OleDbConnection conn = GetConnection(dbPath))
            {
                string strSql = "delete from xxjmx where idx = @idx";
                using (OleDbCommand cmd = new OleDbCommand(strSql, conn))
                {
                    conn.Open();
                    OleDbTransaction trans = conn.BeginTransaction();
                    cmd.Transaction = trans;
                    try
                    {

                        foreach (var xxj in xxjs)
                        {
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@idx", xxj.Idx);
                            cmd.ExecuteNonQuery();
                        }
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                    }
                    return true;
                }
            }
        }
        /// <summary>
        /// 清空材料库
        /// </summary>
        /// <returns></returns>
        public static bool DeleteAll(string dbPath)
        {
            // Returns false when the table was already empty, since no row was affected; a
            // DataException also gives false.
            using (OleDbConnection conn = GetConnection(dbPath))
            {
                string strSql = "delete from xxjmx";
                using (OleDbCommand cmd = new OleDbCommand(strSql, conn))
                {
                    try
                    {
                        conn.Open();
                        return cmd.ExecuteNonQuery() > 0;
                    }
                    catch (System.Data.DataException ex)
                    {
                        return false;
                    }
                    finally
                    {
                        if (conn != null)
                            conn.Close();
                    }
                }
            }

        }
        #region 信息价数据对象Model和DB间映射
        /// <summary>
        /// Property names match the xxjmx column names so GetXxjRowsOfSqlite can map rows through
        /// JSON by name.
        /// </summary>
        /// <summary>
        /// 信息价库(dbPath)中编号为 bh 的一行, 没有时为空; 行的材料类型取 materialFlag, 材料标识取其编号
        /// </summary>
        public static XxjRow GetLyXxjByCode(string dbPath, int materialFlag, string bh)
        {
            // The whole file is read on every call. The first row whose CLBH equals bh exactly is
            // returned. ZCType and ZCID are set only on this in-memory copy and are never written
            // back to the file.
            List<XxjRow> rows = GetXxjRows(dbPath);
            XxjRow row = rows == null ? null : rows.FirstOrDefault(m => m.CLBH == bh);
            if (row != null)
            {
                row.ZCType = materialFlag;
                if (string.IsNullOrWhiteSpace(row.ZCID))
                    row.ZCID = row.CLBH;
            }
            return row;
        }

        /// <summary>
        /// 管理含量文字转为数值; 不是数值时为 -1(没有管理含量)
        /// </summary>
        public static double CorrectManageHl(string manageHl)
        {
            double result;
            // Uses the current culture: "12.5" gives 12.5, while "", null or any non-numeric text
            // gives -1, as does the text "-1" itself.
            return double.TryParse(manageHl, out result) ? result : -1.0;
        }

        /// <summary>
        /// Row shape shared by every reader in this class. The first twelve properties wrap private
        /// backing fields. The auto-properties after Mc_Gg_Dw are not filled by any reader here,
        /// except ZCType and ZCID, which GetLyXxjByCode sets.
        /// </summary>
        public class XxjRow
        {
            private string _clbh;
            private double _cldj;
            private double _bhscldj;
            private string _jgm;
            private string _fdj;
            private string _bhsFdj;
            private int _idx;
            private string _clmc;
            private string _clgg;
            private string _cldw;
            private string _cllb;
            private string _pym;
            public string CLBH
            {
                get { return _clbh; }
                set
                {
                    _clbh = value;
                }
            }
            public string CLMC
            {
                get { return _clmc; }
                set
                {
                    _clmc = value;
                }
            }
            public string CLGG
            {
                get { return _clgg; }
                set
                {
                    _clgg = value;
                }
            }
            public string CLDW
            {
                get { return _cldw; }
                set
                {
                    _cldw = value;
                }
            }
            public double CLDJ
            {
                get { return _cldj; }
                set
                {
                    _cldj = value;
                }
            }
            public string CLLB
            {
                get { return _cllb; }
                set
                {
                    _cllb = value;
                }
            }
            public string PYM
            {
                get { return _pym; }
                set
                {
                    _pym = value;
                }
            }
            public double bhscldj
            {
                get { return _bhscldj; }
                set
                {
                    _bhscldj = value;
                }

            }
            public string JGM
            {
                get { return _jgm; }
                set
                {
                    _jgm = value;
                }
            }
            public string FDJ
            {
                get { return _fdj; }
                set
                {
                    _fdj = value;
                }
            }
            public string bhsFDJ
            {
                get { return _bhsFdj; }
                set
                {
                    _bhsFdj = value;
                }
            }
            public int Idx
            {
                get { return _idx; }
                set
                {
                    _idx = value;
                }
            }

            /// <summary>
            /// Name, specification and unit run together (as ElementFinder.GetMcDwGgCode joins
            /// them), for searches over all three at once.
            /// </summary>
            public string Mc_Gg_Dw
            {
                // A null part adds nothing to the joined text.
                get { return CLMC + CLGG + CLDW; }
            }

            /// <summary>
            /// 来源信息价行带的: 管理含量、标准成员价格的两部分(B1,B2)、工程类别的两部分(GCLB1,GCLB2)、
            /// 材料类型与材料标识(取材料时用)
            /// </summary>
            public string ManageHl { get; set; }
            public string B1 { get; set; }
            public string B2 { get; set; }
            public string GCLB1 { get; set; }
            public string GCLB2 { get; set; }
            public int ZCType { get; set; }
            public string ZCID { get; set; }
        }
        #endregion
    }
}
