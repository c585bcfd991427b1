namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 一行的数据（重定项目下级时的一个下级行）：Key 为其所在的行（上级）的标识
    /// </summary>
    public interface IData
    {
        string Key { get; }

        /// <summary>
        /// 取记录 memento 的值
        /// </summary>
        void CopyFrom(IMemento memento);
    }
}
