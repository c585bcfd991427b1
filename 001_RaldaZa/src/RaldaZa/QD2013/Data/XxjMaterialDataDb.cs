/*
 * Opens a material price library file and routes every read and write to one of three back ends
 * chosen in the constructor: a SQLite store, an Access store, or the read-only .xxj binary format.
 * The constructor keeps the first back end that passes its check and records the choice in
 * IsSqliteXxj or IsBinXxj. When neither flag is set, calls go to the Access helper. Price updates
 * silently do nothing on a binary store, while the insert and raw SQL methods throw through
 * EnsureNotBinWrite. Dispose releases whichever helper was kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RaldaZa.QD2013.Data.Entity;
using RaldaZa.QD2013.Data.Resources.ComposeResource;

namespace RaldaZa.QD2013.Data
{
    public class XxjMaterialDataDb : IDisposable
    {
        // 内部持有具体实现
        private XxjMaterialDataDbOfSqlite SqliteXxjHelper { get; set; }

        /// <summary>
        /// Used whenever neither flag is set. There is no separate Access flag, so when the
        /// constructor keeps no helper, those calls reach a null Access helper.
        /// </summary>
        private XxjMaterialDataDbOfAccess AccessXxjHelper { get; set; }

        // 自研 .xxj 读取支持
        private XxjMaterialDataDbOfBin BinXxjHelper { get; set; }

        // 标记当前实现类型
        public bool IsSqliteXxj { get; set; }

        public bool IsBinXxj { get; set; }

        /// <summary>
        /// When a password is supplied, the first log entry records only whether file is blank, not
        /// the path itself.
        /// </summary>
        public XxjMaterialDataDb(string file, string pwd)
        {
            // ========== 依次尝试：Sqlite、Access、.xxj ==========
            if (!string.IsNullOrWhiteSpace(pwd))
                Util.DLLRunLog.FileInfoLogDAL.WriteTextLogInfoLocal("Pg2014.XxjMaterialDataDb:ctor XXJ=[" + string.IsNullOrWhiteSpace(file) + "]");

            SqliteXxjHelper = new XxjMaterialDataDbOfSqlite(file, pwd);
            // SQLite is accepted only if its XXJB table yields at least one row, so an empty
            // SQLite library falls through to the Access attempt.
            if (SqliteXxjHelper != null && SqliteXxjHelper.XXjMaterialData != null && SqliteXxjHelper.XXjMaterialData.All().Any())
            {
                IsSqliteXxj = true;
                if (!string.IsNullOrWhiteSpace(file))
                    Util.DLLRunLog.FileInfoLogDAL.WriteTextLogInfoLocal("Pg2014 .XXJ Lv1 SQLite-XXJ Open=[" + file + "]");
                return;
            }
            SqliteXxjHelper = null;

            // ----- 3 级：Access(.mdb) -----
            AccessXxjHelper = new XxjMaterialDataDbOfAccess(file, pwd);
            // The Access attempt needs only a non-null table object, with no row check, so the
            // binary attempt runs only when that object is null.
            if (AccessXxjHelper != null && AccessXxjHelper.XXjMaterialData != null)
            {
                if (!string.IsNullOrWhiteSpace(file))
                    Util.DLLRunLog.FileInfoLogDAL.WriteTextLogInfoLocal("Pg2014 .XXJ Lv3 Access Open=[" + file + "]");
                return;
            }
            AccessXxjHelper = null;

            // ----- 4 级：自研 .xxj 二进制 -----
            BinXxjHelper = new XxjMaterialDataDbOfBin(file);
            // The binary file is accepted when it yields at least one record; SelectMaxIdx makes
            // the helper read and cache the whole file.
            if (BinXxjHelper != null && BinXxjHelper.SelectMaxIdx().Any())
            {
                IsBinXxj = true;
                if (!string.IsNullOrWhiteSpace(file))
                    Util.DLLRunLog.FileInfoLogDAL.WriteTextLogInfoLocal("Pg2014 .XXJ Lv4 Self Bin Open=[" + file + "]");
                return;
            }
            // Reaching here leaves all three helpers null and both flags false.
            BinXxjHelper = null;
        }

        /// <summary>判定是否 Sqlite 库（通过 DbTools 读取库信息验证）。</summary>
        public static bool IsSqlite(string dbPath)
        {
            if (string.IsNullOrWhiteSpace(dbPath)) return false;
            // Refreshes DbTools' own database information before opening dbPath; a blank path
            // returns false without touching DbTools.
            DbTools.RefreshDBInfo();
            DbTools.getDbInfo();
            var ds = DbTools.getDbInfoSetByOpen(dbPath);
            // True when the open yields a DataSet that contains at least one table.
            return ds != null && ds.Tables.Count > 0;
        }

        /// <summary>判定是否自研 .xxj（二进制格式）。</summary>
        public static bool IsBin(string dbPath)
        {
            if (string.IsNullOrWhiteSpace(dbPath)) return false;
            try
            {
                using (var fs = new FileStream(dbPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    var magic = new byte[16];
                    // A file shorter than 16 bytes gives a short read and false; otherwise the
                    // first 16 bytes must equal XxjCipher.Magic16 exactly.
                    return fs.Read(magic, 0, 16) == 16 && System.Linq.Enumerable.SequenceEqual(magic, XXJ.Core.XxjCipher.Magic16);
                }
            }
            catch
            {
                // Any failure to open or read, such as a missing file, is reported as 'not
                // binary'.
                return false;
            }
        }

        /// <summary>.xxj 只读：尝试写操作时抛出明确异常。</summary>
        private void EnsureNotBinWrite(string op)
        {
            // Throws only for a binary store; the message names the operation passed in op.
            if (IsBinXxj)
            {
                throw new InvalidOperationException(
                    "当前库为 .xxj 只读格式，不支持" + op +
                    "。请使用专用编辑工具。file=" + (BinXxjHelper == null ? "" : BinXxjHelper.ToString()));
            }
        }

        public void UpdateXxjbPrice(string clbh, string jgm, decimal? cldj, decimal? bhscldj, Array array = null)
        {
            // .xxj 只读 → 跳过写操作
            if (IsBinXxj)
            {
                return;
            }
            // SQLite is used when its flag is set; otherwise the Access helper handles the call.
            if (IsSqliteXxj)
            {
                SqliteXxjHelper.UpdateXxjbPrice(clbh, jgm, cldj, bhscldj, array);
                return;
            }
            AccessXxjHelper.UpdateXxjbPrice(clbh, jgm, cldj, bhscldj, array);
        }

        public void UpdateXxjbPrice(string clbh, string jgm, decimal? cldj, decimal? bhscldj, string mc, string dw,
            string gg)
        {
            // .xxj 只读 → 跳过写操作
            if (IsBinXxj)
            {
                return;
            }
            if (IsSqliteXxj)
            {
                SqliteXxjHelper.UpdateXxjbPrice(clbh, jgm, cldj, bhscldj, mc, dw, gg);
                return;
            }
            AccessXxjHelper.UpdateXxjbPrice(clbh, jgm, cldj, bhscldj, mc, dw, gg);
        }

        /// <summary>
        /// 批量更新（内部数组）。
        /// </summary>
        public void UpdateXxjbPrice(Array array)
        {
            if (IsBinXxj)
            {
                return;
            }
            if (IsSqliteXxj)
            {
                SqliteXxjHelper.UpdateXxjbPrice(array);
                return;
            }
            AccessXxjHelper.UpdateXxjbPrice(array);
        }

        public void UpdateBcpPrice(string clbh, decimal? cldj, decimal? bhscldj)
        {
            if (IsBinXxj)
            {
                return;
            }
            if (IsSqliteXxj)
            {
                SqliteXxjHelper.UpdateBcpPrice(clbh, cldj, bhscldj);
                return;
            }
            AccessXxjHelper.UpdateBcpPrice(clbh, cldj, bhscldj);
        }

        public bool UpdateXxjbMcGgDwByList(List<Dictionary<string, string>> listDic)
        {
            if (IsBinXxj)
            {
                // A binary store reports false instead of throwing, like the price updates that
                // return silently.
                return false;
            }
            if (IsSqliteXxj)
            {
                return SqliteXxjHelper.UpdateXxjbMcGgDwByList(listDic);
            }
            return AccessXxjHelper.UpdateXxjbMcGgDwByList(listDic);
        }

        public bool InsertInfoIntoXxjbByList(List<XXJB> xxjList)
        {
            // .xxj 只读 → 跳过
            if (IsBinXxj)
            {
                return false;
            }
            if (IsSqliteXxj)
            {
                return SqliteXxjHelper.InsertInfoIntoXxjbByList(xxjList);
            }
            return AccessXxjHelper.InsertInfoIntoXxjbByList(xxjList);
        }

        /// <summary>
        /// 插入（仅支持 SQLite 库）。
        /// </summary>
        public bool InsertInfoIntoXxjbByListLy(List<XXJB> xxjList)
        {
            if (IsBinXxj)
            {
                return false;
            }
            if (IsSqliteXxj)
            {
                return SqliteXxjHelper.InsertInfoIntoXxjbByListLy(xxjList);
            }
            // Access stores are not supported by this insert and raise an exception; binary stores
            // have already returned false above.
            throw new InvalidOperationException("未初始化暂估价库");
        }

        public void Dispose()
        {
            // After construction at most one helper is non-null, because each rejected attempt is
            // set to null before the next is tried.
            if (SqliteXxjHelper != null) SqliteXxjHelper.Dispose();
            if (AccessXxjHelper != null) AccessXxjHelper.Dispose();
            if (BinXxjHelper != null) BinXxjHelper.Dispose();
        }

        public IEnumerable<XXJB> All()
        {
            // This is an iterator, so the flags are read when enumeration begins, not when All is
            // called.
            if (IsBinXxj)
            {
                // The binary helper loads the file on first use and then yields its cached
                // records.
                foreach (var x in BinXxjHelper.All())
                    yield return x;
                yield break;
            }
            if (IsSqliteXxj)
            {
                foreach (var x in SqliteXxjHelper.XXjMaterialData.All())
                    yield return x;
            }
            else
            {
                foreach (var x in AccessXxjHelper.XXjMaterialData.All())
                    yield return x;
            }
        }

        /// <summary>
        /// 执行带变量插入sql
        /// </summary>
        public void InsertBySqlExtention(string clbh, decimal? cldj, decimal? bhscldj, string jgm, int? idx,
            string clmc,
            string clgg, string cldw)
        {
            // Insert methods throw for a binary store instead of returning silently as the update
            // methods do.
            if (IsBinXxj)
            {
                EnsureNotBinWrite("写入");
            }
            if (IsSqliteXxj)
            {
                SqliteXxjHelper.InsertBySqlExtention(clbh, cldj, bhscldj, jgm, idx, clmc, clgg, cldw);
                return;
            }
            AccessXxjHelper.InsertBySqlExtention(clbh, cldj, bhscldj, jgm, idx, clmc, clgg, cldw);
        }

        public void ConnectionClose()
        {
            // Only the Access store has a connection to close here; the other two return at once.
            if (IsSqliteXxj || IsBinXxj)
            {
                return;
            }
            // The Access file path is logged before closing, when it is not blank.
            var xj = AccessXxjHelper.getXxjFilePath();
            if (!string.IsNullOrWhiteSpace(xj))
                Util.DLLRunLog.FileInfoLogDAL.WriteTextLogInfoLocal("Pg2014.XxjMaterialDataDb:ConnectionClose Access " + xj);
            AccessXxjHelper.ConnectionClose();
        }

        public int InsertBySql(string clbh, decimal? cldj, decimal? bhscldj, string jgm, int? idx, string mc,
            string dw,
            string gg, string lb)
        {
            if (IsBinXxj)
            {
                EnsureNotBinWrite("写入");
            }
            if (IsSqliteXxj)
            {
                return SqliteXxjHelper.InsertBySql(clbh, cldj, bhscldj, jgm, idx, mc, dw, gg, lb);
            }
            return AccessXxjHelper.InsertBySql(clbh, cldj, bhscldj, jgm, idx, mc, dw, gg, lb);
        }

        public void RemoveSqliteTable(string tableName)
        {
            if (IsBinXxj)
            {
                return;
            }
            if (IsSqliteXxj)
            {
                SqliteXxjHelper.RemoveSqliteTable(tableName);
                return;
            }
            // The Access branch forwards to RemoveAccessTable, the Access counterpart of the
            // SQLite call.
            AccessXxjHelper.RemoveAccessTable(tableName);
        }

        public IEnumerable<XXJB> SelectMaxIdx()
        {
            // Every branch produces a sequence of zero or one record: the SQLite and Access
            // helpers return a single XXJB or null, and null becomes an empty sequence.
            if (IsBinXxj)
            {
                foreach (var x in BinXxjHelper.SelectMaxIdx())
                    yield return x;
                yield break;
            }
            if (IsSqliteXxj)
            {
                var x = SqliteXxjHelper.XXjMaterialData.SelectMaxIdx();
                if (x != null)
                    yield return x;
            }
            else
            {
                var x = AccessXxjHelper.XXjMaterialData.SelectMaxIdx();
                if (x != null)
                    yield return x;
            }
        }

        /// <summary>
        /// 批量执行SQL语句
        /// </summary>
        public bool ExcuteBySqlList(List<string> sqlList)
        {
            if (IsBinXxj)
            {
                EnsureNotBinWrite("写入");
            }
            if (IsSqliteXxj)
            {
                var ret = SqliteXxjHelper.ExcuteBySqlList(sqlList);
                // A null list is logged as a count of 0; this log entry is written only on the
                // SQLite path.
                int n = sqlList != null ? sqlList.Count : 0;
                Util.DLLRunLog.FileInfoLogDAL.WriteTextLogInfoLocal(
                    "Pg2014 XXJ ExcuteBySqlList Sqlite n=[" + n + "]");
                return ret;
            }
            return AccessXxjHelper.ExcuteBySqlList(sqlList);
        }
    }
}
