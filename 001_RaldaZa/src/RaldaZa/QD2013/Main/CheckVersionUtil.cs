using RaldaZa.QD2013.Lock;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// What the licensed version offers: its services (by number) and the commands of its menus and
    /// toolbar. The lock carries them as command ids.
    /// </summary>
    public static class CheckVersionUtil
    {
        public static bool CheckSevice(int service)
        {
            return JjLock.CheckCommandId(service.ToString());
        }

        public static bool IsExistMIMenu(string command)
        {
            return JjLock.CheckCommandId(command);
        }

        public static bool IsExistBarItem(string command)
        {
            return JjLock.CheckCommandId(command);
        }
    }
}
