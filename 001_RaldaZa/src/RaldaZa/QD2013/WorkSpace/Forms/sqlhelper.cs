/*
 * Wraps a SQLite file with two queries. One returns catalog rows from zj_area with a non-empty
 * des; the other returns material rows from zj_cl for one qycode.
 */
using RaldaZa.QD2013.Data.Common.Utils;
using System.Data;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class sqlhelper
    {
        private SqLiteDbHelper sqLiteDbHelper;

        public sqlhelper(string path)
        {
            sqLiteDbHelper = new SqLiteDbHelper(path);
        }
        /// <summary>
        /// 获取目录信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetCatalogs()
        {
            string cmd = "SELECT des,qycode,cname,册属性 FROM zj_area where des !='' ";
            return sqLiteDbHelper.ExecuteDataTable(cmd);
        }
        /// <summary>
        /// 获取材料 子目信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetMatarials(string id)
        {
            long qycode;
            // Parsing id as a long before formatting it into the SQL keeps non-numeric text out of
            // the query. Such an id returns an empty table.
            if (!long.TryParse(id, out qycode))
            {
                return new DataTable();
            }
            string cmd = string.Format("SELECT * FROM zj_cl where qycode={0} ", qycode);
            return sqLiteDbHelper.ExecuteDataTable(cmd);
        }
    }
}
