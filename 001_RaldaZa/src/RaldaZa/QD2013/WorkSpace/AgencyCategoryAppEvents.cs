using RaldaZa.Framework.AppManager;

namespace RaldaZa.QD2013.WorkSpace
{
    /// <summary>
    /// The workspace's handler of the agency category's notices.
    /// </summary>
    public class AgencyCategoryAppEvents : IAppManagerEvents
    {
    }
}
