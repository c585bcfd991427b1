namespace RaldaZa.QD2013.Interface
{
    /// <summary>
    /// 触发器行为
    /// </summary>
    public interface INotify
    {
        /// <summary>
        /// Runs the trigger with the given arguments.
        /// </summary>
        void Exec(NotifyArgs e);
    }
}
