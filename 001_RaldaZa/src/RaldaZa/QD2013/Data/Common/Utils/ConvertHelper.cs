using System.Xml.Serialization;
using System.Data;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    public class ConvertHelper
    {
        public static string DataTableToString(DataTable dt)
        {
            // The whole owning DataSet is packed, including any sibling tables. A table that
            // belongs to no DataSet is packed alone, as a copy inside a new DataSet.
            var ds = dt.DataSet;
            if (ds == null)
            {
                ds = new DataSet();
                ds.Tables.Add(dt.Copy());
            }
            var ret = ZipHelper.CompressGZip(ds.ToBinary());
            return ret;
        }

        public static DataTable StringToDataTable(string str)
        {
            // Returns the first decoded table. It is the table given to DataTableToString only
            // when that table was first in its DataSet.
            return StringToDataSet(str).Tables[0];
        }

        public static DataSet StringToDataSet(string str)
        {
            var ret = ZipHelper.DecompressGZip(str).ToDataSet();
            return ret;
        }
    }
}
