namespace RaldaZa.QD2013.QdViewShare.Command
{
    /// <summary>
    /// An action the main window's menu items and toolbar buttons run through the command filter;
    /// the object factory creates it from the item's command name.
    /// </summary>
    public interface ICommand : IAppAction
    {
        /// <summary>
        /// Whether the command may run now.
        /// </summary>
        bool CanExecute();
    }
}
