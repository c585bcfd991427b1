namespace RaldaZa.QD2013
{
    /// <summary>
    /// The data of the task a workspace runs, read by section and item.
    /// </summary>
    public interface ITaskDataProvider
    {
        T GetItemValue<T>(string section, string item);
    }
}
