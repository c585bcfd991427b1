/*
 * Prepares a report database before data is written. It makes sure a fixed set of report tables
 * exists, rebuilds four tables with their columns, and then runs whatever the writer has queued.
 * The writer stays owned by the caller; Dispose only drops the reference.
 */
using System.Collections.Generic;
using System.Linq;


namespace RaldaZa.QD2013.Report.GenerateData
{
    public class InitReportDb:System.IDisposable
    {
        private IBatchAdodbWrite _write = null;
        public InitReportDb(IBatchAdodbWrite write)
        {
            _write = write;
        }

        public void Execute()
        {

            AddTable(_write);
            AddTableField(_write);
            _write.Plush();
        }

        void AddTable(IBatchAdodbWrite dbWrite)
        {
            string[] strTables=new string[]{"report_chapter","report_coefCLF","report_coefFBF","report_coefQTF",
				"report_CombinationFinancial","report_filter","report_FinancialContent","report_gczl","report_jjfk",
				"report_jlFlDef","report_jsb","report_jtabb","report_lj","report_ljk","report_lp","report_MachineContent",
				"report_MaterialContent","report_MoneyType","report_page","report_PeopleContent","report_period","report_ptb",
				"report_sec_lj_ljk_content","report_second","report_sj","report_stb","report_templateSetting",
				"report_zjcmb","report_zqfylb","report_tb","report_tb2","report_jtabb","report_tbzgg","report_FM",
				"report_GLFDetailContent","report_FCHzb","report_Project","report_ProjectHz","report_DS","report_a3",
				"setting","SetXXJDate","document_version_info","report_Fillingparameter","report_FillingparameterGcFile",
				"report_xxj","report_SelectedItem","report_grid_source","report_PJFenshu","report_PJFenshuHz"};


            // Each missing table is created with a single placeholder text column a. Existing
            // tables keep their schema and rows, which also makes the repeated report_jtabb entry
            // harmless. With BatchAdodbWrite all statements run in one transaction, so one failure
            // rolls them all back, and the false result is ignored here.
            IEnumerable<string> result = strTables.Select(strTable=>string.Format("create table if not exists {0}(a text)",strTable));
            dbWrite.ExecuteNonQuery(dbWrite.DbFile, result);
            
        }
        void AddTableField(IBatchAdodbWrite dbWrite)
        {
            Dictionary<string, string[]> tbNamesWithFieldsContains = new Dictionary<string, string[]>
            {
                {
                    "report_FM",
                    new[] {"hscljg int", "byscljg int", "jsscljg int"}
                },
                {"equationOfGCFL",new[]{"project_index int","bh nvarchar(50)","p text","Height int"}},
                {
                    "report_jlFlDef",
                    new[] {"xxj_index int", "xh int", "comefrom nvarchar(2)", "jlflbh nvarchar(30)"}
                },
                {"report_PJFenshu",new[]{"outPutCol int","outPutRow int"}}
            };

            foreach (var tablePair in tbNamesWithFieldsContains)
            {
                var strTables1 = tablePair.Key;
                var fieldNameWithSqlTypes = tablePair.Value;

                // These four tables are dropped and recreated on every Execute, so they start
                // empty. Each ends up with column a plus its listed columns; for example,
                // equationOfGCFL has a, project_index, bh, p and Height.
                dbWrite.ExecuteScalar(dbWrite.DbFile, string.Format("drop table if exists {0}", strTables1));
                dbWrite.ExecuteScalar(dbWrite.DbFile, string.Format("create table {0}(a text)", strTables1));
                foreach (var item in fieldNameWithSqlTypes)
                {
                    dbWrite.ExecuteScalar(dbWrite.DbFile, string.Format("ALTER TABLE {0} Add {1}", strTables1, item));
                }
            }
        }
        #region IDisposable 成员

        public void Dispose()
        {
            _write = null;
        }

        #endregion
    }
}
