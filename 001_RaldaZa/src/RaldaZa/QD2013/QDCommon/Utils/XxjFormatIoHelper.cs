/*
 * Maps between price-book file extensions and the three storage formats (Bin, Sqlite, Access), for
 * both material and machine-rate books, and loads or converts material books. The filter constants
 * use the file-dialog format of label|pattern pairs. GetExportFormatByFilterIndex and
 * GetSelectedFilterExt read the pattern of the chosen pair, counting from 1. LoadToMemory reads
 * any supported material book into XXJMaterialData without writing anything, and SqliteFileToBin
 * rewrites a SQLite book in the JSON bin form. The path helpers place imported files under
 * XxjDownPath by city.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RaldaZa.LightShop.Util;
using RaldaZa.LightShop.Model;
using RaldaZa.LightShop.BLL;
using System.Data.OleDb;
using System.Data;
using QDCommon.Utils;
using RaldaZa.Pg.Models;
namespace RaldaZa.QD2013.QDCommon.Utils
{
    public static partial class XxjFormatIoHelper
    {
        /// <summary>
        /// 材料打开对话框过滤器（含 Bin / Sqlite / Access 三种材料库）
        /// </summary>
        public const string MaterialOpenFilter =
            "Bin格式(*.cxxxj26)|*.cxxxj26|Sqlite格式(*.ncxxxj)|*.ncxxxj|Access格式(*.rcjj)|*.rcjj|全部格式|*.cxxxj26;*.ncxxxj;*.rcjj";
        /// <summary>
        /// 不含 Bin 的导入过滤器（仅 Sqlite / Access）
        /// </summary>
        public const string MaterialOpenFilterWithoutBin =
            "Sqlite格式(*.ncxxxj)|*.ncxxxj|Access格式(*.rcjj)|*.rcjj|全部格式|*.ncxxxj;*.rcjj";
        /// <summary>
        /// 材料库 + 台班库联合导入过滤器
        /// </summary>
        public const string MaterialAndJxtbOpenFilter =
            "材料Bin(*.cxxxj26)|*.cxxxj26|材料Sqlite(*.ncxxxj)|*.ncxxxj|材料Access(*.rcjj)|*.rcjj|台班Bin(*.cxjxtb26)|*.cxjxtb26|台班Sqlite(*.ncjxtb)|*.ncjxtb|台班Access(*.jxtb)|*.jxtb|全部格式|*.cxxxj26;*.ncxxxj;*.rcjj;*.cxjxtb26;*.ncjxtb;*.jxtb";
        /// <summary>
        /// 材料导出过滤器（含 Bin + Sqlite）
        /// </summary>
        public const string MaterialExportFilter =
            "Bin格式(*.cxxxj26)|*.cxxxj26|Sqlite格式(*.ncxxxj)|*.ncxxxj";
        /// <summary>
        /// 材料导出过滤器（不含 Bin）
        /// </summary>
        public const string MaterialExportFilterWithoutBin =
            "Sqlite格式(*.ncxxxj)|*.ncxxxj";
        /// <summary>
        /// 导出过滤器仅含 Bin，供 SaveFileDialog.Filter + FilterIndex=1 使用。
        /// </summary>
        public const string MaterialExportFilterOnlyBin =
            "Bin格式(*.cxxxj26)|*.cxxxj26";

        /// <summary>
        /// Matches the position of the Bin pair in the filters that list Bin first. The filters
        /// without Bin have no such entry.
        /// </summary>
        public const int    DefaultBinFilterIndex = 1; // Bin 是第一项（1-based）

        /// <summary>信息价材料库支持的扩展名（Bin/Sqlite/Access 三种格式）</summary>
        public static bool IsSupportedXxjExt(string ext)
        {
            if (string.IsNullOrWhiteSpace(ext)) return false;
            var e = ext.ToLowerInvariant();
            // Material extensions only, compared case-insensitively. Machine-rate extensions
            // return false, and ".cxxxj" is accepted although none of the filters offer it.
            return e == ".cxxxj" || e == ".cxxxj26" || e == ".ncxxxj" || e == ".rcjj";
        }

        /// <summary>
        /// 将磁盘上的信息价材料库文件读入内存，不写任何业务数据库。
        /// </summary>
        public static List<XXJMaterialData> LoadToMemory(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) throw new ArgumentNullException("path");
            if (!File.Exists(path)) throw new FileNotFoundException("信息价材料库不存在", path);
            var ext = Path.GetExtension(path).ToLower();
            var result = new List<XXJMaterialData>();
            switch (ext)
            {
                case ".cxxxj":
                case ".cxxxj26":
                    // Bin books are JSON text read in the PublicTool encoding and copied field by
                    // field.
                    var data = File.ReadAllText(path, new PublicTool().Encode).ToObject<List<XXJB>>();
                    foreach (var d in data)
                    {
                        result.Add(new XXJMaterialData {
                            CLBH=d.CLBH, CLMC=d.CLMC, CLGG=d.CLGG, CLDW=d.CLDW, CLDJ=d.CLDJ, CLLB=d.CLLB,
                            PYM=d.PYM, Idx=d.IDX, FDJ=d.FDJ, SJTM=d.SJTM
                        });
                    }
                    break;

                case ".ncxxxj":
                {
                    var helper = new S_Helper();
                    // SQLite books are opened with the shared password. When no result table comes
                    // back, nothing is added and an empty list is returned.
                    helper.Open(path, PubConstant.XXJDBPassword);
                    DataSet ds;
                    helper.ExecuteSql("select clbh,clmc,clgg,cldw,cldj,cllb,pym,idx,fdj,SJTM from xxjmx", out ds);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // A null price becomes 0. idx must be integer text, or int.Parse
                            // throws and the whole load fails.
                            result.Add(new XXJMaterialData
                            {
                                CLBH = row["clbh"].ToString(), CLMC = row["CLMC"].ToString(),
                                CLGG = row["CLGG"].ToString(), CLDW = row["CLDW"].ToString(),
                                CLDJ = row["CLDJ"] is DBNull ? 0 : Convert.ToDouble(row["CLDJ"]),
                                CLLB = row["CLLB"].ToString(), PYM = row["PYM"].ToString(),
                                Idx = int.Parse(row["idx"].ToString()), FDJ = row["fdj"].ToString(),
                                SJTM = row["SJTM"].ToString(),
                            });
                        }
                    }
                    break;
                }

                case ".rcjj":
                {
                    // Access books are read through the Jet 4.0 provider with no password. SJTM is
                    // optional; every other listed column must exist, or the DataRow indexer
                    // throws ArgumentException.
                    const string conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
                    var table = new DataTable();
                    using (var adapter = new OleDbDataAdapter("select * from xxjmx", conn + path))
                    {
                        adapter.Fill(table);
                    }
                    foreach (DataRow row in table.Rows)
                    {
                        result.Add(new XXJMaterialData {
                            CLBH = row["clbh"].ToString(), CLMC = row["CLMC"].ToString(),
                            CLGG = row["CLGG"].ToString(), CLDW = row["CLDW"].ToString(),
                            CLDJ = row["CLDJ"] is DBNull ? 0 : Convert.ToDouble(row["CLDJ"]),
                            CLLB = row["CLLB"].ToString(), PYM = row["PYM"].ToString(),
                            Idx = int.Parse(row["idx"].ToString()), FDJ = row["FDJ"].ToString(),
                            SJTM = table.Columns.Contains("SJTM") ? row["SJTM"].ToString() : ""
                        });
                    }
                    break;
                }

                default:
                    // Extensions are matched case-insensitively, and anything else is rejected,
                    // machine-rate books included.
                    throw new InvalidDataException("信息价材料库扩展名应为 .cxxxj26/.ncxxxj/.rcjj，当前：" + ext);
            }
            return result;
        }

        /// <summary>把 sqlite 信息价材料库转存为 bin 文件</summary>
        public static void SqliteFileToBin(string sqlitePath, string binPath)
        {
            if (string.IsNullOrWhiteSpace(sqlitePath) || !File.Exists(sqlitePath))
                throw new FileNotFoundException("信息价材料库不存在", sqlitePath);
            if (string.IsNullOrWhiteSpace(binPath)) throw new ArgumentNullException("binPath");

            // Reads the same columns as LoadToMemory and overwrites binPath with the JSON list.
            // With no result table the file holds an empty list.
            var helper = new S_Helper();
            helper.Open(sqlitePath, PubConstant.XXJDBPassword);
            DataSet ds;
            helper.ExecuteSql("select clbh,clmc,clgg,cldw,cldj,cllb,pym,idx,fdj,SJTM from xxjmx", out ds);
            var list = new List<XXJB>();
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // idx goes through Convert.ToInt32, so a null idx throws InvalidCastException
                    // here.
                    list.Add(new XXJB
                    {
                        CLBH = row["clbh"].ToString(),
                        CLMC = row["CLMC"].ToString(),
                        CLGG = row["CLGG"].ToString(),
                        CLDW = row["CLDW"].ToString(),
                        CLDJ = row["CLDJ"] is DBNull ? 0 : Convert.ToDouble(row["CLDJ"]),
                        CLLB = row["CLLB"].ToString(),
                        PYM = row["PYM"].ToString(),
                        IDX = Convert.ToInt32(row["idx"]),
                        FDJ = row["fdj"].ToString(),
                        SJTM = row["SJTM"].ToString(),
                    });
                }
            }
            File.WriteAllText(binPath, RaldaZa.ClassLibrary.IO.JsonHelper.ToJson(list), new PublicTool().Encode);
        }

        #region SaveFileDialog 过滤器 ↔ StorageFormat 联动辅助

        /// <summary>
        /// 根据导出过滤器和选中的索引返回对应的 StorageFormat。
        /// </summary>
        public static XxjStorageFormat GetExportFormatByFilterIndex(string filter, int filterIndex)
        {
            // filterIndex 从 1 开始；0 表示没选中或用户取消
            if (filterIndex < 1) throw new ArgumentOutOfRangeException("filterIndex", "filterIndex 必须 ≥ 1");

            // Example: MaterialExportFilter splits into four items, and index 2 reads items[3],
            // "*.ncxxxj", giving Sqlite. An all-formats pattern such as
            // "*.cxxxj26;*.ncxxxj;*.rcjj" matches neither test and gives Bin.
            var items = filter.Split('|');
            if (items.Length < filterIndex * 2)
                throw new ArgumentOutOfRangeException("filterIndex",
                    string.Format("过滤器总 {0} 项，但索引 {1} 超出范围", items.Length, filterIndex));

            var ext = items[filterIndex * 2 - 1].Trim().TrimStart('*');
            var fmt = ext.ToLowerInvariant() == ".ncxxxj" ? XxjStorageFormat.Sqlite
                    : ext.ToLowerInvariant() == ".rcjj"   ? XxjStorageFormat.Access
                    : XxjStorageFormat.Bin;
            return fmt;
        }

        /// <summary>
        /// 从导出过滤器字符串里提取选中项的文件扩展名（含点），如 ".cxxxj26" / ".ncxxxj"。
        /// </summary>
        public static string GetSelectedFilterExt(string filter, int filterIndex)
        {
            // Returns an empty string instead of throwing for an index below 1 or beyond the last
            // pair.
            if (filterIndex < 1) return "";
            var items = filter.Split('|');
            if (items.Length < filterIndex * 2) return "";
            return items[filterIndex * 2 - 1].Trim().TrimStart('*');
        }

        /// <summary>
        /// 按扩展名（如 ".cxxxj26" / "cxxxj26" / ".ncxxxj" / "C:\a.cxxxj26"）反查目标 StorageFormat。
        /// </summary>
        public static XxjStorageFormat GetExportFormatByExt(string pathOrExt)
        {
            if (string.IsNullOrWhiteSpace(pathOrExt)) return XxjStorageFormat.Bin;
            var ext = Path.GetExtension(pathOrExt);
            // Path.GetExtension("cxxxj26") is empty, so a bare extension is used as given and gets
            // a leading dot. Unknown extensions fall through the default label to Bin.
            if (string.IsNullOrWhiteSpace(ext)) ext = pathOrExt; // 也可能直接传 ".ncxxxj"
            if (!ext.StartsWith(".")) ext = "." + ext;
            switch (ext.ToLowerInvariant())
            {
                default:
                case ".cxxxj26":
                case ".cxjxtb26":
                    return XxjStorageFormat.Bin;
                case ".ncxxxj":
                case ".ncjxtb":
                    return XxjStorageFormat.Sqlite;
                case ".rcjj":
                case ".jxtb":
                    return XxjStorageFormat.Access;
            }
        }

        /// <summary>
        /// 提取扩展名（兼容传入全路径 / 文件名 / 纯扩展名，含前导点）。
        /// </summary>
        private static string GetExtText(string pathOrExt)
        {
            if (string.IsNullOrWhiteSpace(pathOrExt)) return "";
            var ext = Path.GetExtension(pathOrExt);
            if (string.IsNullOrWhiteSpace(ext)) ext = pathOrExt;
            if (!ext.StartsWith(".")) ext = "." + ext;
            return ext.ToLowerInvariant();
        }

        public static string GetExtByFormat(XxjStorageFormat format, bool forJxtb = false)
        {
            switch (format)
            {
                // An undefined enum value falls to the Bin extension.
                default:
                case XxjStorageFormat.Bin:    return forJxtb ? ".cxjxtb26" : ".cxxxj26";
                case XxjStorageFormat.Sqlite: return forJxtb ? ".ncjxtb"  : ".ncxxxj";
                case XxjStorageFormat.Access: return forJxtb ? ".jxtb"    : ".rcjj";
            }
        }

        /// <summary>
        /// 按源文件路径匹配导入落盘目录，找不到时返回源文件的直接父目录或 XxjDownPath。
        /// </summary>
        public static string GetImportRootBySource(string sourcePath)
        {
            if (string.IsNullOrWhiteSpace(sourcePath)) return XxjDownPath;
            try
            {
                var full = Path.GetFullPath(sourcePath);
                var dir  = Path.GetDirectoryName(full);
                if (string.IsNullOrWhiteSpace(dir)) return XxjDownPath;

                // Example: "D:\价格-\广州市\a.rcjj" splits its folder into "D:", "价格-" and "广州市". The
                // second part ends with "-", so XxjDownPath\广州市 is returned if it exists.
                // Otherwise the source's own folder is returned, and XxjDownPath on any path
                // error.
                var parts = dir.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length >= 3 && parts[1].EndsWith("-"))
                {
                    var city = parts[2];
                    var cityDir = XxjDownPath + "\\" + city;
                    if (Directory.Exists(cityDir)) return cityDir;
                }
                return Directory.Exists(dir) ? dir : XxjDownPath;
            }
            catch
            {
                return XxjDownPath;
            }
        }

        /// <summary>
        /// 将本地导入文件固化到指定地市目录：地市/地市-期数-年份/源文件名。
        /// </summary>
        public static string BuildImportDestPath(string area, string sourceFileName)
        {
            if (string.IsNullOrWhiteSpace(area)) throw new ArgumentNullException("area");
            if (string.IsNullOrWhiteSpace(sourceFileName)) throw new ArgumentNullException("sourceFileName");
            // Example: area "广州市", period "05", year "2023" and source "C:\t\a.rcjj" give
            // XxjDownPath\广州市\广州市-05-2023\a.rcjj. The folders are not created here.
            return Path.Combine(
                XxjDownPath,
                area,
                area + "-" + Comm.sendQihao + "-" + Comm.sendYear,
                Path.GetFileName(sourceFileName));
        }

        /// <summary>
        /// 判断路径是否为已存在的 Access 材料库（.rcjj）。
        /// </summary>
        public static bool IsAccessXxjPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return false;
            var ext = GetExtText(path);
            // Needs both the .rcjj extension, in any case, and an existing file.
            return ext == ".rcjj" && File.Exists(path);
        }

        /// <summary>
        /// 路径已有扩展名则原样返回；否则按 <paramref name="format"/> 追加默认材料库扩展名。
        /// </summary>
        public static string EnsurePathExt(string path, XxjStorageFormat format)
        {
            return EnsurePathExt(path, format, false);
        }

        public static string EnsurePathExt(string path, XxjStorageFormat format, bool forJxtb)
        {
            if (string.IsNullOrWhiteSpace(path)) throw new ArgumentNullException("path");
            var trimmed = path.Trim();
            // Example with Sqlite: "D:\a" becomes "D:\a.ncxxxj", " D:\a.rcjj " is returned
            // trimmed, and "D:\a.txt" keeps its own extension unchanged.
            if (IsSupportedXxjExt(Path.GetExtension(trimmed))) return trimmed;
            return string.IsNullOrWhiteSpace(Path.GetExtension(trimmed))
                 ? trimmed + GetExtByFormat(format, forJxtb)
                 : trimmed;
        }

        /// <summary>
        /// 路径末段文件名或扩展名本身是否应视为台班库
        /// (.cxjxtb26 / .ncjxtb / .jxtb)，仅以文件名与扩展名的字面匹配为准。
        /// </summary>
        public static bool IsJxtbRelatedPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return false;
            var trimmed = path.Trim();
            var fileName = Path.GetFileName(trimmed);
            var ext = GetExtText(trimmed);
            // Any file name containing "jxtb" in any case counts, so "abc_JXTB.rcjj" is treated as
            // a machine-rate path despite its material extension.
            return ext == ".cxjxtb26" || ext == ".ncjxtb" || ext == ".jxtb"
                || fileName.IndexOf("cxjxtb", StringComparison.OrdinalIgnoreCase) >= 0
                || fileName.IndexOf("ncjxtb", StringComparison.OrdinalIgnoreCase) >= 0
                || fileName.IndexOf("jxtb", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        #endregion
    }
}
