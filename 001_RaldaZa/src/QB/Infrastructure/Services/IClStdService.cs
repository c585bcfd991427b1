using System.Data;

namespace QB.Infrastructure
{
    /// <summary>
    /// The standard material library (材料库, table CLBase): a query's rows.
    /// </summary>
    public interface IClStdService
    {
        DataTable GetDataTableByAns(string ansiSql);
    }
}
