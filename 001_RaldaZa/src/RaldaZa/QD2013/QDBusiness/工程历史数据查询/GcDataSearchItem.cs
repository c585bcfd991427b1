/*
 * Describes one history project entry stored in the configuration file, plus computed views of
 * that project that are kept out of the JSON. The stored fields are plain values; each member
 * marked JsonIgnore is recomputed from GcFilePath on every read, except the opened fee document,
 * which is loaded once and cached on the entry.
 */
using System;
using System.Linq;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    public class GcDataSearchItem
    {
        /// <summary>
        /// Each field is saved to and read from the configuration JSON through its public property.
        /// </summary>
        private string _id;
        private string _name;
        private string _fileName;
        private string _srcFileName;
        private bool _enable;
        private string _remark;
        private string _hashCode;
        private bool _isImported;
        private bool _builedIndex;

        public string Id { get { return _id; } set { _id = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string FileName { get { return _fileName; } set { _fileName = value; } }
        public string SrcFileName { get { return _srcFileName; } set { _srcFileName = value; } }
        public bool Enable { get { return _enable; } set { _enable = value; } }
        public string Remark { get { return _remark; } set { _remark = value; } }
        public string HashCode { get { return _hashCode; } set { _hashCode = value; } }
        public bool IsImported { get { return _isImported; } set { _isImported = value; } }
        public bool BuiledIndex { get { return _builedIndex; } set { _builedIndex = value; } }

        /// <summary>Writes a project to a file (the history copy of a project).</summary>
        [Newtonsoft.Json.JsonIgnore]
        public Action<string, RaldaZa.QD2013.Model.Document> WriteTo { get; set; }

        /// <summary>The project file: Id is its name in the history folder, or its full path.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public string GcFilePath
        {
            // A rooted Id is used as the path itself; otherwise it names a file in the history
            // folder, e.g. Id "a1" gives GcFilesPath\a1.
            get { return System.IO.Path.IsPathRooted(Id) ? Id : System.IO.Path.Combine(GcDataSearchPath.Default.GcFilesPath, Id); }
        }

        [Newtonsoft.Json.JsonIgnore]
        public RaldaZa.QD2013.Model.DocumentFormat GcFileFormat
        {
            // Checked against the file each time it is read: OpenXml when DocumentUtils reports
            // the XML main-file format, otherwise Bin.
            get { return RaldaZa.QD2013.Model.DocumentUtils.IsXmlFormatOfJjMainFile(GcFilePath) ? RaldaZa.QD2013.Model.DocumentFormat.OpenXml : RaldaZa.QD2013.Model.DocumentFormat.Bin; }
        }

        /// <summary>Where the project is written in the program's own format when it is indexed.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public string XmlPath
        {
            // Same folder and name as the project file with the extension replaced or added, e.g.
            // ...\a1 becomes ...\a1.xml.
            get { return System.IO.Path.ChangeExtension(GcFilePath, ".xml"); }
        }

        private GcFeeDocument _feeDocument;

        /// <summary>The project, opened once, with its fee totals.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public GcFeeDocument 第八步_取费文档
        {
            get
            {
                // The project is loaded on the first read only; later reads return the cached
                // document even if the file changes.
                if (_feeDocument == null)
                {
                    var document = RaldaZa.QD2013.Model.DocumentUtils.Load(GcFilePath);
                    var items = GcDataSearchUtils.AllCatalogs(document).SelectMany(c => c.XmItems.Cast<RaldaZa.QD2013.Model.XmItem>()).SelectMany(GcDataSearchUtils.BillItems).ToList();
                    // Measure fees are what the document total has beyond its bill items, e.g. HJ
                    // 1000 with bill items summing to 800 gives 200.
                    _feeDocument = new GcFeeDocument { Document = document, 清单大类费用之和 = items.Sum(x => x.HJ), 总价措施项费 = document.HJ - items.Sum(x => x.HJ) };
                }
                return _feeDocument;
            }
        }

        /// <summary>The project's bill item categories (its 9-digit code prefixes).</summary>
        [Newtonsoft.Json.JsonIgnore]
        public GcFeeModel 第八步_取费模型
        {
            get
            {
                // Built anew on every read from the cached document; one category per bill item,
                // so repeated 9-digit prefixes give repeated entries.
                var items = GcDataSearchUtils.AllCatalogs(第八步_取费文档.Document).SelectMany(c => c.XmItems.Cast<RaldaZa.QD2013.Model.XmItem>()).SelectMany(GcDataSearchUtils.BillItems);
                return new GcFeeModel { 清单大类费 = items.Select(x => new GcFeeCategory { 清单大类费类型 = x.BH.Substring(0, 9) }).ToList() };
            }
        }

        /// <summary>The project's name, carried with its fee records.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public string 携带特征取费Info
        {
            get { return System.IO.Path.GetFileNameWithoutExtension(GcFilePath); }
        }

        [Newtonsoft.Json.JsonIgnore]
        public long FileSize
        {
            // Read from disk on each access; FileInfo.Length throws when the file is missing.
            get { return new System.IO.FileInfo(GcFilePath).Length; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public DateTime LastWriteTime
        {
            get { return System.IO.File.GetLastWriteTime(GcFilePath); }
        }


        /// <summary>工程编号、单位、特征、投标人、封面、审核人（工程数据库的工程信息）</summary>
        public string BH { get; set; }
        public string DW { get; set; }
        public string TZ { get; set; }
        public string TB { get; set; }
        public string FM { get; set; }
        public string SHR { get; set; }

        /// <summary>作为价格参考引入的工程数据</summary>
        public bool IsRef { get; set; }
    }
}
