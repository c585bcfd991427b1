
/*
 * Execute snapshots the active project's numbered items; QdItems stays null before Execute runs or
 * when no project is open.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 当前工程中有定额编号的项目（没有打开的工程时为 null）
    /// </summary>
    public class GczjFindFromRaIdCommand : IGczjFindFromRaIdCommand
    {
        public DekwDocument QdItems { get; private set; }

        public void Execute()
        {
            this.QdItems = DekwDocument.ActiveProject == null ? null : new DekwDocument(DekwDocument.ActiveProject);
        }
    }
}
