using System.Data;
using System.IO;
using System.Xml;
using Microsoft.SqlServer.Server;

namespace RaldaZa.QD2013.DataCenter
{
    public static class ConvertHelper
    {
        /// <summary>
        /// DataTable转字符串
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string DataTableToString(DataTable dt)
        {
            try
            {
                DataSet ds = new DataSet();
                // A table can belong to only one DataSet. Adding dt itself would throw if it
                // already has one, so a copy is added instead.
                ds.Tables.Add(dt.Copy());

                System.IO.StringWriter writer = new System.IO.StringWriter();
                // The schema is written inline, so StringToDataTable can restore column types when
                // it reads with ReadSchema.
                ds.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
            catch
            {
                // Any failure, including a null table, returns null.
                return null;
            }
        }

        public static DataTable StringToDataTable(string str)
        {
            try
            {
                DataSet ds = new DataSet();
                System.IO.StringReader reader = new StringReader(str);
                // DTDs are rejected and no external resource is resolved. Input with a DOCTYPE
                // therefore fails and comes back as null.
                using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    ds.ReadXml(xmlReader, XmlReadMode.ReadSchema);
                }
                // Only the first table is returned. XML with no table lands in the catch and gives
                // null, as does a null string.
                return ds.Tables[0];
            }
            catch
            {
                return null;
            }
        }

        public static DataSet StringToDataSet(string str)
        {
            try
            {
                DataSet ds = new DataSet();
                System.IO.StringReader reader = new StringReader(str);
                using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    ds.ReadXml(xmlReader, XmlReadMode.ReadSchema);
                }
                // Returns every table in the document. Any parse failure or a null string gives
                // null.
                return ds;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Marks the end of the real text of a stored string: what follows it is dropped when the
        /// string is read back.
        /// </summary>
        public const string NullStringFlag = "[NULL]";

        /// <summary>
        /// Extracts a large entry of the given kind (a price or machine-shift file) to a cache file
        /// and gives the file's path.
        /// </summary>
        public static string ReadLargeFlex(RaldaZa.Framework.Core.Security.IPackReader reader, RaldaZa.QD2013.Model.DataKind kind)
        {
            return reader.ExtractCacheFile();
        }
    }
}
