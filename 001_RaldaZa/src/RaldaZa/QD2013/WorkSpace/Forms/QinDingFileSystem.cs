namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// The data of a user's library (系统资料 and the user's own).
    /// </summary>
    public interface IUserData
    {
    }

    /// <summary>
    /// The library files of the program: the system data library (系统资料) is not in the project,
    /// so none is read.
    /// </summary>
    public static class QinDingFileSystem
    {
        /// <summary>
        /// The system data library; none here (null).
        /// </summary>
        public static IUserData GetXtzl()
        {
            return null;
        }
    }
}
