using System.Data;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// The exchange standards the program's exports meet: one row a standard (ProName), whose
    /// FinalResult 'min' says that this program writes at least the standard's minimal content.
    /// </summary>
    public class XjFjDz弹窗
    {
        /// <summary>
        /// The rows of the standard named.
        /// </summary>
        public DataTable GetDatasByProName(string proName)
        {
            DataTable table = new DataTable(proName);
            table.Columns.Add("ProName");
            table.Columns.Add("DzVer");
            table.Columns.Add("FinalResult");
            if (proName == "福建电子标书")
                table.Rows.Add(proName, "G2017", "min");
            return table;
        }
    }
}
