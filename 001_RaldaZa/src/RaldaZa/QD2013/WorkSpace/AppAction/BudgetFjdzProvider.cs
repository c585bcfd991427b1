using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using RaldaZa.QD2013.QDBusiness;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// The exchange-file data of one project file: the budget report data the exchange exports
    /// gather (MainSystemWorkspace), its bill items and materials.
    /// </summary>
    internal class BudgetFjdzProvider : IFjdzProvider
    {
        private readonly string fileName;
        private readonly FjDzType ruleType;

        public BudgetFjdzProvider(string fileName, FjDzType ruleType)
        {
            this.fileName = fileName;
            this.ruleType = ruleType;
        }

        public IDictionary<string, DataTable> GetTables(FjdzExportOption option, bool regather)
        {
            if (regather)
                MainSystemWorkspace.ExportZtbData(fileName, option == null ? ruleType.ToString() : option.Kind);
            DataSet data = QwFjdzCommon.GetBudgetReportData(fileName);
            var tables = new Dictionary<string, DataTable>();
            foreach (DataTable table in data.Tables)
                tables[table.TableName] = table;
            return tables;
        }

        /// <summary>
        /// The bill items whose unit price (综合单价) is nil: a bid may not leave an item unpriced.
        /// </summary>
        public DataTable GetTable()
        {
            DataTable items = QwFjdzCommon.GetBudgetReportData(fileName).Tables[0];
            var check = new DataTable("投标检测");
            check.Columns.Add("xmbm");
            check.Columns.Add("xmmc");
            check.Columns.Add("jldw");
            check.Columns.Add(constStr.sl_Key);
            check.Columns.Add("jcjg");
            foreach (DataRow row in items.Rows)
            {
                decimal price;
                if (!decimal.TryParse(Convert.ToString(row["zhdj"]), NumberStyles.Number, CultureInfo.InvariantCulture, out price) || price == 0)
                    check.Rows.Add(row["xmbm"], row["xmmc"], row["jldw"], row[constStr.sl_Key], "综合单价为0");
            }
            return check;
        }
    }
}
