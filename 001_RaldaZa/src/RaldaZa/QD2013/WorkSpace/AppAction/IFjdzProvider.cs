using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.QDBusiness;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// Hands out a project's data for an exchange-file export as tables, by name.
    /// </summary>
    public interface IFjdzProvider
    {
        /// <summary>
        /// The project's data tables for the option, by table name; regather gathers them from the
        /// project anew first.
        /// </summary>
        IDictionary<string, DataTable> GetTables(FjdzExportOption option, bool regather);

        /// <summary>
        /// The bid check table: the project's bill items that the check finds wanting.
        /// </summary>
        DataTable GetTable();
    }
}
