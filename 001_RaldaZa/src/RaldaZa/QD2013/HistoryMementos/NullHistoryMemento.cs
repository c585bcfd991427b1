namespace RaldaZa.QD2013.HistoryMementos
{
    /// <summary>
    /// 空对象模式的一个实现类
    /// </summary>
    public class NullHistoryMemento : HistoryMemento
    {
    }
}
