using RaldaZa.QD2013.QDBusiness;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// The paper (report) form of an exchange-file export: it carries the export rule of the given
    /// export type, whose option says which tables the project's data provider hands out.
    /// </summary>
    internal class ExportFjdzByPaperAction : BaseFjDzExportAction
    {
        private readonly FjDzType ruleType;

        public ExportFjdzByPaperAction(FjDzType ruleType)
        {
            this.ruleType = ruleType;
        }

        /// <summary>
        /// The rule of the export type: an option named after the type, read only, of the bill view.
        /// </summary>
        public FjdzExportRule GetExportRule()
        {
            return new FjdzExportRule
            {
                ExportOption = new FjdzExportOption(ruleType.ToString(), false, ruleType
                    , BetViewMode.清单, ExportControlMode.只读, NoneActionMode.不操作
                    , FjdzExplainDef.定额说明UnitIncludedLabourAssemblySet, null)
            };
        }
    }
}
