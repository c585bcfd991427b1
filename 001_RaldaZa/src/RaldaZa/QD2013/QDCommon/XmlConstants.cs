/*
 * Declares the element names used in exported XML, a choice between overwriting and keeping an
 * existing file, and extensions that turn a DataTable into an XML element and save an element as a
 * UTF-8 XML document. ToXmlElement builds a root element holding one GCGZ element with one Row per
 * data row. WriteXMlDocEx then wraps that element in a declaration and writes it to disk.
 */
using System.Data;
using System.IO;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 导出 XML 文档的元素名与属性名
    /// </summary>
    public static class XmlConstants
    {
        public const string SheetGCGZ = "GCGZ";
        public const string WORKSCONTENT = "WORKSCONTENT";
        public const string DBVERSION = "DBVERSION";
        public const string WORKNAME = "WORKNAME";
        public const string BILLNAME = "BILLNAME";
    }

    /// <summary>
    /// 写文件的方式
    /// </summary>
    public enum FileOption
    {
        /// <summary>
        /// 新建（已有的文件被覆盖）
        /// </summary>
        Create,

        /// <summary>
        /// 文件已有时不写
        /// </summary>
        CreateNew
    }

    /// <summary>
    /// XML 文档的读写
    /// </summary>
    public static class XmlDocExtensions
    {
        /// <summary>
        /// 把元素作为一个 XML 文档写入文件
        /// </summary>
        public static void WriteXMlDocEx(this XElement element, string fileName, FileOption option)
        {
            // With CreateNew an existing file is left as it is and nothing is written; with
            // Create, Save replaces it.
            if (option == FileOption.CreateNew && File.Exists(fileName))
                return;
            new XDocument(new XDeclaration("1.0", "utf-8", null), element).Save(fileName);
        }

        /// <summary>
        /// 表作为元素：根元素 rootName 下一个 XmlConstants.SheetGCGZ 元素，其下每行一个 Row 元素，各列为它的属性
        /// </summary>
        public static XElement ToXmlElement(this DataTable table, string rootName)
        {
            XElement sheet = new XElement(XmlConstants.SheetGCGZ);
            foreach (DataRow row in table.Rows)
            {
                XElement item = new XElement("Row");
                // Each column becomes an attribute named after it, so column names must be valid
                // XML names. DBNull is written as an empty string, and other values use ToString.
                foreach (DataColumn column in table.Columns)
                    item.SetAttributeValue(column.ColumnName, row[column] == System.DBNull.Value ? string.Empty : row[column].ToString());
                sheet.Add(item);
            }
            // An empty table still yields the root with an empty GCGZ element.
            return new XElement(rootName, sheet);
        }
    }
}
