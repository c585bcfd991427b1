using RaldaZa.QD2013.QDBusiness;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// An export rule: the option its export runs with.
    /// </summary>
    internal class FjdzExportRule
    {
        public FjdzExportOption ExportOption { get; set; }
    }
}
