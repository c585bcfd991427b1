/*
 * Describes one library file. The XmlAttribute and XmlElement marks decide what XmlSerializer
 * writes, while the XmlIgnore members are filled in at run time. Path feeds DbHelper, which is
 * built on first use. ZmTables reads every table of that file through DbHelper once and keeps the
 * result in memory, so Path must be set before either of them is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013
{
    [Serializable]
    public class BaseLibrary
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string BH { get; set; }

        [XmlAttribute]
        public string DataName { get; set; }

        [XmlAttribute]
        public string ProjectName { get; set; }

        [XmlAttribute]
        public string Specialty { get; set; }

        [XmlAttribute]
        public string TypeName { get; set; }

        [XmlAttribute]
        public string ResourceType { get; set; }

        [XmlAttribute]
        public string ValuModel { get; set; }

        [XmlAttribute]
        public string Ver { get; set; }

        /// <summary>
        /// Kept as an element because XmlSerializer cannot write a nullable value type such as
        /// DateTime? as an attribute.
        /// </summary>
        [XmlElement]
        public DateTime? ReleDate { get; set; }

        [XmlAttribute]
        public int State { get; set; }

        [XmlAttribute]
        public int IsUserAdded { get; set; }

        [XmlAttribute]
        public string TypeSort { get; set; }

        [XmlAttribute]
        public string TemplateKind { get; set; }

        /// <summary>
        /// With no XML mark, this public property is written as a child element rather than an
        /// attribute; Ration and FolderName below are written the same way.
        /// </summary>
        public string PayTaxMode { get; set; }

        [XmlAttribute]
        public string DataSort { get; set; }

        [XmlAttribute]
        public string ListingDb { get; set; }

        [XmlAttribute]
        public string RationDb { get; set; }

        [XmlAttribute]
        public string MaterialDb { get; set; }

        [XmlAttribute]
        public int Idx { get; set; }

        /// <summary>
        /// Path is not saved in the XML, so after deserializing it stays null until the program
        /// sets it.
        /// </summary>
        [XmlIgnore]
        public string Path { get; set; }
        [XmlIgnore]
        public string Name { get; set; }

        [XmlIgnore]
        public string NameNoExt { get; set; }

        /// <summary>
        /// 库中数据所在的表、读取的列（FieldNames）与其默认值（FieldValues）、筛选条件与排序列；
        /// 由程序按库的用途设置（见 RationNavigationManager），不存入 XML
        /// </summary>
        [XmlIgnore]
        public string TableName { get; set; }

        [XmlIgnore]
        public string FieldNames { get; set; }

        [XmlIgnore]
        public string FieldValues { get; set; }

        [XmlIgnore]
        public string WhereClause { get; set; }

        [XmlIgnore]
        public string OrderField { get; set; }


        /// <summary>
        /// 库的种类，由程序打开库时设定
        /// </summary>
        [XmlIgnore]
        public LibraryTypeEnum LibraryType { get; set; }

        /// <summary>
        /// Built once and then reused; changing Path afterwards does not move the helper to the new
        /// file.
        /// </summary>
        private SqLiteDbHelper _dbHelper;

        /// <summary>
        /// 库文件（Path）的数据库帮助类，首次使用时建立
        /// </summary>
        [XmlIgnore]
        public SqLiteDbHelper DbHelper
        {
            get { return _dbHelper ?? (_dbHelper = new SqLiteDbHelper(Path)); }
        }

        private List<ZmTable> _zmTables;

        /// <summary>
        /// 库文件中各表的内容（按表在库中的建立次序），首次使用时读入并留在内存
        /// </summary>
        [XmlIgnore]
        public List<ZmTable> ZmTables
        {
            get
            {
                // Filled only on the first read; later changes to the file do not show up in the
                // cached list.
                if (_zmTables == null)
                {
                    _zmTables = new List<ZmTable>();
                    // sqlite_master lists the file's tables, and ordering by rowid keeps them in
                    // the order they were created.
                    foreach (DataRow row in DbHelper.ExecuteDataTable("select name from sqlite_master where type='table' order by rowid").Rows)
                    {
                        string name = row["name"].ToString();
                        // Double quotes inside a table name are doubled so the name stays one
                        // quoted identifier, e.g. a"b is quoted as "a""b"; every row of every
                        // table is loaded into memory.
                        _zmTables.Add(new ZmTable { Name = name, DataTable = DbHelper.ExecuteDataTable("select * from \"" + name.Replace("\"", "\"\"") + "\"") });
                    }
                }
                return _zmTables;
            }
        }

        /// <summary>定额库名称 the template is made for</summary>
        public string Ration { get; set; }

        /// <summary>目录名称: the folder the template file lies in</summary>
        public string FolderName { get; set; }
    }

    /// <summary>
    /// 库中的一张表：表名与其内容
    /// </summary>
    public class ZmTable
    {
        public string Name { get; set; }

        public DataTable DataTable { get; set; }
    }
}
