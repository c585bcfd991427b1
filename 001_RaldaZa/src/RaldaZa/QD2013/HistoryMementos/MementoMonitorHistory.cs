/*
 * Behaves as ElementHistoryMementoGroup; because OnUndo is inherited, undoing it returns a plain
 * ElementHistoryMementoGroup, not this type.
 */
namespace RaldaZa.QD2013.HistoryMementos
{
    /// <summary>
    /// 基625定额或者单项历史类型
    /// 记录历史的时候，应使用此历史
    /// </summary>
    public class MementoMonitorHistory : ElementHistoryMementoGroup
    {
        public MementoMonitorHistory(string name, System.Collections.Generic.List<RaldaZa.QD2013.Model.IMemento> mementoList)
            : base(name, mementoList)
        {
        }
    }
}
