using System.Data;

namespace QB.Infrastructure
{
    /// <summary>
    /// The wage file (工日单价表): a query's rows.
    /// </summary>
    public interface IGrFile
    {
        DataTable GetDataTableByAns(string ansiSql);
    }
}
